/*
 * Rebuilds a farm's individual animal register for two species and drives that rebuild from a sync
 * step, and also restores a pig register from report rows. CreateIndRegisterOv and
 * CreateIndRegisterHd read movement rows for one species up to DatumDo, map each to ApiIndRegister
 * records with a move code and a direction ("P" or "O"), add records taken from report details
 * whose errText does not start with "*", sort everything by datumPohybu, and write it through the
 * species' DAO after the farm's old rows up to DatumDo are deleted. The two
 * SyncPohybyZvieratVsetkyFarmy overloads run CreatePohybyZvierat and then CreateIndRegisterHd. One
 * overload handles a single farm on a joined worker thread; the other handles a list of farms,
 * with at most ten running at once. The restoreOs overloads clear the pig register when asked and
 * then save report detail rows in event-date order. All of these methods report progress through
 * flags and texts on the shared AppDataDAO.Instance.
 */
using Microsoft.UI.Xaml.Controls;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Windows.UI;
using winreg.Helpers.ApiModel;
using winreg.Helpers.DAO;
using winreg.Model;
using winreg.ViewModel;

using System.Collections.ObjectModel;


namespace winreg.Helpers
{
    //singleton pattern
    internal partial class SyncHelper
    {
        //refresh IndRegister
        public void CreateIndRegisterOv(int farmId, string myFarmCode, DateTime? DatumDo)
        {
            // The species id only filters the movement query below; the report events later in
            // this method are fetched by event code and farm code, without it.
            int speciesId =3; // Ovečky

            var apiHelper = new ApiHelper();
            // One DAO instance serves the single movement query of this method.
            CRHZPohybyViewDAO cravPohybyViewDAO = new CRHZPohybyViewDAO();

            //ziskanie udajov z pigDownDB CRHZPOHYBYVIEW na pohybovom datume  
            List<CRHZPohyb> cravPohybyList = new List<CRHZPohyb>();
            // The empty list created above is replaced by whatever the DAO returns for this farm,
            // species and date bound; DatumDo is passed on unchanged, including when it is null.
            cravPohybyList = cravPohybyViewDAO.getAllCRHZPohybyToDate(DatumDo, myFarmCode, speciesId);


            // Collects the records from both sources. The if blocks in the loop are independent,
            // not else-if, so one movement row can add several records. For example, a row whose
            // farmaNarodeniaCode equals myFarmCode and whose farmToCode is "_PREDA" adds a birth
            // record from the first block and a "41" record from the sale block.
            List<ApiIndRegister> indRegisterPohyby = new List<ApiIndRegister>();
            //Premiestnenie pohybov na datumPohybu
            foreach (var cravPohyby in cravPohybyList)
            {
                //kedze pohyby budu na jednej stránke tak to treba rozdelit
                //narodenia
                if (cravPohyby.farmaNarodeniaCode == myFarmCode)
                {
                    // The birth record is built for every row whose farm of birth is this farm,
                    // whatever the row's own move. Its farmToCode comes from farmaNarodeniaCode,
                    // which equals myFarmCode in this branch, so the from and to codes are both
                    // the farm's own code.
                    ApiIndRegister indRegisterPohybyNarodenie = new ApiIndRegister();
                    indRegisterPohybyNarodenie.animalCode = cravPohyby.animalCode;
                    // A missing bornDate becomes DateTime.MinValue instead of throwing, so such
                    // records sort to the very start of the list at the final OrderBy.
                    indRegisterPohybyNarodenie.datumPohybu = cravPohyby.bornDate.HasValue ? cravPohyby.bornDate.Value : DateTime.MinValue;
                    indRegisterPohybyNarodenie.farmToCode = cravPohyby.farmaNarodeniaCode.ToString();
                    indRegisterPohybyNarodenie.moveType = "P";
                    // The et check compares the text form with "áno"; a null et or any other text
                    // falls to the else branch. Sex must equal "samica" exactly to get the even
                    // code; any other value, null included, gives the odd one. Trace: et "áno" and
                    // sex "samica" give "82"; et null and sex "samec" give "01".
                    if (cravPohyby.et != null && cravPohyby.et.ToString() == "áno")
                    {
                        indRegisterPohybyNarodenie.moveCode = cravPohyby.sex == "samica" ? "82" : "81";
                    }
                    else
                    {
                        indRegisterPohybyNarodenie.moveCode = cravPohyby.sex == "samica" ? "02" : "01";
                    }
                    indRegisterPohybyNarodenie.farmCode = myFarmCode;
                    indRegisterPohybyNarodenie.farmFromCode = myFarmCode;
                    // Movement-based records carry movementId and movementDetailId, which link
                    // them back to the source row; report-based records below carry reportId
                    // instead.
                    indRegisterPohybyNarodenie.movementId = cravPohyby.movementId;
                    indRegisterPohybyNarodenie.movementDetailId = cravPohyby.movementDetailId;
                    indRegisterPohyby.Add(indRegisterPohybyNarodenie);

                }

                //zakaly                
                if (cravPohyby.farmToCode != null && cravPohyby.farmToCode.ToString() == "_ZAKAL")
                {
                    // Rows going to "_ZAKAL" get the fixed code "61" and direction "O", dated by
                    // dateMove rather than by birth date.
                    ApiIndRegister indRegisterPohybyZakal = new ApiIndRegister();
                    indRegisterPohybyZakal.animalCode = cravPohyby.animalCode;
                    indRegisterPohybyZakal.datumPohybu = cravPohyby.dateMove;
                    indRegisterPohybyZakal.farmToCode = cravPohyby.farmToCode.ToString();
                    indRegisterPohybyZakal.farmFromCode = cravPohyby.farmFromCode.ToString();
                    indRegisterPohybyZakal.moveCode = "61";
                    indRegisterPohybyZakal.moveType = "O";
                    indRegisterPohybyZakal.farmCode = myFarmCode;
                    indRegisterPohybyZakal.movementId = cravPohyby.movementId;
                    indRegisterPohybyZakal.movementDetailId = cravPohyby.movementDetailId;
                    indRegisterPohyby.Add(indRegisterPohybyZakal);

                }


                //odcudzenia
                if (cravPohyby.farmToCode != null && cravPohyby.farmToCode.ToString() == "_ODCUD")
                {
                    // Rows going to "_ODCUD" get the fixed code "40" and direction "O".
                    ApiIndRegister indRegisterPohybyOdcud = new ApiIndRegister();
                    indRegisterPohybyOdcud.animalCode = cravPohyby.animalCode;
                    indRegisterPohybyOdcud.datumPohybu = cravPohyby.dateMove;
                    indRegisterPohybyOdcud.farmToCode = cravPohyby.farmToCode.ToString();
                    indRegisterPohybyOdcud.farmFromCode = cravPohyby.farmFromCode.ToString();
                    indRegisterPohybyOdcud.moveCode = "40";
                    indRegisterPohybyOdcud.moveType = "O";
                    indRegisterPohybyOdcud.farmCode = myFarmCode;
                    indRegisterPohybyOdcud.movementId = cravPohyby.movementId;
                    indRegisterPohybyOdcud.movementDetailId = cravPohyby.movementDetailId;
                    indRegisterPohyby.Add(indRegisterPohybyOdcud);
                }

                //predaje
                if (cravPohyby.farmToCode != null && cravPohyby.farmToCode.ToString() == "_PREDA")
                {
                    // Rows going to "_PREDA" get the fixed code "41" and direction "O".
                    ApiIndRegister indRegisterPohybyPredaj = new ApiIndRegister();
                    indRegisterPohybyPredaj.animalCode = cravPohyby.animalCode;
                    indRegisterPohybyPredaj.datumPohybu = cravPohyby.dateMove;
                    indRegisterPohybyPredaj.farmToCode = cravPohyby.farmToCode.ToString();
                    indRegisterPohybyPredaj.farmFromCode = cravPohyby.farmFromCode.ToString();
                    indRegisterPohybyPredaj.moveCode = "41";
                    indRegisterPohybyPredaj.moveType = "O";
                    indRegisterPohybyPredaj.farmCode = myFarmCode;
                    indRegisterPohybyPredaj.movementId = cravPohyby.movementId;
                    indRegisterPohybyPredaj.movementDetailId = cravPohyby.movementDetailId;
                    indRegisterPohyby.Add(indRegisterPohybyPredaj);
                }




                //docasne premiestnenia
                if (cravPohyby.farmToCode != null && cravPohyby.farmToCode.ToString() == "_DOCAS")
                {
                    // Rows going to "_DOCAS" become an outgoing record dated by dateMove, with
                    // both farm codes copied from the row.
                    ApiIndRegister indRegisterPohybyDocasne = new ApiIndRegister();
                    indRegisterPohybyDocasne.animalCode = cravPohyby.animalCode;
                    indRegisterPohybyDocasne.datumPohybu = cravPohyby.dateMove;
                    indRegisterPohybyDocasne.farmToCode = cravPohyby.farmToCode.ToString();
                    indRegisterPohybyDocasne.farmFromCode = cravPohyby.farmFromCode.ToString();
                    indRegisterPohybyDocasne.moveCode = cravPohyby.sex == "samica" ? "02" : "01";
                    indRegisterPohybyDocasne.moveCode = cravPohyby.moveCode;

                    indRegisterPohybyDocasne.moveType = "O";
                    indRegisterPohybyDocasne.farmCode = myFarmCode;
                    indRegisterPohybyDocasne.movementId = cravPohyby.movementId;
                    indRegisterPohybyDocasne.movementDetailId = cravPohyby.movementDetailId;
                    indRegisterPohyby.Add(indRegisterPohybyDocasne);
                }

                //Uhyn
                if (cravPohyby.farmToCode != null && cravPohyby.farmToCode.ToString() == "_UHYN")
                {
                    // Rows going to "_UHYN" are mapped the same way as the "_DOCAS" block above,
                    // with direction "O".
                    ApiIndRegister indRegisterPohybyDocasne = new ApiIndRegister();
                    indRegisterPohybyDocasne.animalCode = cravPohyby.animalCode;
                    indRegisterPohybyDocasne.datumPohybu = cravPohyby.dateMove;
                    indRegisterPohybyDocasne.farmToCode = cravPohyby.farmToCode.ToString();
                    indRegisterPohybyDocasne.farmFromCode = cravPohyby.farmFromCode.ToString();
                    indRegisterPohybyDocasne.moveCode = cravPohyby.sex == "samica" ? "02" : "01";
                    indRegisterPohybyDocasne.moveCode = cravPohyby.moveCode;
                    indRegisterPohybyDocasne.moveType = "O";
                    indRegisterPohybyDocasne.farmCode = myFarmCode;
                    indRegisterPohybyDocasne.movementId = cravPohyby.movementId;
                    indRegisterPohybyDocasne.movementDetailId = cravPohyby.movementDetailId;
                    indRegisterPohyby.Add(indRegisterPohybyDocasne);
                }

                //AdopcnePlemeno
                if (cravPohyby.farmToCode != null && cravPohyby.farmToCode.ToString() == "E11111")
                {
                    // Rows going to "E11111" get the fixed code "80". Because "E11111" is also in
                    // the exclusion array below, such a row does not get a second "100" record
                    // from the catch-all.
                    ApiIndRegister indRegisterPohybyDocasne = new ApiIndRegister();
                    indRegisterPohybyDocasne.animalCode = cravPohyby.animalCode;
                    indRegisterPohybyDocasne.datumPohybu = cravPohyby.dateMove;
                    indRegisterPohybyDocasne.farmToCode = cravPohyby.farmToCode.ToString();
                    indRegisterPohybyDocasne.farmFromCode = cravPohyby.farmFromCode.ToString();
                    indRegisterPohybyDocasne.moveCode = "80";
                    indRegisterPohybyDocasne.moveType = "O";
                    indRegisterPohybyDocasne.farmCode = myFarmCode;
                    indRegisterPohybyDocasne.movementId = cravPohyby.movementId;
                    indRegisterPohybyDocasne.movementDetailId = cravPohyby.movementDetailId;
                    indRegisterPohyby.Add(indRegisterPohybyDocasne);
                }

                //zaradenie do plemena
                string[] zaradeniePlemeno =
                {
                    "E11111",
                    "B11111",
                    "_DOCAS",
                    "_PREDA",
                    "_ODCUD",
                     "_ZAKAL",
                    "_UHYN"
                };

                //Spolu
                if (cravPohyby.farmToCode != null && zaradeniePlemeno.Contains(cravPohyby.farmToCode.ToString()) == false && cravPohyby.moveCode != "11" && cravPohyby.moveCode != "12" && cravPohyby.moveCode != "100")
                {
                    // This is the catch-all. A row whose farmToCode is none of the seven codes in
                    // zaradeniePlemeno and whose moveCode is not 11, 12 or 100 becomes a generic
                    // "100" record, typed "P" when it goes to this farm and "O" otherwise.
                    // Example: myFarmCode "A", farmToCode "B", moveCode "05" gives moveType "O"
                    // and moveCode "100". "B11111" is in the exclusion array but has no block of
                    // its own, so such rows only produce records through the birth, 11/12 or 100
                    // branches.
                    ApiIndRegister indRegisterPohybyDocasne = new ApiIndRegister();
                    indRegisterPohybyDocasne.animalCode = cravPohyby.animalCode;
                    indRegisterPohybyDocasne.datumPohybu = cravPohyby.dateMove;
                    indRegisterPohybyDocasne.farmToCode = cravPohyby.farmToCode.ToString();
                    indRegisterPohybyDocasne.farmFromCode = cravPohyby.farmFromCode.ToString();
                    // The direction is decided only by comparing farmToCode with this farm's code;
                    // farmFromCode plays no part in it.
                    indRegisterPohybyDocasne.moveType = cravPohyby.farmToCode.ToString() == myFarmCode ? "P" : "O";
                    indRegisterPohybyDocasne.moveCode = "100";
                    indRegisterPohybyDocasne.farmCode = myFarmCode;
                    indRegisterPohybyDocasne.movementId = cravPohyby.movementId;
                    indRegisterPohybyDocasne.movementDetailId = cravPohyby.movementDetailId;
                    indRegisterPohyby.Add(indRegisterPohybyDocasne);
                }

                // Rows with moveCode 11 or 12 keep their own code and are always typed "P",
                // whatever farmToCode is; farmFromCode is left unset. The catch-all above excludes
                // these codes, so it does not duplicate them.
                if (cravPohyby.moveCode == "11" || cravPohyby.moveCode == "12")
                {
                    ApiIndRegister indRegisterPohybyDocasne = new ApiIndRegister();
                    indRegisterPohybyDocasne.animalCode = cravPohyby.animalCode;
                    indRegisterPohybyDocasne.datumPohybu = cravPohyby.dateMove;
                    indRegisterPohybyDocasne.farmToCode = cravPohyby.farmToCode.ToString();
                    indRegisterPohybyDocasne.moveType = "P";
                    indRegisterPohybyDocasne.moveCode = cravPohyby.moveCode;
                    indRegisterPohybyDocasne.farmCode = myFarmCode;
                    indRegisterPohybyDocasne.movementId = cravPohyby.movementId;
                    indRegisterPohybyDocasne.movementDetailId = cravPohyby.movementDetailId;
                    indRegisterPohyby.Add(indRegisterPohybyDocasne);
                }
                // Rows whose moveCode is already "100" are mapped like the catch-all, but this
                // check ignores farmToCode. A "_PREDA" row with moveCode "100" therefore yields
                // both a "41" record and a "100" record.
                if (cravPohyby.moveCode == "100")
                {
                    ApiIndRegister indRegisterPohybyZaradenieDocas = new ApiIndRegister();
                    indRegisterPohybyZaradenieDocas.animalCode = cravPohyby.animalCode;
                    indRegisterPohybyZaradenieDocas.datumPohybu = cravPohyby.dateMove;
                    indRegisterPohybyZaradenieDocas.farmToCode = cravPohyby.farmToCode.ToString();
                    indRegisterPohybyZaradenieDocas.farmFromCode = cravPohyby.farmFromCode.ToString();
                    indRegisterPohybyZaradenieDocas.moveType = cravPohyby.farmToCode.ToString() == myFarmCode ? "P" : "O";
                    indRegisterPohybyZaradenieDocas.moveCode = "100";
                    indRegisterPohybyZaradenieDocas.farmCode = myFarmCode;
                    indRegisterPohybyZaradenieDocas.movementId = cravPohyby.movementId;
                    indRegisterPohybyZaradenieDocas.movementDetailId = cravPohyby.movementDetailId;
                    indRegisterPohyby.Add(indRegisterPohybyZaradenieDocas);
                }
            }


            //UDALOSTI----------------------------------

            var eventCodes = new List<string> { "01", "02", "21", "22", "51", "65", "66", "81", "82" };
            //ziskanie udajov z pigDownDB 
            ReportDetailsOvDAO reportDetailsOvDAO = new ReportDetailsOvDAO();
            // Of the nine requested event codes, only 01, 02, 21, 22 and 51 have a branch below;
            // rows with the other codes pass through the loop without adding a record.
            var indDetailsOv = reportDetailsOvDAO.getOVDetailReportByEventTypes(eventCodes, myFarmCode);
            // Rows whose errText starts with "*" are dropped, while a null errText or any other
            // text is kept. For example, "*x" is skipped and "x" is processed.
            foreach (var item in indDetailsOv.Where(x => x.errText == null || !x.errText.StartsWith("*")))
            {
                // Report-based birth records use the event code itself as moveCode. They carry
                // reportId and reportDetailId instead of the movement ids, and they take
                // farmFromCode from the report's farmCode.
                if (item.udalost == "01")
                {
                    ApiIndRegister indRegisterPohybyNarodenie = new ApiIndRegister();
                    indRegisterPohybyNarodenie.animalCode = item.cisloZviera;
                    // datumUdalosti.Value throws if the date is missing. Nothing here catches
                    // that, so the whole rebuild stops before the delete.
                    indRegisterPohybyNarodenie.datumPohybu = item.datumUdalosti.Value;
                    indRegisterPohybyNarodenie.farmToCode = item.farmToCode.ToString();
                    indRegisterPohybyNarodenie.farmFromCode = item.farmCode.ToString();
                    indRegisterPohybyNarodenie.moveCode = item.udalost;
                    indRegisterPohybyNarodenie.moveType = "P";
                    indRegisterPohybyNarodenie.farmCode = myFarmCode;
                    indRegisterPohybyNarodenie.reportId = item.reportId;
                    indRegisterPohybyNarodenie.reportDetailId = item.id;
                    indRegisterPohyby.Add(indRegisterPohybyNarodenie);
                }

                // Code "02" is handled exactly like "01"; both are typed "P".
                if (item.udalost == "02")
                {
                    ApiIndRegister indRegisterPohybyNarodenie = new ApiIndRegister();
                    indRegisterPohybyNarodenie.animalCode = item.cisloZviera;
                    indRegisterPohybyNarodenie.datumPohybu = item.datumUdalosti.Value;
                    indRegisterPohybyNarodenie.farmToCode = item.farmToCode.ToString();
                    indRegisterPohybyNarodenie.farmFromCode = item.farmCode.ToString();
                    indRegisterPohybyNarodenie.moveCode = item.udalost;
                    indRegisterPohybyNarodenie.moveType = "P";
                    indRegisterPohybyNarodenie.farmCode = myFarmCode;
                    indRegisterPohybyNarodenie.reportId = item.reportId;
                    indRegisterPohybyNarodenie.reportDetailId = item.id;
                    indRegisterPohyby.Add(indRegisterPohybyNarodenie);
                }
                // Codes 21 and 22 are incoming records typed "P", dated by the event date.
                if (item.udalost == "21" || item.udalost == "22")
                {
                    ApiIndRegister indRegisterPohybyZaradenie = new ApiIndRegister();
                    indRegisterPohybyZaradenie.animalCode = item.cisloZviera;
                    indRegisterPohybyZaradenie.datumPohybu = item.datumUdalosti.Value;
                    indRegisterPohybyZaradenie.farmToCode = item.farmToCode.ToString();
                    indRegisterPohybyZaradenie.farmFromCode = item.farmCode.ToString();
                    indRegisterPohybyZaradenie.moveCode = item.udalost;
                    indRegisterPohybyZaradenie.moveType = "P";
                    indRegisterPohybyZaradenie.farmCode = myFarmCode;
                    indRegisterPohybyZaradenie.reportId = item.reportId;
                    indRegisterPohybyZaradenie.reportDetailId = item.id;
                    indRegisterPohyby.Add(indRegisterPohybyZaradenie);
                }
                // Code 51 is the only event in this loop typed "O".
                if (item.udalost == "51")
                {
                    ApiIndRegister indRegisterPohybyUhyn = new ApiIndRegister();
                    indRegisterPohybyUhyn.animalCode = item.cisloZviera;
                    indRegisterPohybyUhyn.datumPohybu = item.datumUdalosti.Value;
                    indRegisterPohybyUhyn.farmToCode = item.farmToCode.ToString();
                    indRegisterPohybyUhyn.farmFromCode = item.farmCode.ToString();
                    indRegisterPohybyUhyn.moveCode = item.udalost;
                    indRegisterPohybyUhyn.moveType = "O";
                    indRegisterPohybyUhyn.farmCode = myFarmCode;
                    indRegisterPohybyUhyn.reportId = item.reportId;
                    indRegisterPohybyUhyn.reportDetailId = item.id;
                    indRegisterPohyby.Add(indRegisterPohybyUhyn);
                }

            }

            //seradenie
            indRegisterPohyby = indRegisterPohyby.OrderBy(x => x.datumPohybu).ToList();

            //vymazanie udajov v indregisterpohyby
            IndregisterOvDAO.deletendRegistersOVByFarmCode(myFarmCode, DatumDo);

            //vlozenie zaznamov do databazy indregister
            IndregisterOvDAO indregisterOvDAO = new IndregisterOvDAO();
            // Insertion follows the date order produced by the sort. LINQ OrderBy is stable, so
            // records with equal datumPohybu keep the order in which they were added: movement
            // records first, then report events. No catch surrounds this loop, so an exception
            // from one insert ends the method after the earlier records are written and skips both
            // follow-up calls.
            foreach (ApiIndRegister indRegisterPohyb in indRegisterPohyby)
            {
                // One log entry is written per record, before its insert, so the last entry names
                // the record being inserted when a failure occurs.
                LogMessage.Instance.SaveLogMessage("Info", "foreach   indRegisterPohyby: " + indRegisterPohyb.animalCode + "datumPohybu" + indRegisterPohyb.datumPohybu.ToString(), null);
                // A single DAO instance is reused for every insert and for the two follow-up calls
                // after the loop.
                indregisterOvDAO.createIndRegistersOv(indRegisterPohyb);
            }

            //neevidovane nizspomenuté rodičovské kody
            indregisterOvDAO.createMissingBornsOv(myFarmCode);

            //Neevidované registrácie otcov pri systémoch ktoré privádzajú kod p spomenutý  61
            indregisterOvDAO.createMissingRegistrationssOv(myFarmCode);
        }
        //Kody usporiadaneho registra hovädzí
        public void CreateIndRegisterHd(int farmId, string myFarmCode, DateTime? DatumDo)
        {
            // The species id only filters the movement query; the report details below are
            // selected by farm and date.
            int speciesId = 1; // Hovädzí dobytok

            var apiHelper = new ApiHelper();
            // One DAO instance serves the single movement query of this method.
            CRHZPohybyViewDAO cravPohybyViewDAO = new CRHZPohybyViewDAO();

            //ziskanie udajov z pigDownDB CRHZPOHYBYVIEW na pohybovom datume  
            List<CRHZPohyb> cravPohybyList = new List<CRHZPohyb>();
            // The rows are read before the delete that follows; the delete runs before any record
            // is built. A failure from this point on therefore leaves the farm's rows up to
            // DatumDo deleted until a later run rebuilds them.
            cravPohybyList = cravPohybyViewDAO.getAllCRHZPohybyToDate(DatumDo, myFarmCode, speciesId);

            //vymazanie udajov v indregisterhd
            IndregisterhdDAO.deletendRegistersHDByFarmCode(myFarmCode, DatumDo);

            // This list is filled first from movement rows and then from report details; it is
            // sorted before the insert.
            List<ApiIndRegister> indRegisterPohyby = new List<ApiIndRegister>();

            //Premiestnenie pohybov na datumPohybu
            foreach (var cravPohyby in cravPohybyList)
            {


                //AdopcnePlemeno
                string[] StringArrkod = {
                    "E11111",
                    "B11111"
                };

                // Rows whose moveCode is one of these four codes get no movement record. Codes 40,
                // 91, 92 and 93 each have a branch in the report loop below, so those moves enter
                // this register only from report details. A null moveCode becomes null through ?.,
                // which the array does not contain, so such rows are not skipped by this test.
                string[] narodZakPred =
                {
                    "93", "91", "92", "40"
                };

                //bol problem v poctoch
                if (cravPohyby.farmToCode != null && (StringArrkod.Contains(cravPohyby.farmToCode.ToString())== false) && (narodZakPred.Contains(cravPohyby.moveCode?.ToString()) == false))
                {
                    // Every remaining row becomes a generic "100" record. Example: with myFarmCode
                    // "A", a row to "A" gives "P" and a row to "B" gives "O". Rows whose
                    // farmToCode is "E11111" or "B11111", or is null, add nothing here.
                    ApiIndRegister indRegisterPohybyDocasne = new ApiIndRegister();
                    indRegisterPohybyDocasne.animalCode = cravPohyby.animalCode;
                    indRegisterPohybyDocasne.datumPohybu = cravPohyby.dateMove;
                    indRegisterPohybyDocasne.farmToCode = cravPohyby.farmToCode.ToString();
                    indRegisterPohybyDocasne.farmFromCode = cravPohyby.farmFromCode.ToString();
                    indRegisterPohybyDocasne.moveType = cravPohyby.farmToCode.ToString() == myFarmCode ? "P" : "O";
                    indRegisterPohybyDocasne.moveCode = "100";


                    indRegisterPohybyDocasne.farmCode = myFarmCode;
                    indRegisterPohybyDocasne.movementId = cravPohyby.movementId;
                    indRegisterPohybyDocasne.movementDetailId = cravPohyby.movementDetailId;
                    indRegisterPohyby.Add(indRegisterPohybyDocasne);
                }
            }

            //UDALOSTI HLASENIA-----------------------------------------------------------------------

            //Ziskanie udajov z pigDownDB zo zoznamu HD_Ind_Report_Details
            ReportDetailsDAO reportDetailsDAO = new ReportDetailsDAO();
            // This query receives DatumDo, unlike the sheep event query, and is not limited to
            // event codes; the branches below pick the codes they handle. Where is lazy, so the
            // filter runs while the foreach enumerates.
            var indReportDetails = reportDetailsDAO.getAllHDDetailReportWithEventTypes(myFarmCode,DatumDo).Where(x => x.errText == null || !x.errText.StartsWith("*"));

            //Premiestnenie udalosti z hlásenia na datumUdalosti  
            foreach (var indDetail in indReportDetails)
            {
                // Each detail is handled in its own try. A failure, such as a missing datum making
                // .Value throw, is logged and the loop moves on to the next detail. Every branch
                // adds its record only as its last step, and each code matches at most one branch,
                // so a failing detail adds nothing.
                try
                {
                    if (indDetail.udalost == "01")
                    {
                        // These report-based records set reportId but, unlike the sheep variant,
                        // not reportDetailId.
                        ApiIndRegister indRegisterPohybyNarodenie = new ApiIndRegister();
                        indRegisterPohybyNarodenie.animalCode = indDetail.cisloZviera;
                        indRegisterPohybyNarodenie.datumPohybu = indDetail.datum.Value;
                        indRegisterPohybyNarodenie.farmToCode = indDetail.farmToCode.ToString();
                        indRegisterPohybyNarodenie.farmFromCode = indDetail.farmCode.ToString();
                        indRegisterPohybyNarodenie.moveCode = indDetail.udalost;
                        indRegisterPohybyNarodenie.moveType = "P";
                        indRegisterPohybyNarodenie.farmCode = myFarmCode;
                        indRegisterPohybyNarodenie.reportId = indDetail.reportId;
                        indRegisterPohyby.Add(indRegisterPohybyNarodenie);
                    }

                    if (indDetail.udalost == "02")
                    {
                        ApiIndRegister indRegisterPohybyNarodenie = new ApiIndRegister();
                        indRegisterPohybyNarodenie.animalCode = indDetail.cisloZviera;
                        indRegisterPohybyNarodenie.datumPohybu = indDetail.datum.Value;
                        indRegisterPohybyNarodenie.farmToCode = indDetail.farmToCode.ToString();
                        indRegisterPohybyNarodenie.farmFromCode = indDetail.farmCode.ToString();
                        indRegisterPohybyNarodenie.moveCode = indDetail.udalost;
                        indRegisterPohybyNarodenie.moveType = "P";
                        indRegisterPohybyNarodenie.farmCode = myFarmCode;
                        indRegisterPohybyNarodenie.reportId = indDetail.reportId;
                        indRegisterPohyby.Add(indRegisterPohybyNarodenie);
                    }

                    // Codes 40 and 41 are typed "O"; their movement rows with code 40 were skipped
                    // above, so this branch alone supplies them.
                    if (indDetail.udalost == "40")
                    {
                        ApiIndRegister indRegisterPohybyNarodenie = new ApiIndRegister();
                        indRegisterPohybyNarodenie.animalCode = indDetail.cisloZviera;
                        indRegisterPohybyNarodenie.datumPohybu = indDetail.datum.Value;
                        indRegisterPohybyNarodenie.farmToCode = indDetail.farmToCode.ToString();
                        indRegisterPohybyNarodenie.farmFromCode = indDetail.farmCode.ToString();
                        indRegisterPohybyNarodenie.moveCode = indDetail.udalost;
                        indRegisterPohybyNarodenie.moveType = "O";
                        indRegisterPohybyNarodenie.farmCode = myFarmCode;
                        indRegisterPohybyNarodenie.reportId = indDetail.reportId;
                        indRegisterPohyby.Add(indRegisterPohybyNarodenie);
                    }

                    if (indDetail.udalost == "41")
                    {
                        ApiIndRegister indRegisterPohybyNarodenie = new ApiIndRegister();
                        indRegisterPohybyNarodenie.animalCode = indDetail.cisloZviera;
                        indRegisterPohybyNarodenie.datumPohybu = indDetail.datum.Value;
                        indRegisterPohybyNarodenie.farmToCode = indDetail.farmToCode.ToString();
                        indRegisterPohybyNarodenie.farmFromCode = indDetail.farmCode.ToString();
                        indRegisterPohybyNarodenie.moveCode = indDetail.udalost;
                        indRegisterPohybyNarodenie.moveType = "O";
                        indRegisterPohybyNarodenie.farmCode = myFarmCode;
                        indRegisterPohybyNarodenie.reportId = indDetail.reportId;
                        indRegisterPohyby.Add(indRegisterPohybyNarodenie);
                    }

                    // Code 61 is typed "O" and copies both farm codes from the detail.
                    if (indDetail.udalost == "61")
                    {
                        ApiIndRegister indRegisterPohybyDatum = new ApiIndRegister();
                        indRegisterPohybyDatum.animalCode = indDetail.cisloZviera;
                        indRegisterPohybyDatum.datumPohybu = indDetail.datum.Value;
                        indRegisterPohybyDatum.farmToCode = indDetail.farmToCode.ToString();
                        indRegisterPohybyDatum.farmFromCode = indDetail.farmCode.ToString();
                        indRegisterPohybyDatum.moveCode = indDetail.udalost;
                        indRegisterPohybyDatum.moveType = "O";
                        indRegisterPohybyDatum.farmCode = myFarmCode;
                        indRegisterPohybyDatum.reportId = indDetail.reportId;
                        indRegisterPohyby.Add(indRegisterPohybyDatum);
                    }

                    // Code 80 is the only branch with a fallback. When farmToCode is null or
                    // empty, the text from cisloM is used instead; this branch also copies statM.
                    if (indDetail.udalost == "80")
                    {

                        ApiIndRegister indRegisterPohybyDatum = new ApiIndRegister();
                        indRegisterPohybyDatum.animalCode = indDetail.cisloZviera;
                        indRegisterPohybyDatum.datumPohybu = indDetail.datum.Value;
                        // The ?. guard lets a null farmToCode reach the fallback instead of
                        // throwing, unlike the other branches, which call ToString on it directly.
                        indRegisterPohybyDatum.farmToCode = String.IsNullOrEmpty(indDetail.farmToCode?.ToString()) ? indDetail.cisloM : indDetail.farmToCode.ToString();
                        indRegisterPohybyDatum.farmFromCode = indDetail.farmCode.ToString();
                        indRegisterPohybyDatum.moveCode = indDetail.udalost;
                        indRegisterPohybyDatum.moveType = "O";
                        indRegisterPohybyDatum.farmCode = myFarmCode;
                        indRegisterPohybyDatum.reportId = indDetail.reportId;
                        indRegisterPohybyDatum.statM = indDetail.statM;
                        indRegisterPohyby.Add(indRegisterPohybyDatum);
                    }

                    // Codes 91 and 92 are typed "P", leave farmFromCode unset and copy statM.
                    if (indDetail.udalost == "91")
                    {
                        ApiIndRegister indRegisterPohybyDatum = new ApiIndRegister();
                        indRegisterPohybyDatum.animalCode = indDetail.cisloZviera;
                        indRegisterPohybyDatum.datumPohybu = indDetail.datum.Value;
                        indRegisterPohybyDatum.farmToCode = indDetail.farmToCode.ToString();
                        indRegisterPohybyDatum.moveCode = indDetail.udalost;
                        indRegisterPohybyDatum.moveType = "P";
                        indRegisterPohybyDatum.farmCode = myFarmCode;
                        indRegisterPohybyDatum.reportId = indDetail.reportId;
                        indRegisterPohybyDatum.statM = indDetail.statM;
                        indRegisterPohyby.Add(indRegisterPohybyDatum);
                    }

                    if (indDetail.udalost == "92")
                    {
                        ApiIndRegister indRegisterPohybyDatum = new ApiIndRegister();
                        indRegisterPohybyDatum.animalCode = indDetail.cisloZviera;
                        indRegisterPohybyDatum.datumPohybu = indDetail.datum.Value;
                        indRegisterPohybyDatum.farmToCode = indDetail.farmToCode.ToString();
                        indRegisterPohybyDatum.moveCode = indDetail.udalost;
                        indRegisterPohybyDatum.moveType = "P";
                        indRegisterPohybyDatum.farmCode = myFarmCode;
                        indRegisterPohybyDatum.reportId = indDetail.reportId;
                        indRegisterPohybyDatum.statM = indDetail.statM;
                        indRegisterPohyby.Add(indRegisterPohybyDatum);
                    }

                    // Code 93 differs from 91 and 92 only by also setting farmFromCode from the
                    // detail's farmCode.
                    if (indDetail.udalost == "93")
                    {
                        ApiIndRegister indRegisterPohybyDatum = new ApiIndRegister();
                        indRegisterPohybyDatum.animalCode = indDetail.cisloZviera;
                        indRegisterPohybyDatum.datumPohybu = indDetail.datum.Value;
                        indRegisterPohybyDatum.farmToCode = indDetail.farmToCode.ToString();
                        indRegisterPohybyDatum.farmFromCode = indDetail.farmCode.ToString();
                        indRegisterPohybyDatum.moveCode = indDetail.udalost;
                        indRegisterPohybyDatum.moveType = "P";
                        indRegisterPohybyDatum.farmCode = myFarmCode;
                        indRegisterPohybyDatum.reportId = indDetail.reportId;
                        indRegisterPohybyDatum.statM = indDetail.statM;
                        indRegisterPohyby.Add(indRegisterPohybyDatum);
                    }
                    //*HD_V180412
                    if (indDetail.udalost == "08")
                    {
                        ApiIndRegister indRegisterPohybyNarodenie = new ApiIndRegister();
                        indRegisterPohybyNarodenie.animalCode = indDetail.cisloZviera;
                        indRegisterPohybyNarodenie.datumPohybu = indDetail.datum.Value;
                        indRegisterPohybyNarodenie.farmToCode = indDetail.farmToCode.ToString();
                        indRegisterPohybyNarodenie.farmFromCode = indDetail.farmCode.ToString();
                        indRegisterPohybyNarodenie.moveCode = indDetail.udalost;
                        indRegisterPohybyNarodenie.moveType = "P";
                        indRegisterPohybyNarodenie.farmCode = myFarmCode;
                        indRegisterPohybyNarodenie.reportId = indDetail.reportId;
                        indRegisterPohyby.Add(indRegisterPohybyNarodenie);
                    }

                    //*HD_V170812
                    if (indDetail.udalost == "21" || indDetail.udalost == "22")
                    {
                        ApiIndRegister indRegisterPohybyZaradenie = new ApiIndRegister();
                        indRegisterPohybyZaradenie.animalCode = indDetail.cisloZviera;
                        indRegisterPohybyZaradenie.datumPohybu = indDetail.datum.Value;
                        indRegisterPohybyZaradenie.farmToCode = indDetail.farmToCode.ToString();
                        indRegisterPohybyZaradenie.farmFromCode = indDetail.farmCode.ToString();
                        indRegisterPohybyZaradenie.moveCode = indDetail.udalost;
                        indRegisterPohybyZaradenie.moveType = "P";
                        indRegisterPohybyZaradenie.farmCode = myFarmCode;
                        indRegisterPohybyZaradenie.reportId = indDetail.reportId;
                        indRegisterPohyby.Add(indRegisterPohybyZaradenie);
                    }

                }
                catch (Exception ex)
                {
                    //Chyba modelu nesedí
                    LogMessage.Instance.SaveLogMessage("Info", "Nepodarilo sa vlozit zaznam o pohybe: " + indDetail.udalost + "datumPohybu" + indDetail.cisloZviera, ex.Message);
                }

            }

            //seradenie
            indRegisterPohyby = indRegisterPohyby.OrderBy(x => x.datumPohybu).ToList();

            //vlozenie zaznamov do databazy indregisterhd
            foreach (ApiIndRegister indRegisterPohyb in indRegisterPohyby)
            {
                // One log entry is written per record, before the insert, matching the sheep
                // method.
                LogMessage.Instance.SaveLogMessage("Info", "foreach   indRegisterPohyby: " + indRegisterPohyb.animalCode + "datumPohybu" + indRegisterPohyb.datumPohybu.ToString(), null);
                // A new DAO instance is created for every record, and no catch surrounds the
                // insert, so a failing insert stops the remaining ones.
                IndregisterhdDAO indregisterhdDAO = new IndregisterhdDAO();
                indregisterhdDAO.createIndRegistersHD(indRegisterPohyb);
            }
        }

