/*
 * Turns farm details from an API response into flat view models for display. toViewModelList walks
 * the response's data list and converts each entry with toViewModel. A null response or a null
 * data list gives an empty list.
 */
using System.Collections.Generic;
using winreg.Helpers.ApiModel;

namespace winreg.ViewModel
{
    class OtherFarmsViewModel
    {
        public string idFarmy { get; set; }
        public string kodFarmy { get; set; }
        public string nazovFarmy { get; set; }
        public string adresa { get; set; }
        public string obec { get; set; }

        public List<OtherFarmsViewModel> toViewModelList(OtherFarms otherFarms)
        {
            List<OtherFarmsViewModel> list = new List<OtherFarmsViewModel>();
            if (otherFarms != null && otherFarms.data != null)
            {
                foreach (OtherFarmsDetail detail in otherFarms.data)
                {
                    OtherFarmsViewModel viewModel = toViewModel(detail);
                    list.Add(viewModel);
                }
            }
            return list;
        }
        /// <summary>
        /// The detail must not be null. The id is converted with ToString, and the other four
        /// fields are copied as they are.
        /// </summary>
        public OtherFarmsViewModel toViewModel(OtherFarmsDetail detail)
        {
            OtherFarmsViewModel otherFarmsviewModel = new OtherFarmsViewModel();
            otherFarmsviewModel.idFarmy = detail.id.ToString();
            otherFarmsviewModel.kodFarmy = detail.farmCode;
            otherFarmsviewModel.nazovFarmy = detail.farmName;
            otherFarmsviewModel.adresa = detail.farmAddress;
            otherFarmsviewModel.obec = detail.farmRegion;

            return otherFarmsviewModel;
        }

    }
}
