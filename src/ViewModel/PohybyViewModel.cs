/*
 * Represents one animal movement record and loads lists of them through PohybyViewDAO.
 * GetAllPohyby and GetAllPohybyByFilter hand the work to the DAO and return its collection.
 * toViewPohyby and toPohyb map the first table of a DataSet into instances, reading columns whose
 * names often differ from the property names. No method uses instance state; each call creates its
 * own DAO or objects.
 */
using System;
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers.DAO;

namespace winreg.ViewModel
{
    class PohybyViewModel
    {
        public int Id { get; set; }
        public string AnimalState { get; set; }
        public string AnimalNr { get; set; }
        public string Udalost { get; set; }
        public string UdalostType { get; set; }
        public DateTime Datum { get; set; }
        public string TransferFarm { get; set; }
        public string TransferState { get; set; }
        public string Sex { get; set; }
        public string MState { get; set; }
        public string MNr { get; set; }
        public string OLin { get; set; }
        public string OReg { get; set; }
        public string race1Code { get; set; }
        public string race1Text { get; set; }
        public string race1Rate { get; set; }
        public string race2Code { get; set; }
        public string race2Text { get; set; }
        public string race2Rate { get; set; }
        public string race3Code { get; set; }
        public string race3Text { get; set; }
        public string race3Rate { get; set; }
        public string race4Code { get; set; }
        public string race4Text { get; set; }
        public string race4Rate { get; set; }
        public string farbaSrstiKod { get; set; }
        public string farbaSrsti { get; set; }

        /// <summary>
        /// Returns the collection produced by PohybyViewDAO.getAllPohyby, with no further filtering
        /// here.
        /// </summary>
        public ObservableCollection<PohybyViewModel> GetAllPohyby()
        {
            PohybyViewDAO phda = new PohybyViewDAO();
            ObservableCollection<PohybyViewModel> pohyby = new ObservableCollection<PohybyViewModel>();

            pohyby = phda.getAllPohyby();

            return pohyby;
        }

        /// <summary>
        /// The date bounds are passed on as the strings sDateFrom and sDateTo; this method neither
        /// parses nor checks them, nor any other argument.
        /// </summary>
        public ObservableCollection<PohybyViewModel> GetAllPohybyByFilter(string typPohybu, string kodUdalosti, string farma, string stat, string sDateFrom, string sDateTo)
        {
            PohybyViewDAO phda = new PohybyViewDAO();
            ObservableCollection<PohybyViewModel> pohyby = new ObservableCollection<PohybyViewModel>();

            pohyby = phda.GetAllPohybyByFilter(typPohybu, kodUdalosti, farma, stat, sDateFrom, sDateTo);

            return pohyby;
        }

        /// <summary>
        /// Creates one object per row of the first table only; an empty table gives an empty
        /// collection.
        /// </summary>
        public ObservableCollection<PohybyViewModel> toViewPohyby(DataSet ds)
        {
            var pohyby = new ObservableCollection<PohybyViewModel>();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                pohyby.Add(toPohyb(dr));
            }

            return pohyby;
        }

        /// <summary>
        /// Column names differ from the properties: Typ fills UdalostType, m_state fills MState,
        /// m_animalnr fills MNr, plemeno_n and krv_n fill raceNText and raceNRate, and farba fills
        /// farbaSrsti. TransferState, Sex, OLin, OReg, the raceNCode properties and farbaSrstiKod
        /// are not read and stay null.
        /// </summary>
        public PohybyViewModel toPohyb(DataRow dr)
        {
            PohybyViewModel pohyb = new PohybyViewModel();

            // Convert.ToInt32 and Convert.ToDateTime throw on DBNull, so id and Datum must be set
            // in every row. The string columns turn DBNull into an empty string through ToString.
            pohyb.Id = Convert.ToInt32(dr["id"]);
            pohyb.AnimalState = dr["AnimalState"].ToString();
            pohyb.AnimalNr = dr["AnimalNr"].ToString();
            pohyb.Udalost = dr["udalost"].ToString();
            pohyb.UdalostType = dr["Typ"].ToString();
            pohyb.Datum = Convert.ToDateTime(dr["Datum"]);
            pohyb.TransferFarm = dr["TransferFarm"].ToString();
            pohyb.MState = dr["m_state"].ToString();
            pohyb.MNr = dr["m_animalnr"].ToString();
            pohyb.race1Text = dr["plemeno_1"].ToString();
            pohyb.race1Rate = dr["krv_1"].ToString();
            pohyb.race2Text = dr["plemeno_2"].ToString();
            pohyb.race2Rate = dr["krv_2"].ToString();
            pohyb.race3Text = dr["plemeno_3"].ToString();
            pohyb.race3Rate = dr["krv_3"].ToString();
            pohyb.race4Text = dr["plemeno_4"].ToString();
            pohyb.race4Rate = dr["krv_4"].ToString();
            pohyb.farbaSrsti = dr["farba"].ToString();

            return pohyb;

        }

    }
}