        //Synchronize move animals in all farms
        private void SyncPohybyZvieratVsetkyFarmy(DbHelper dbHelper, string speciesCode, string farmCode, DateTime? datumDo)
        {
            //show progress bar
            AppDataDAO.Instance.farmsHDPageProgressBar.progressBarText = "Vytváram pohyby zvierat";
            // The running flag is set before the work and cleared only at the end. If the worker
            // fails, the rethrow skips the cleanup, leaving the flag true and the progress text
            // unchanged.
            AppDataDAO.Instance.pohybyZvieratSyncRunning = true;

            System.Exception workerEx = null;
            // The work runs on a dedicated thread and any exception is stored in workerEx. An
            // unhandled exception on a plain Thread would end the process instead of reaching
            // Join, so catching it here is what lets the caller see it.
            var worker = new System.Threading.Thread(() =>
            {
                try
                {
                    CreatePohybyZvierat(dbHelper, "1", farmCode, datumDo);
                }
                catch (System.Exception ex)
                {
                    workerEx = ex;
                }
            });
            // Join blocks until the worker ends, so the method stays synchronous for its caller;
            // only the thread doing CreatePohybyZvierat changes.
            worker.Start(); worker.Join();

            if (workerEx != null)
            {
                // The worker's exception is kept as InnerException, so the original stack and
                // message survive the hop between threads.
                throw new System.Exception("CreatePohybyZvierat zlyhalo.", workerEx);
            }

            //get farm id
            FarmDAO farmSettingsDAO = new FarmDAO();
            // The farm id comes back as text and is parsed by int.Parse, so a null or non-numeric
            // value throws here, after the movements were already created.
            var farmIdStr = farmSettingsDAO.getFarmIdByCode(farmCode);

            CreateIndRegisterHd(int.Parse(farmIdStr), farmCode, datumDo);


            //hide progress bar
            AppDataDAO.Instance.farmsHDPageProgressBar.progressBarText = "Vytváranie pohybov zvierat dokončené";
            // This point is reached only when both steps succeed.
            AppDataDAO.Instance.pohybyZvieratSyncRunning = false;
        }

