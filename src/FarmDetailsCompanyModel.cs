/// <summary>
/// Plain data classes with public get/set properties and no behaviour, nesting into one tree.
/// FarmDetailsData is the root: it holds a list of FarmDetailsFarmDetail entries and one
/// FarmDetailsKeeper. The keeper links to a FarmDetailsCompanyModel, which points to a
/// FarmDetailsCountry, a FarmDetailsVillage and a FarmDetailsCompanyType. Nothing here validates or
/// fills values, so every reference property stays null and every number stays zero until a caller
/// sets it. Members typed as object accept any value, including null, so readers must check the
/// runtime type before using one.
/// </summary>
public class FarmDetailsCompanyModel
{
    public int id { get; set; }
    public FarmDetailsCountry farmDetailsCountry { get; set; }
    public string street { get; set; }
    public string streetNumber { get; set; }
    public FarmDetailsVillage farmDetailsVillage { get; set; }
    public object villageOutsideSR { get; set; }
    public string zipCode { get; set; }
    public object bankAccountNumber { get; set; }
    public string companyName { get; set; }
    public object email { get; set; }
    public object fax { get; set; }
    public string fiscalNumber { get; set; }
    public string mobil { get; set; }
    public object startDate { get; set; }
    public object stopDate { get; set; }
    public object tel { get; set; }
    public object vatNumber { get; set; }
    public FarmDetailsCompanyType farmDetailsCompanyType { get; set; }
}

public class FarmDetailsCompanyType
{
    public int id { get; set; }
    public int compTypeCode { get; set; }
    public string fullName { get; set; }
    public string shortName { get; set; }
}

public class FarmDetailsCountry
{
    public int id { get; set; }
    public string countryCode { get; set; }
    public string countryName { get; set; }
    public bool eu { get; set; }
}

public class FarmDetailsData
{
    public int id { get; set; }
    public string farmCode { get; set; }
    public string farmName { get; set; }
    public string farmState { get; set; }
    public string farmStateShort { get; set; }
    public string farmAddress { get; set; }
    public string farmCode5 { get; set; }
    public string farmDistrict { get; set; }
    public string farmRegion { get; set; }
    /// <summary>
    /// Both lat and lng default to 0, so an unset position cannot be told apart from one set to
    /// 0,0.
    /// </summary>
    public double lat { get; set; }
    public double lng { get; set; }
    public int osipCount { get; set; }
    public int ovCount { get; set; }
    public int koCount { get; set; }
    public int horseCount { get; set; }
    public int hydCount { get; set; }
    public int bezCount { get; set; }
    public int objCount { get; set; }
    public string earMarkCode { get; set; }
    public bool hasAnimals { get; set; }
    public int animalCount { get; set; }
    /// <summary>
    /// Null unless assigned, so callers must handle a null list separately from an empty one.
    /// </summary>
    public System.Collections.Generic.List<FarmDetailsFarmDetail> farmDetailsFarmDetail { get; set; }
    public bool availableFarmer { get; set; }
    public FarmDetailsKeeper farmDetailsKeeper { get; set; }
    public int hdcount { get; set; }
}

public class FarmDetailsFarmDetail
{
    public int id { get; set; }
    public string species { get; set; }
    public bool owner { get; set; }
    public bool keeper { get; set; }
    public string name { get; set; }
    public object tel { get; set; }
    public string typeShortName { get; set; }
    public string typeFullName { get; set; }
    public string fullAddress { get; set; }
    /// <summary>
    /// Unlike stopDate, this is a non-nullable DateTime, so an unset value reads as
    /// DateTime.MinValue rather than null.
    /// </summary>
    public System.DateTime startDate { get; set; }
    public object stopDate { get; set; }
    public bool company { get; set; }
}

public class FarmDetailsKeeper
{
    public int id { get; set; }
    public FarmDetailsCompanyModel farmDetailsCompanyModel { get; set; }
    /// <summary>
    /// Held as object next to the typed company model, and either one may be null.
    /// </summary>
    public object person { get; set; }
}

public class FarmDetailsVillage
{
    public int id { get; set; }
    public string villageName { get; set; }
    public string districtName { get; set; }
    public string code { get; set; }
}
