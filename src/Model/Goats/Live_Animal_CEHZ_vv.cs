/*
 * Defines the XML shape of an animal report for XmlSerializer. A HLAVICKA header either names
 * source, destination and trader with a nested DOPRAVCA carrier block, or names a single farm. A
 * RIADKY container holds repeated RIADOK rows, one per animal event. The constructors normalise
 * values as they build objects: registration numbers are trimmed and upper-cased, missing strings
 * become "", and animal numbers pass through Utils helpers before they are stored.
 */
using System.Xml.Serialization;
using winreg.Helpers;

namespace winreg.Model.Goats;

[XmlRoot(ElementName = "HLAVICKA")]
public class HLAVICKA
{
    /// <summary>
    /// XmlSerializer needs this parameterless constructor to deserialize; every property then stays
    /// null until the XML sets it.
    /// </summary>
    public HLAVICKA()
    {
        
    }

    /// <summary>
    /// Builds a movement header. The source, destination and trader numbers are trimmed and
    /// upper-cased, so " ab12 " becomes "AB12". Names and RUSENIE are kept verbatim, and any null
    /// or empty input becomes "". REGCISLO, NAZOV and ICO stay null, so no elements are written for
    /// them.
    /// </summary>
    public HLAVICKA(string zDROJREGCISLO, string zDROJNAZOV, string cIELREGCISLO, string cIELNAZOV, string oBCHREGCISLO, string oBCHNAZOV, string rUSENIE,
        string CisloDopravcu, string NazovDopravcu, string ZnackaVozidla)
    {
        this.ZDROJREGCISLO = string.IsNullOrEmpty(zDROJREGCISLO) ? "" : zDROJREGCISLO.Trim().ToUpper();
        this.ZDROJNAZOV = string.IsNullOrEmpty(zDROJNAZOV) ? "" : zDROJNAZOV;
        this.CIELREGCISLO = string.IsNullOrEmpty(cIELREGCISLO) ? "" : cIELREGCISLO.Trim().ToUpper();
        this.CIELNAZOV = string.IsNullOrEmpty(cIELNAZOV) ? "" : cIELNAZOV;
        this.OBCHREGCISLO = string.IsNullOrEmpty(oBCHREGCISLO) ? "" : oBCHREGCISLO.Trim().ToUpper();
        this.OBCHNAZOV = string.IsNullOrEmpty(oBCHNAZOV) ? "" : oBCHNAZOV;
        this.RUSENIE = string.IsNullOrEmpty(rUSENIE) ? "" : rUSENIE;
        // This constructor always creates DOPRAVCA, even when all three carrier values are empty,
        // so the header carries a DOPRAVCA element with empty children.
        this.DOPRAVCA = new DOPRAVCA(CisloDopravcu, NazovDopravcu, ZnackaVozidla);
        // CIEL_ICO is set to empty.
        CIELICO = "";
    }

    /// <summary>
    /// Builds a farm header; rUSENIE is not stored. REGCISLO must not be null, because Trim is
    /// called on it directly. Nazovfarmy is stored as given. The movement fields and DOPRAVCA stay
    /// null and are left out of the XML.
    /// </summary>
    public HLAVICKA(string REGCISLO, string Nazovfarmy, string rUSENIE)
    {
        ICO = "";
        NAZOV = Nazovfarmy;
        this.REGCISLO = REGCISLO.Trim().ToUpper();
    }

    /// <summary>
    /// XmlSerializer writes elements in declaration order, so moving a property changes the element
    /// order in the output.
    /// </summary>
    [XmlElement(ElementName = "ZDROJ_REG_CISLO")]
    public string ZDROJREGCISLO
    {
        get;
        set;
    }

    [XmlElement(ElementName = "ZDROJ_NAZOV")]
    public string ZDROJNAZOV
    {
        get;
        set;
    }

    [XmlElement(ElementName = "CIEL_REG_CISLO")]
    public string CIELREGCISLO
    {
        get;
        set;
    }

    [XmlElement(ElementName = "CIEL_NAZOV")]
    public string CIELNAZOV
    {
        get;
        set;
    }

    [XmlElement(ElementName = "CIEL_ICO")]
    public string CIELICO
    {
        get;
        set;
    }

    [XmlElement(ElementName = "OBCH_REG_CISLO")]
    public string OBCHREGCISLO
    {
        get;
        set;
    }

    [XmlElement(ElementName = "OBCH_NAZOV")]
    public string OBCHNAZOV
    {
        get;
        set;
    }

    [XmlElement(ElementName = "RUSENIE")]
    public string RUSENIE
    {
        get;
        set;
    }

    [XmlElement(ElementName = "DOPRAVCA")]
    public DOPRAVCA DOPRAVCA
    {
        get;
        set;
    }

