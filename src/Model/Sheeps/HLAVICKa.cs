/*
 * Defines the XML shapes for a report's header, carrier and rows. HLAVICKA has two constructors:
 * the long one fills source, target, trader, cancellation and carrier, and the short one fills
 * only registration number, name and ICO. RIADOK likewise has a short form for movement rows and a
 * full form for register rows. Both RIADOK forms split each animal code into number and country
 * through SplitAnimalForReport. Properties a constructor leaves null are not serialized, so the
 * chosen constructor decides which elements appear.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace winreg.Model.Sheeps
{
    [XmlRoot(ElementName = "HLAVICKA")]
    public class HLAVICKA
    {
        [XmlElement(ElementName = "ZDROJ_REG_CISLO")]
        public string ZDROJREGCISLO { get; set; }

        [XmlElement(ElementName = "ZDROJ_NAZOV")]
        public string ZDROJNAZOV { get; set; }

        [XmlElement(ElementName = "CIEL_REG_CISLO")]
        public string CIELREGCISLO { get; set; }

        [XmlElement(ElementName = "CIEL_NAZOV")]
        public string CIELNAZOV { get; set; }

        [XmlElement(ElementName = "CIEL_ICO")]
        public string CIELICO { get; set; }

        [XmlElement(ElementName = "OBCH_REG_CISLO")]
        public string OBCHREGCISLO { get; set; }

        [XmlElement(ElementName = "OBCH_NAZOV")]
        public string OBCHNAZOV { get; set; }

        [XmlElement(ElementName = "RUSENIE")]
        public string RUSENIE { get; set; }

        /// <summary>
        /// The long constructor always creates a carrier, even when all three carrier values are
        /// empty, so the element then appears with empty children.
        /// </summary>
        [XmlElement(ElementName = "DOPRAVCA")]
        public DOPRAVCA DOPRAVCA { get; set; }

        [XmlElement(ElementName = "REG_CISLO")]
        public string REGCISLO { get; set; }

        [XmlElement(ElementName = "NAZOV")]
        public string NAZOV { get; set; }

        [XmlElement(ElementName = "ICO")]
        public string ICO { get; set; }

        public HLAVICKA()
        {
            
        }

        /// <summary>
        /// Registration numbers are trimmed and upper-cased, while names and RUSENIE are kept as
        /// given. A null or empty argument becomes "" in each case.
        /// </summary>
        public HLAVICKA(string zDROJREGCISLO,
                        string zDROJNAZOV,
                        string cIELREGCISLO,
                        string cIELNAZOV, 
                        string oBCHREGCISLO,
                        string oBCHNAZOV, 
                        string rUSENIE,
                        string CisloDopravcu,
                        string NazovDopravcu,
                        string ZnackaVozidla)
        {
            ZDROJREGCISLO = string.IsNullOrEmpty(zDROJREGCISLO) ? "" : zDROJREGCISLO.Trim().ToUpper();
            ZDROJNAZOV = string.IsNullOrEmpty(zDROJNAZOV) ? "" : zDROJNAZOV;
            CIELREGCISLO = string.IsNullOrEmpty(cIELREGCISLO) ? "" : cIELREGCISLO.Trim().ToUpper();
            CIELNAZOV = string.IsNullOrEmpty(cIELNAZOV) ? "" : cIELNAZOV;
            OBCHREGCISLO = string.IsNullOrEmpty(oBCHREGCISLO) ? "" : oBCHREGCISLO.Trim().ToUpper();
            OBCHNAZOV = string.IsNullOrEmpty(oBCHNAZOV) ? "" : oBCHNAZOV;
            RUSENIE = string.IsNullOrEmpty(rUSENIE) ? "" : rUSENIE;
            DOPRAVCA = new DOPRAVCA(CisloDopravcu,NazovDopravcu, ZnackaVozidla);

            // CIEL_ICO is set to empty.
            CIELICO = "";
        }

        /// <summary>
        /// Used for the Z header. REGCISLO must be non-null because it is trimmed without a check.
        /// Nazovfarmy is stored as given, so a null name leaves NAZOV null and its element out.
        /// </summary>
        public HLAVICKA(string REGCISLO,
            string Nazovfarmy, string rUSENIE)
        {
            ICO = "";
            NAZOV = Nazovfarmy;
            this.REGCISLO = REGCISLO.Trim().ToUpper();
        }

    }

    [XmlRoot(ElementName = "DOPRAVCA")]
    public class DOPRAVCA
    {
        [XmlElement(ElementName = "REG_CISLO_DOPRAVCU")]
        public string REGCISLODOPRAVCU { get; set; }

        [XmlElement(ElementName = "NAZOV_DOPRAVCU")]
        public string NAZOVDOPRAVCU { get; set; }

        [XmlElement(ElementName = "REG_ZNACKA_VOZIDLA")]
        public string REGZNACKAVOZIDLA { get; set; }
        public DOPRAVCA()
        {
            
        }
        /// <summary>
        /// Each carrier value is stored as given, with null turned into ""; unlike registration
        /// numbers, they are not trimmed or upper-cased.
        /// </summary>
        public DOPRAVCA(string CisloDopravcu,string NazovDopravcu ,string ZnackaVozidla)
        {
            REGCISLODOPRAVCU = string.IsNullOrEmpty(CisloDopravcu) ? "" : CisloDopravcu;
            NAZOVDOPRAVCU = string.IsNullOrEmpty(NazovDopravcu) ? "" : NazovDopravcu;
            REGZNACKAVOZIDLA = string.IsNullOrEmpty(ZnackaVozidla) ? "" : ZnackaVozidla;
        }
    }

    [XmlRoot(ElementName = "RIADOK")]
    public class RIADOK
    {
        public RIADOK()
        {

        }
        /// <summary>
        /// Short row form for movement reports. Only list, row number, date, country, registration
        /// number and death date are set, so the register fields stay null and are not serialized.
        /// </summary>
        public RIADOK(string lIST, 
                      int cISLORIADKU, 
                      string dATUM, 
                      string rEGCISLO, 
                      string Stat,
                        string DatumUhynu)
        {

            // SplitAnimalForReport takes Stat by reference, so it runs before STAT is assigned;
            // any country it sets is the one stored.
            var tempREGCislo = Helpers.Utils.SplitAnimalForReport(rEGCISLO, ref Stat);
            // The attribute counts from zero: row 1 becomes "r0" and row 5 becomes "r4".
            Cislo = "r" + (cISLORIADKU - 1);

            LIST = string.IsNullOrEmpty(lIST) ? "" : lIST;
            CISLORIADKU = string.IsNullOrEmpty(cISLORIADKU.ToString()) ? "" : cISLORIADKU.ToString();
            DATUM = string.IsNullOrEmpty(dATUM) ? "" : dATUM;
            STAT = string.IsNullOrEmpty(Stat) ? "" : Stat;
            REGCISLO = string.IsNullOrEmpty(tempREGCislo) ? "" : tempREGCislo;
            DATUMUHYNU = string.IsNullOrEmpty(DatumUhynu) ? "" : DatumUhynu;
        }
        /// <summary>
        /// Full row form for register reports. The animal, mother and father codes are each split
        /// into number and country the same way as in the short form.
        /// </summary>
        public RIADOK(string lIST, int cISLORIADKU, string dATUM, string UDALOST ,string Stat,
            string rEGCISLO,  string StatMatka, string Matka, string StatOtec,
            string Otec, string plemeno1, string plemeno2, string plemeno3,
            string plemeno4, string krv, string DRUHPRODUKCIE, bool bSkipMissing, string exportFarm)
        {
            Cislo = "r" + (cISLORIADKU - 1);
            var tempREGCislo = Helpers.Utils.SplitAnimalForReport(rEGCISLO, ref Stat);
            var tempMatka = Helpers.Utils.SplitAnimalForReport(Matka , ref StatMatka);
            // For event 80 the mother number is replaced by the export farm, while the mother
            // country from the split is kept.
            if (UDALOST=="80")
                tempMatka = exportFarm;
            var tempOtec = Helpers.Utils.SplitAnimalForReport(Otec, ref StatOtec);
            var statMain = Helpers.Utils.SplitStatForReport(Stat);

            LIST = string.IsNullOrEmpty(lIST) ? "" : lIST;
            CISLORIADKU = string.IsNullOrEmpty(cISLORIADKU.ToString()) ? "" : cISLORIADKU.ToString();
            DATUM = string.IsNullOrEmpty(dATUM) ? "" : dATUM;
            this.UDALOST = UDALOST;
            // With bSkipMissing false, every field is set (empty values as ""), so each element is
            // written. With bSkipMissing true, an empty value leaves the property null and
            // XmlSerializer drops the element. An empty krv thus gives an empty KRV element, or
            // none when skipping.
            if (!bSkipMissing || !string.IsNullOrEmpty(Stat))
                STAT = string.IsNullOrEmpty(Stat) ? "" : Stat;
            if (!bSkipMissing || !string.IsNullOrEmpty(tempREGCislo))
                REGCISLO = string.IsNullOrEmpty(tempREGCislo) ? "" : tempREGCislo;
            if (!bSkipMissing || !string.IsNullOrEmpty(StatMatka))
                STATMATKA = string.IsNullOrEmpty(StatMatka) ? "" : StatMatka;
            if (!bSkipMissing || !string.IsNullOrEmpty(tempMatka))
                REGCISLOMATKA = string.IsNullOrEmpty(tempMatka) ? "" : tempMatka;
            if (!bSkipMissing || !string.IsNullOrEmpty(StatOtec))
                STATOTEC = string.IsNullOrEmpty(StatOtec) ? "" : StatOtec;
            if (!bSkipMissing || !string.IsNullOrEmpty(tempOtec))
                REGCISLOOTEC = string.IsNullOrEmpty(tempOtec) ? "" : tempOtec;
            // Breeds go through SplitSheepRace instead of the empty-string guard used by the other
            // fields.
            if (!bSkipMissing || !string.IsNullOrEmpty(plemeno1))
                PLEMENO1 = Helpers.Utils.SplitSheepRace(plemeno1);
            if (!bSkipMissing || !string.IsNullOrEmpty(plemeno2))
                PLEMENO2 = Helpers.Utils.SplitSheepRace(plemeno2);
            if (!bSkipMissing || !string.IsNullOrEmpty(plemeno3))
                PLEMENO3 = Helpers.Utils.SplitSheepRace(plemeno3);
            if (!bSkipMissing || !string.IsNullOrEmpty(plemeno4))
                PLEMENO4 = Helpers.Utils.SplitSheepRace(plemeno4);
            if (!bSkipMissing || !string.IsNullOrEmpty(krv))
                KRV = string.IsNullOrEmpty(krv) ? "" : krv;
            if (!bSkipMissing || !string.IsNullOrEmpty(DRUHPRODUKCIE))
                this.DRUHPRODUKCIE = DRUHPRODUKCIE;


        }

        [XmlElement(ElementName = "LIST")]
        public string LIST { get; set; }

        [XmlElement(ElementName = "CISLO_RIADKU")]
        public string CISLORIADKU { get; set; }

        [XmlElement(ElementName = "STAT")]
        public string STAT { get; set; }

        [XmlElement(ElementName = "REG_CISLO")]
        public string REGCISLO { get; set; }

        [XmlElement(ElementName = "UDALOST")]
        public string UDALOST { get; set; }

        [XmlElement(ElementName = "DATUM")]
        public string DATUM { get; set; }

        [XmlElement(ElementName = "STAT_MATKA")]
        public string STATMATKA { get; set; }

        [XmlElement(ElementName = "REG_CISLO_MATKA")]
        public string REGCISLOMATKA { get; set; }

        [XmlElement(ElementName = "STAT_OTEC")]
        public string STATOTEC { get; set; }

        [XmlElement(ElementName = "REG_CISLO_OTEC")]
        public string REGCISLOOTEC { get; set; }

        [XmlElement(ElementName = "PLEMENO_1")]
        public string PLEMENO1 { get; set; }

        [XmlElement(ElementName = "PLEMENO_2")]
        public string PLEMENO2 { get; set; }

        [XmlElement(ElementName = "PLEMENO_3")]
        public string PLEMENO3 { get; set; }

        [XmlElement(ElementName = "PLEMENO_4")]
        public string PLEMENO4 { get; set; }

        [XmlElement(ElementName = "KRV")]
        public string KRV { get; set; }

        [XmlElement(ElementName = "DRUH_PRODUKCIE")]
        public string DRUHPRODUKCIE { get; set; }

        /// <summary>
        /// Written as an attribute of the RIADOK element, not as a child element.
        /// </summary>
        [XmlAttribute(AttributeName = "cislo")]
        public string Cislo { get; set; }

        [XmlElement(ElementName = "DATUM_UHYNU")]
        public string DATUMUHYNU { get; set; }
    }

    [XmlRoot(ElementName = "RIADKY")]
    public class RIADKY
    {
        /// <summary>
        /// XmlElement on the list writes each row as a repeated RIADOK element directly inside
        /// RIADKY, with no extra wrapper element.
        /// </summary>
        [XmlElement(ElementName = "RIADOK")]
        public List<RIADOK> RIADOK { get; set; }
    }
}
