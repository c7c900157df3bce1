/*
 * Holds a page of animal records in which only the horses list is typed. FarmKoAnimals carries
 * count, hasNext, an untyped animals list and a list of FarmKoAnimalsHorse. Each horse record
 * types only a few fields: id, animalCode, bornDate, sex, abortCount, speciesCode and
 * speciesShortName. Nearly every other field is left as object, including the parent, owner,
 * movement and castration fields. Those object fields accept any value, so code that reads them
 * has to test and cast before use.
 */
using System;
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class FarmKoAnimals
    {
        public object count { get; set; }
        public bool hasNext { get; set; }
        /// <summary>
        /// animals is left as a list of object here; a typed form of animal rows appears in
        /// FarmKyAnimals.
        /// </summary>
        public List<object> animals { get; set; }
        public List<FarmKoAnimalsHorse> horses { get; set; }
    }
    public class FarmKoAnimalsHorse
    {
        public int id { get; set; }
        public string animalCode { get; set; }
        /// <summary>
        /// bornDate is a non-nullable DateTime, so an unset value reads as DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime bornDate { get; set; }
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
        public object farmCode { get; set; }
        public object farmName { get; set; }
        public object herdBook { get; set; }
        public object imported { get; set; }
        public string sex { get; set; }
        public int abortCount { get; set; }
        public int speciesCode { get; set; }
        public string speciesShortName { get; set; }
        public object speciesFullName { get; set; }
        public List<object> bloodRaces { get; set; }
        public List<object> cowAttributes { get; set; }
        public object name { get; set; }
        public object lifeNumber { get; set; }
        public object chipNumber { get; set; }
        public object breed { get; set; }
        public object kind { get; set; }
        public object horseSex { get; set; }
        public object castration { get; set; }
        public object castrationDate { get; set; }
        public object motherName { get; set; }
        public object motherFatherName { get; set; }
        public object fatherName { get; set; }
        public object motherLifeNumber { get; set; }
        public object motherChipNumber { get; set; }
        public object fatherLifeNumber { get; set; }
        public object fatherChipNumber { get; set; }
        public object movementFromDate { get; set; }
        public object movementFromFarm { get; set; }
        public object movementToDate { get; set; }
        public object movementToFarm { get; set; }
        /// <summary>
        /// horseOwners is an untyped list whose elements are object and carry no shape of their
        /// own.
        /// </summary>
        public List<object> horseOwners { get; set; }
    }
}