    [XmlElement(ElementName = "REG_CISLO")]
    public string REGCISLO
    {
        get;
        set;
    }

    [XmlElement(ElementName = "NAZOV")]
    public string NAZOV
    {
        get;
        set;
    }

    [XmlElement(ElementName = "ICO")]
    public string ICO
    {
        get;
        set;
    }
}

[XmlRoot(ElementName = "DOPRAVCA")]
public class DOPRAVCA
{
    public DOPRAVCA()
    {
        
    }

    /// <summary>
    /// Stores carrier number, name and vehicle plate verbatim, turning null or empty into "", so
    /// each child element is written even when empty.
    /// </summary>
    public DOPRAVCA(string CisloDopravcu, string NazovDopravcu, string ZnackaVozidla)
    {
        REGCISLODOPRAVCU = string.IsNullOrEmpty(CisloDopravcu) ? "" : CisloDopravcu;
        NAZOVDOPRAVCU = string.IsNullOrEmpty(NazovDopravcu) ? "" : NazovDopravcu;
        REGZNACKAVOZIDLA = string.IsNullOrEmpty(ZnackaVozidla) ? "" : ZnackaVozidla;
    }

    [XmlElement(ElementName = "REG_CISLO_DOPRAVCU")]
    public string REGCISLODOPRAVCU
    {
        get;
        set;
    }

    [XmlElement(ElementName = "NAZOV_DOPRAVCU")]
    public string NAZOVDOPRAVCU
    {
        get;
        set;
    }

    [XmlElement(ElementName = "REG_ZNACKA_VOZIDLA")]
    public string REGZNACKAVOZIDLA
    {
        get;
        set;
    }
}

[XmlRoot(ElementName = "RIADOK")]
public class RIADOK
{
    public RIADOK()
    {
        
    }

    /// <summary>
    /// Builds a short row. SplitAnimalForReport takes Stat by ref, so it runs first: STAT receives
    /// whatever it left in Stat, and REGCISLO receives the returned part.
    /// </summary>
    public RIADOK(string lIST, int cISLORIADKU, string dATUM, string rEGCISLO, string Stat, string DatumUhynu)
    {
        var regcislo = Utils.SplitAnimalForReport(rEGCISLO, ref Stat);
        // The cislo attribute is one less than the row number, so row 1 gives "r0" and row 12
        // gives "r11".
        Cislo = "r" + (cISLORIADKU-1).ToString();
        LIST = string.IsNullOrEmpty(lIST) ? "" : lIST;
        CISLORIADKU = string.IsNullOrEmpty(cISLORIADKU.ToString()) ? "" : cISLORIADKU.ToString();
        DATUM = string.IsNullOrEmpty(dATUM) ? "" : dATUM;
        STAT = string.IsNullOrEmpty(Stat) ? "" : Stat;
        REGCISLO = string.IsNullOrEmpty(regcislo) ? "" : regcislo;
        DATUMUHYNU = string.IsNullOrEmpty(DatumUhynu) ? "" : DatumUhynu;
    }

