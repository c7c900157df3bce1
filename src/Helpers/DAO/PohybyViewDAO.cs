/*
 * Reads rows from the PohybyView view for the farm held in AppDataDAO.Instance and turns them into
 * PohybyViewModel collections, newest Datum first. One method restricts only by farm and a fixed
 * species short name; the other adds optional filters, each switched off by an empty string. A
 * separate query reads records from the winreghd schema and returns the raw DataSet, which
 * DsToCRHZReport walks row by row.
 */
using MySql.Data.MySqlClient;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Linq;
using winreg.Model;
using winreg.ViewModel;

namespace winreg.Helpers.DAO
{
    internal class PohybyViewDAO
    {
        /// <summary>
        /// Per-instance helper, unlike the static DAOs; each PohybyViewDAO creates its own.
        /// </summary>
        private DbHelper dbHelper = new DbHelper();
        /// <summary>
        /// Filters on the species short name "HD" rather than speciesCode, so
        /// AppDataDAO.Instance.animalType plays no part; the DataSet is converted by toViewPohyby
        /// on a fresh PohybyViewModel.
        /// </summary>
        public ObservableCollection<PohybyViewModel> getAllPohyby()
        {
            PohybyViewModel pohybyViewModel = new PohybyViewModel();
            MySqlParameter param = new MySqlParameter();
            List<MySqlParameter> pars = new List<MySqlParameter>()
            {
                new MySqlParameter("@farmId", AppDataDAO.Instance.farmId),
                new MySqlParameter("@speciesShortName", "HD")
            };

            DataSet ds = dbHelper.ExecuteQuery(@"SELECT * FROM PohybyView 
                                    where farmId = @farmId and speciesShortName = @speciesShortName
                                    order by Datum desc", System.Data.CommandType.Text, pars.ToArray());

            ObservableCollection<PohybyViewModel> pohody = pohybyViewModel.toViewPohyby(ds);

            return pohody;
        }

        public ObservableCollection<PohybyViewModel> GetAllPohybyByFilter(
            string typPohybu,
            string kodUdalosti, 
            string farma, 
            string stat, 
            string sDateFrom, 
            string sDateTo
            )
        {
            PohybyViewModel pohybyViewModel = new PohybyViewModel();
            MySqlParameter param = new MySqlParameter();
            List<MySqlParameter> pars = new List<MySqlParameter>()
            {
                new MySqlParameter("@farmId", AppDataDAO.Instance.farmId),
                new MySqlParameter("@speciesCode", AppDataDAO.Instance.animalType),
                new MySqlParameter("@typPohybu", string.IsNullOrEmpty(typPohybu) ? null : typPohybu),
                new MySqlParameter("@kodUdalosti", string.IsNullOrEmpty(kodUdalosti) ? null : kodUdalosti),
                new MySqlParameter("@farma", string.IsNullOrEmpty(farma) ? null : '%' + farma + '%'),
                new MySqlParameter("@stat", string.IsNullOrEmpty(stat) ? null : stat),
                new MySqlParameter("@sDatStart", string.IsNullOrEmpty(sDateFrom) ? null : sDateFrom),
                new MySqlParameter("@sDatEnd", string.IsNullOrEmpty(sDateTo) ? null : sDateTo)
            };

            DataSet ds = dbHelper.ExecuteQuery(@"SELECT * FROM PohybyView 
                                    where farmId = @farmId and speciesCode = @speciesCode
                                    and (@typPohybu is null or (@typPohybu is not null and lower(typ) = @typPohybu))
                                    and (@kodUdalosti is null or (@kodUdalosti is not null and lower(udalost) = lower(@kodUdalosti)))
                                    and (@farma is null or (@farma is not  null and farmtoid like @farma))
                                    and (@stat is null or (@stat is not null and TransferState = @stat))
                                    and ((@sDatStart is null or @sDatEnd is null) or (@sDatStart is not null and @sDatEnd is not null and DATE(datum) >= @sDatStart and DATE(datum) <= @sDatEnd))
                                    order by Datum desc", System.Data.CommandType.Text, pars.ToArray());

            ObservableCollection<PohybyViewModel> pohody = pohybyViewModel.toViewPohyby(ds);

            return pohody;
        }

        public DataSet GetPohybyFromOldWinReg()
        {
            MySqlParameter param = new MySqlParameter();

            // The leading use statement switches the default schema so the unqualified tables
            // resolve in winreghd. otregister2 pads a positive register to three digits, e.g. 7
            // gives RIGHT(1007, 3) = "007", and is empty when otregister is null or not above
            // zero; nazovtypu labels type P as Prísun and every other type as Odsun.
            string query = @"use winreghd;
                           SELECT  p.ZVStat, p.JCCEHZ, f.CisFarmy,LEFT(k.Popis,2) as Kod, p.DatUdal, p.POCisFarmy,
                           p.POStat, p.MaStat,  p.Majccehz, p.OtStat, p.OtJCCEHZ,  p.otlinia, 
                          case when (p.otregister is not null) and (p.otregister>0) then RIGHT(p.otregister+1000,3) 
                          else '' end as otregister2, 
                           p.pk1, p.pk2, p.pk3, p.pk4, p.pl5, p.KodFarby,
                           p.pl1, p.pl2, p.pl3, p.pl4, p.KodPKrvi, p.pohlavie,
                           p.PovStat, p.PovCEHZ, k.preEdit, k.Typ, c.popis,
                           CASE WHEN k.typ = 'P' 
                                     THEN 'Prísun' ELSE 'Odsun' END as nazovtypu 
                         FROM KodUdal k, FarlLic f,  Pohyby p
                             LEFT JOIN cpohl c on p.pohlavie=c.pohl  
                         WHERE p.Udal_ID=k.Udal_ID AND p.Farma_ID=f.Farma_ID AND p.farma_ID='1' AND 
                        ((k.Typ='') OR (not('0')))  AND
                            (p.DatUdal >= '1899-12-30' AND p.DatUdal<= '1899-12-30' OR 
                              not('0')) 
                        AND ( p.udal_ID='' AND
                                  (p.POCisFarmy='' OR NOT(NULL))  AND
                                  (p.POStat='' OR NOT(NULL))
                                OR NOT('0'))";

            return dbHelper.ExecuteQuery(query, CommandType.Text, param);
        }

        /// <summary>
        /// Creates one CRHZReportDB per row of the first table, stamped with the current farm id; a
        /// null DataSet is skipped, but a DataSet must hold at least one table for Tables[0] to
        /// succeed.
        /// </summary>
        public void DsToCRHZReport(DataSet ds)
        {
            List<CRHZReportDB> cRHZReportList = new List<CRHZReportDB>();

            if (ds != null)
            {
                foreach (DataRow dr in ds.Tables[0].Rows) {
                    CRHZReportDB cRHZReport = new CRHZReportDB();

                    cRHZReport.FarmId = AppDataDAO.Instance.farmId;
                }
            }
        }

        private class CRHZReportDB
        {
            public int FarmId { get; set; }
        }
    }
}
