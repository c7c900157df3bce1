/*
 * Mirrors FarmKoAnimals with the typing reversed: animals holds typed FarmKyAnimalsAnimal rows
 * while horses stays a list of object. Each animal row types its identity, birth, owner, farm and
 * mother fields as strings. It also carries a list of FarmKyAnimalsBloodRace entries, each pairing
 * a race name with a blood value and an order number.
 */
using System;
using System.Collections.Generic;

namespace winreg.Helpers.ApiModel
{
    internal class FarmKyAnimals
    {
        public object count { get; set; }
        public bool hasNext { get; set; }
        public List<FarmKyAnimalsAnimal> animals { get; set; }
        public List<object> horses { get; set; }
    }
    public class FarmKyAnimalsAnimal
    {
        public int id { get; set; }
        public string animalCode { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so an absent birth date appears as DateTime.MinValue.
        /// </summary>
        public DateTime bornDate { get; set; }
        public object species { get; set; }
        public object color { get; set; }
        public string villageName { get; set; }
        public string bornFarmCode { get; set; }
        public string bornFarmName { get; set; }
        public string ownerFiscalNumber { get; set; }
        public string ownerName { get; set; }
        public string ownerPhone { get; set; }
        public string bornVillageName { get; set; }
        public string motherCode { get; set; }
        public string motherSpecies { get; set; }
        public object motherColor { get; set; }
        public object fatherCode { get; set; }
        public object fatherSpecies { get; set; }
        public object fatherColor { get; set; }
        public object deadDate { get; set; }
        public object passDeadDate { get; set; }
        public object passDate { get; set; }
        public object earDate { get; set; }
        public string et { get; set; }
        public string farmCode { get; set; }
        public string farmName { get; set; }
        public object herdBook { get; set; }
        /// <summary>
        /// imported and et are strings here, not booleans, so their values are kept as text.
        /// </summary>
        public string imported { get; set; }
        public string sex { get; set; }
        public int abortCount { get; set; }
        public int speciesCode { get; set; }
        public string speciesShortName { get; set; }
        public string speciesFullName { get; set; }
        public List<FarmKyAnimalsBloodRace> bloodRaces { get; set; }
        public List<object> cowAttributes { get; set; }
    }
    public class FarmKyAnimalsBloodRace
    {
        public int id { get; set; }
        /// <summary>
        /// blood is stored as a double and raceOrder as an int; nothing in this file sorts
        /// bloodRaces by raceOrder.
        /// </summary>
        public double blood { get; set; }
        public int raceOrder { get; set; }
        public string race { get; set; }
    }
}