    /// <summary>
    /// Builds a full event row. bSkipMissing decides how empty values appear. When it is false,
    /// each field is assigned even if empty. When it is true, a field whose input is null or empty
    /// stays null, and XmlSerializer omits its element.
    /// </summary>
    public RIADOK(string lIST, int cISLORIADKU, string dATUM, string UDALOST,
        string Stat, string rEGCISLO, string StatMatka, string Matka,
        string StatOtec, string Otec, 
        string plemeno1, string plemeno2, string plemeno3, string plemeno4, 
        string krv,
        string DRUHPRODUKCIE,
        bool bSkipMissing,
        string exportFarm)
    {
        Cislo = "r" + (cISLORIADKU-1).ToString();
        // The animal, mother and father numbers are each split with their own state passed by ref,
        // so Stat, StatMatka and StatOtec may change here before the assignments below read them.
        var regcislo = Utils.SplitAnimalForReport(rEGCISLO, ref Stat);
        var matka = Utils.SplitAnimalForReport(Matka, ref StatMatka);
        // For event code "80", the mother number slot carries exportFarm instead of the split
        // mother number; STATMATKA still comes from the mother split.
        if (UDALOST == "80")
            matka = exportFarm;
        var otec = Utils.SplitAnimalForReport(Otec, ref StatOtec);

        var statSplitted = Utils.SplitStatForReport(Stat);

        LIST = string.IsNullOrEmpty(lIST) ? "" : lIST;
        CISLORIADKU = string.IsNullOrEmpty(cISLORIADKU.ToString()) ? "" : cISLORIADKU.ToString();
        DATUM = string.IsNullOrEmpty(dATUM) ? "" : dATUM;
        this.UDALOST = UDALOST;
        if (!bSkipMissing || !string.IsNullOrEmpty(Stat)) STAT = string.IsNullOrEmpty(Stat) ? "" : Stat;
        if (!bSkipMissing || !string.IsNullOrEmpty(regcislo)) REGCISLO = string.IsNullOrEmpty(regcislo) ? "" : regcislo;
        if (!bSkipMissing || !string.IsNullOrEmpty(StatMatka)) STATMATKA = string.IsNullOrEmpty(StatMatka) ? "" : StatMatka;
        if (!bSkipMissing || !string.IsNullOrEmpty(matka)) REGCISLOMATKA = string.IsNullOrEmpty(matka) ? "" : matka;
        if (!bSkipMissing || !string.IsNullOrEmpty(StatOtec)) STATOTEC = string.IsNullOrEmpty(StatOtec) ? "" : StatOtec;
        if (!bSkipMissing || !string.IsNullOrEmpty(otec)) REGCISLOOTEC = string.IsNullOrEmpty(otec) ? "" : otec;
        // Breeds are stored as SplitSheepRace returns them; the bSkipMissing test looks at the raw
        // input, not the result.
        if (!bSkipMissing || !string.IsNullOrEmpty(plemeno1)) PLEMENO1 = Utils.SplitSheepRace(plemeno1);
        if (!bSkipMissing || !string.IsNullOrEmpty(plemeno2)) PLEMENO2 = Utils.SplitSheepRace(plemeno2);
        if (!bSkipMissing || !string.IsNullOrEmpty(plemeno3)) PLEMENO3 = Utils.SplitSheepRace(plemeno3);
        if (!bSkipMissing || !string.IsNullOrEmpty(plemeno4)) PLEMENO4 = Utils.SplitSheepRace(plemeno4);
        if (!bSkipMissing || !string.IsNullOrEmpty(krv)) KRV = string.IsNullOrEmpty(krv) ? "" : krv;

        if (!bSkipMissing || !string.IsNullOrEmpty(DRUHPRODUKCIE)) this.DRUHPRODUKCIE = DRUHPRODUKCIE;
    }

    [XmlElement(ElementName = "LIST")]
    public string LIST
    {
        get;
        set;
    }

    [XmlElement(ElementName = "CISLO_RIADKU")]
    public string CISLORIADKU
    {
        get;
        set;
    }

    [XmlElement(ElementName = "STAT")]
    public string STAT
    {
        get;
        set;
    }

    [XmlElement(ElementName = "REG_CISLO")]
    public string REGCISLO
    {
        get;
        set;
    }

    [XmlElement(ElementName = "UDALOST")]
    public string UDALOST
    {
        get;
        set;
    }

    [XmlElement(ElementName = "DATUM")]
    public string DATUM
    {
        get;
        set;
    }

    [XmlElement(ElementName = "STAT_MATKA")]
    public string STATMATKA
    {
        get;
        set;
    }

    [XmlElement(ElementName = "REG_CISLO_MATKA")]
    public string REGCISLOMATKA
    {
        get;
        set;
    }

    [XmlElement(ElementName = "STAT_OTEC")]
    public string STATOTEC
    {
        get;
        set;
    }

    [XmlElement(ElementName = "REG_CISLO_OTEC")]
    public string REGCISLOOTEC
    {
        get;
        set;
    }

    [XmlElement(ElementName = "PLEMENO_1")]
    public string PLEMENO1
    {
        get;
        set;
    }

    [XmlElement(ElementName = "PLEMENO_2")]
    public string PLEMENO2
    {
        get;
        set;
    }

    [XmlElement(ElementName = "PLEMENO_3")]
    public string PLEMENO3
    {
        get;
        set;
    }

    [XmlElement(ElementName = "PLEMENO_4")]
    public string PLEMENO4
    {
        get;
        set;
    }

    [XmlElement(ElementName = "KRV")]
    public string KRV
    {
        get;
        set;
    }

    [XmlElement(ElementName = "DRUH_PRODUKCIE")]
    public string DRUHPRODUKCIE
    {
        get;
        set;
    }

    /// <summary>
    /// Serialised as the cislo attribute of RIADOK rather than as a child element.
    /// </summary>
    [XmlAttribute(AttributeName = "cislo")]
    public string Cislo { get; set; }

    [XmlElement(ElementName = "DATUM_UHYNU")]
    public string DATUMUHYNU
    {
        get;
        set;
    }
}

[XmlRoot(ElementName = "RIADKY")]
public class RIADKY
{
    /// <summary>
    /// Each item is written as a repeated RIADOK element directly inside RIADKY, with no extra
    /// wrapper.
    /// </summary>
    [XmlElement(ElementName = "RIADOK")]
    public List<RIADOK> RIADOK
    {
        get;
        set;
    }

    public RIADKY()
    {
        
    }
}
