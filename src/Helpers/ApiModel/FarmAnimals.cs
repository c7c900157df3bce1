/*
 * Describes the animals on a farm. FarmAnimals holds a count, a hasNext flag, a list of
 * FarmAnimalsAnimal records and an untyped list of horses. Each animal carries its code, birth
 * date, sex, parents, owner, farm and species values, and abort counts with their dates. It also
 * holds nested lists of blood race shares and cow attribute changes. Most members are object, so
 * their runtime type depends on what was assigned. The classes hold no logic.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;

namespace winreg.Helpers.ApiModel
{
    class FarmAnimals
    {
        public object count { get; set; }
        public bool hasNext { get; set; }
        public List<FarmAnimalsAnimal> animals { get; set; }
        public List<object> horses { get; set; }
    }


    public  class FarmAnimalsAnimal
    {
        public int id { get; set; }
        public string animalCode { get; set; }
        /// <summary>
        /// bornDate is nullable, so an animal may have no birth date, while the other DateTime
        /// values in these classes always carry one.
        /// </summary>
        public DateTime? bornDate { get; set; }
        public object species { get; set; }
        public object color { get; set; }
        public object villageName { get; set; }
        public object bornFarmCode { get; set; }
        public object bornFarmName { get; set; }
        public object ownerFiscalNumber { get; set; }
        public object ownerName { get; set; }
        public object ownerPhone { get; set; }
        public object bornVillageName { get; set; }
        public object motherCode { get; set; }
        public object motherSpecies { get; set; }
        public object motherColor { get; set; }
        public object fatherCode { get; set; }
        public object fatherSpecies { get; set; }
        public object fatherColor { get; set; }
        public object deadDate { get; set; }
        public object passDeadDate { get; set; }
        public object passDate { get; set; }
        public object earDate { get; set; }
        public object et { get; set; }
        public object donorCode { get; set; }
        public object farmCode { get; set; }
        public object farmName { get; set; }
        public object herdBook { get; set; }
        public object imported { get; set; }
        public string sex { get; set; }
        /// <summary>
        /// abortCount and abortZCount sit beside their date lists; nothing here checks that a count
        /// equals the length of its list.
        /// </summary>
        public int abortCount { get; set; }
        public List<DateTime> abortDates { get; set; }
        public int abortZCount { get; set; }
        public List<DateTime> abortZDates { get; set; }
        public int speciesCode { get; set; }
        public string speciesShortName { get; set; }
        public object speciesFullName { get; set; }
        public List<FarmAnimalsBloodRace> bloodRaces { get; set; }
        public List<FarmAnimalsCowAttribute> cowAttributes { get; set; }
        public string productionKindCode { get; set; }

    }

    public class FarmAnimalsBloodRace
    { 
        /// <summary>
        /// Each blood race entry gives a race name, its share as a double and its position in
        /// raceOrder; only id is nullable.
        /// </summary>
        public int? id { get; set; }
        public double blood { get; set; }
        public int raceOrder { get; set; }
        public string race { get; set; }
    }

    public class FarmAnimalsCowAttribute
    {
        public int id { get; set; }
        public bool sucklerCow { get; set; }
        public bool dairyCow { get; set; }
        public DateTime changeDate { get; set; }
    }
}
