/*
 * Describes, for Newtonsoft.Json, the result of a farm registration control. A
 * FarmRegControlDetail holds the control header, its species and a list of AnimalRegControl
 * entries. Each entry links one FarmRegControlDefect to one FarmRegControlAnimal, and each animal
 * carries its list of FarmRegControlBloodRace shares. Many animal fields are typed Object and keep
 * whatever JSON token arrives.
 */
using Microsoft.UI.Xaml.Controls;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    /// <summary>
    /// Only id, animalCode, bornDate, sex, abortCount, speciesCode, speciesShortName and the two
    /// lists are typed. The other members are Object, so Newtonsoft stores them as JSON tokens or
    /// null. bornDate is a non-nullable DateTime, so a JSON null there makes deserialization fail.
    /// </summary>
    public class FarmRegControlAnimal
    {
        public int id { get; set; }
        public string animalCode { get; set; }
        public DateTime bornDate { get; set; }
        public Object species { get; set; }
        public Object color { get; set; }
        public Object villageName { get; set; }
        public Object bornFarmCode { get; set; }
        public Object bornFarmName { get; set; }
        public Object ownerFiscalNumber { get; set; }
        public Object ownerName { get; set; }
        public Object ownerPhone { get; set; }
        public Object bornVillageName { get; set; }
        public Object motherCode { get; set; }
        public Object motherSpecies { get; set; }
        public Object motherColor { get; set; }
        public Object fatherCode { get; set; }
        public Object fatherSpecies { get; set; }
        public Object fatherColor { get; set; }
        public Object deadDate { get; set; }
        public Object passDeadDate { get; set; }
        public Object passDate { get; set; }
        public Object earDate { get; set; }
        public Object et { get; set; }
        public Object farmCode { get; set; }
        public Object farmName { get; set; }
        public Object herdBook { get; set; }
        public Object imported { get; set; }
        public string sex { get; set; }
        public int abortCount { get; set; }
        public int speciesCode { get; set; }
        public string speciesShortName { get; set; }
        public Object speciesFullName { get; set; }
        public List<FarmRegControlBloodRace> bloodRaces { get; set; }
        public List<Object> cowAttributes { get; set; }
    }
    /// <summary>
    /// detectionDate must arrive as a real date, while removeDate is Object and may be null or any
    /// token.
    /// </summary>
    public class AnimalRegControl
    {
        public int id { get; set; }
        public DateTime detectionDate { get; set; }
        public Object removeDate { get; set; }
        public FarmRegControlDefect defect { get; set; }
        public FarmRegControlAnimal animal { get; set; }
        public string note { get; set; }
    }
    /// <summary>
    /// One element of FarmRegControlAnimal.bloodRaces; blood is read as a double and raceOrder as
    /// an int.
    /// </summary>
    public class FarmRegControlBloodRace
    {
        public int id { get; set; }
        public double blood { get; set; }
        public int raceOrder { get; set; }
        public string race { get; set; }
    }

    /// <summary>
    /// animalRegControls is typed, while the elements of animalRegControlsEnd and
    /// beforeAnimalRegControls stay raw JSON tokens. controlDate and controlDateStop are
    /// non-nullable DateTime values.
    /// </summary>
    public class FarmRegControlDetail
    {
        public int id { get; set; }
        public string controlNumber { get; set; }
        public string controlName { get; set; }
        public DateTime controlDate { get; set; }
        public DateTime controlDateStop { get; set; }
        public string responsiblePerson { get; set; }
        public string authorizedPerson { get; set; }
        public FarmRegControlSpecies species { get; set; }
        public string subjectName { get; set; }
        public Object removeDate { get; set; }
        public List<AnimalRegControl> animalRegControls { get; set; }
        public List<Object> animalRegControlsEnd { get; set; }
        public List<Object> beforeAnimalRegControls { get; set; }
    }

    /// <summary>
    /// id is Object rather than int, so it accepts a number, a string or null from the JSON.
    /// </summary>
    public class FarmRegControlDefect
    {
        public Object id { get; set; }
        public string code { get; set; }
        public FarmRegControlSpecies species { get; set; }
        public string defectGroupEnum { get; set; }
        public string detectionEnum { get; set; }
        public string defectCharacteristic { get; set; }
        public int defectOrder { get; set; }
        public bool removable { get; set; }
    }

    /// <summary>
    /// Has the same members as Species in the moved-animals model, but it is a separate type, so
    /// values must be copied to move between the two.
    /// </summary>
    public class FarmRegControlSpecies
    {
        public int id { get; set; }
        public Object codeLong { get; set; }
        public int codeInt { get; set; }
        public Object codeStr { get; set; }
        public string shortName { get; set; }
        public string fullName { get; set; }
    }
}