        /// <summary>
        /// This overload handles many farms concurrently. Each farm runs CreatePohybyZvierat and
        /// then CreateIndRegisterHd on the thread pool, and the semaphore lets at most ten farms
        /// run at a time. With 25 farms, ten start, and each of the other fifteen starts as soon as
        /// a running farm releases its slot.
        /// </summary>
        private async Task SyncPohybyZvieratVsetkyFarmy(
            DbHelper dbHelper, string speciesCode, List<string> farms, DateTime? datumDo)
        {
            // The flag is cleared only after every farm succeeds; if any farm throws, awaiting
            // WhenAll rethrows and the flag stays true.
            AppDataDAO.Instance.pohybyZvieratSyncRunning = true;
            // The semaphore has no maximum count argument, so it is the matching Release calls
            // that keep the count within ten.
            var sem = new SemaphoreSlim(10); // max paralelne (nastav podľa DB/pool)
            try
            {
                // ToList creates every farm's task at once, and each task then waits on the
                // semaphore; without it, the lambda would run again each time the sequence was
                // enumerated.
                var tasks = farms.Select(async farmCode =>
                {
                    // The wait comes before the try, so Release in finally only ever pairs with a
                    // wait that succeeded, including when the farm's work throws.
                    await sem.WaitAsync();
                    try
                    {
                        await Task.Run(() =>
                        {
                            // Unlike the single-farm overload, this path passes the caller's
                            // speciesCode on to CreatePohybyZvierat.
                            CreatePohybyZvierat(dbHelper, speciesCode, farmCode, datumDo);
                            FarmDAO farmSettingsDAO = new FarmDAO();
                            var farmIdStr = farmSettingsDAO.getFarmIdByCode(farmCode);
                            CreateIndRegisterHd(int.Parse(farmIdStr), farmCode, datumDo);
                        });
                    }
                    finally { sem.Release(); }
                }).ToList();

                // WhenAll completes only after all tasks end, failed ones included, so no task
                // still holds the semaphore when it is disposed below.
                await Task.WhenAll(tasks);
                AppDataDAO.Instance.pohybyZvieratSyncRunning = false;
            }
            finally
            {
                // The semaphore is disposed whether the farms succeed or one of them throws.
                sem?.Dispose();
            }
        }

    

