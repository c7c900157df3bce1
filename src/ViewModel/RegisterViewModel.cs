/*
 * Maps DataSet rows to RegisterViewModel instances and offers two fetch methods, but none of them
 * reads data. GetAllRegister and GetAllRegisterByFilter return a new empty collection whatever
 * their arguments.
 */
using System.Collections.ObjectModel;
using System.Data;
using winreg.Helpers.DAO;

namespace winreg.ViewModel
{
    class RegisterViewModel
    {
        public ObservableCollection<RegisterViewModel> GetAllRegister()
        {
            ObservableCollection<RegisterViewModel> register = new ObservableCollection<RegisterViewModel>();

            return register;
        }

        public ObservableCollection<RegisterViewModel> GetAllRegisterByFilter(string typPohybu, string kodUdalosti, string farma, string stat, string sDateFrom, string sDateTo)
        {
            ObservableCollection<RegisterViewModel> register = new ObservableCollection<RegisterViewModel>();

            return register;
        }

        /// <summary>
        /// Yields one instance per row of the first table; toRegister reads no columns, so every
        /// instance carries no values.
        /// </summary>
        public ObservableCollection<RegisterViewModel> toViewRegister(DataSet ds)
        {
            var rgs = new ObservableCollection<RegisterViewModel>();

            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                rgs.Add(toRegister(dr));
            }

            return rgs;
        }

        public RegisterViewModel toRegister(DataRow dr)
        {
            RegisterViewModel pohyb = new RegisterViewModel();



            return pohyb;

        }

    }
}