        /// <summary>
        /// This starts the parameterless restore on the thread pool and returns at once. The task
        /// is not awaited, so exceptions from restoreOs are not seen by the caller.
        /// </summary>
        private static void restoreOsTask()
        {
            Task.Run(() =>
            {
                restoreOs();
            });
        }
        
        
        /// <summary>
        /// This overload always asks for the register to be cleared before the rows are saved.
        /// </summary>
        public static void restoreOs(string farmCode, ObservableCollection<ReportOsDetailViewModel> reportOsDetailViewModels)
        {

            restoreOs(farmCode, reportOsDetailViewModels, true);

        }

        /// <summary>
        /// When the collection is null or empty, nothing is deleted or saved; only the progress
        /// flag is set and then cleared. Otherwise, bDeleteRegister decides whether
        /// deletePigAnimalAll runs for farmCode before the rows are saved.
        /// </summary>
        public static void restoreOs(string farmCode, ObservableCollection<ReportOsDetailViewModel> reportOsDetailViewModels, bool bDeleteRegister)
        {
            AppDataDAO.Instance.crhzRestoreOSProgressBar.running = true;

            // The count test also prevents the register from being cleared when there is nothing
            // to restore in its place.
            if (reportOsDetailViewModels != null && reportOsDetailViewModels.Count > 0)
            {
                if (bDeleteRegister)
                {
                    //delete all
                    PigAnimalsDAO.deletePigAnimalAll(farmCode);
                }
                //oreder
                var reportOsDetailViewModelslist = reportOsDetailViewModels.ToList().OrderBy(s => s.datumUdalosti).ToList();

                // The loop runs over a sorted copy, so the ObservableCollection is only read while
                // it is copied. OrderBy puts null datumUdalosti first, and .Value then throws on
                // the first such item; with no catch here, that leaves the progress flag running.
                foreach (var obj in reportOsDetailViewModelslist)
                {
                    // The progress text shows the month and year of the event being restored, for
                    // example "03.2024".
                    AppDataDAO.Instance.crhzRestoreOSProgressBar.progressBarText = "Obnova hlásení za: " + obj.datumUdalosti.Value.ToString("MM.yyyy");
                    PigRegisterDetail pigRegisterDetail = new PigRegisterDetail();
                    // Each view model is copied field by field into a fresh PigRegisterDetail;
                    // datum.Value throws when the execution date is missing.
                    pigRegisterDetail.nrAnimals = obj.pocetOsipanych;
                    pigRegisterDetail.regNr = obj.identifikacnyKod;
                    pigRegisterDetail.krajina = obj.kodKrajiny;
                    pigRegisterDetail.eventDate = obj.datumUdalosti.Value;
                    pigRegisterDetail.executionDate = obj.datum.Value;
                    pigRegisterDetail.moveCode = obj.operationCode;
                    pigRegisterDetail.farmCode = obj.farmCode;
                    pigRegisterDetail.animalCategory = obj.kategoriaOsipanych;
                    pigRegisterDetail.fromAnimalCategory = obj.fromAnimalCategory;
                    pigRegisterDetail.reportState = obj.reportState;
                    pigRegisterDetail.crhzreportid = obj.reportId;
                    pigRegisterDetail.crhzreporttype = obj.reportType;
                    // The page and row are joined with a slash; for example, strana 3 and riadok
                    // 12 give "3/12".
                    pigRegisterDetail.reportPageRow = obj.strana.ToString() + "/" + obj.riadok.ToString();
                    pigRegisterDetail.localoperationCode = obj.localOperationCode;
                    pigRegisterDetail.regNrMoveFarm = obj.farmToCode;

                    // The detail is passed by ref so the DAO can change or replace it; the
                    // variable is not read again after the call.
                    PigAnimalsDAO.savePigAnimalRegister(ref pigRegisterDetail);
                    // Each saved row adds a 100 ms pause, so 50 rows take at least five seconds.
                    Thread.Sleep(100);
                }


            }
            // Clearing the text and the flag happens both after a restore and when there was
            // nothing to restore.
            AppDataDAO.Instance.crhzRestoreOSProgressBar.progressBarText = "";
            AppDataDAO.Instance.crhzRestoreOSProgressBar.running = false;
        }

        private static void restoreOs()
        {
            // The restore runs when the register is reported empty. Otherwise a per-login local
            // setting decides: "True" enables the restore and turns off the clearing flag, while
            // "False", a missing value or unparsable text leaves restore false, because TryParse
            // sets its out value to false on failure.
            bool restore = PigAnimalsDAO.bRegisterEmpty();
            // This value is passed on as bDeleteRegister. It stays true when the restore was
            // triggered by an empty register and becomes false when the local setting triggered
            // it.
            bool sendToCentralServer = true;
            //Ak existuje krytické nastavenie povolenia automatickej indexácie hlásení bez OS dávame ho ako krítérium pre automatické zobrazenie hlásení
            if (!restore && bool.TryParse(Utils.getLocalSettingsValue(AppDataDAO.Instance.loginName + "AutoOSmissingAdd"), out restore))
            {
                if (restore)
                {
                    sendToCentralServer = false;
                }
            }
            if (restore)
            {
                // The loop polls once a second, with no time limit, until the OS report progress
                // bar stops running, so this restore never overlaps that work.
                while (AppDataDAO.Instance.crhzReportOSProgressBar.running)
                {
                    Thread.Sleep(1000);
                }
                List<FarmaSettings> farmaSettings = FarmDAO.getAllFarms();
                if (farmaSettings != null && farmaSettings.Count > 0)
                {
                    // Farm codes are deduplicated, so a farm listed under more than one setting is
                    // queried once.
                    List<string> farmCodes = farmaSettings.Select(f => f.farmCode).Distinct().ToList();
                    // The details for all farms are fetched in one call; the second argument is
                    // passed as true.
                    var reportOsDetailViewModels = ReportDetailsDAO.getOSDetailReportSprac(farmCodes, true);
                    // The farm code passed is an empty string, and sendToCentralServer fills the
                    // bDeleteRegister parameter, so the clearing step follows the choice made
                    // above.
                    restoreOs("", reportOsDetailViewModels, sendToCentralServer);
                }
            }
        }
    }
}
