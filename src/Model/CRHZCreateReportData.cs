/*
 * Holds the inputs for creating a report: a farm id, a species, an optional type, the animal ids
 * and an optional list of animal structures. The constructor fills a null or empty farm id or
 * species short name from AppDataDAO.Instance, then derives the numeric SpeciesCode from the
 * resolved short name. The properties are plain setters. Changing SpeciesShortName later does not
 * recompute SpeciesCode, so the two can drift apart.
 */
using System.Collections.Generic;
using winreg.Helpers.DAO;

namespace winreg.Model
{
    public class CRHZCreateReportData
    {
        private string farmId;
        private int speciesCode;
        private string speciesShortName;
        private int? crhzType;
        private List<string> animalIds;
        private List<StructCreateABReportAnimals> createABReportAnimals;

        /// <summary>
        /// Chains to the full constructor with null for createABReportAnimals, so that list stays
        /// null rather than becoming empty.
        /// </summary>
        public CRHZCreateReportData(string farmId, int? crhzType, string speciesShortName, List<string> animalIds) : this(farmId, crhzType, speciesShortName, animalIds, null) 
        {
        }

        public CRHZCreateReportData(string farmId, int? crhzType, string speciesShortName, List<string> animalIds, List<StructCreateABReportAnimals> createABReportAnimals)
        {
            // A null or "" argument is replaced by the stored farm id, turned into text with
            // ToString. Any other value is kept unchanged, without checks.
            this.farmId = string.IsNullOrEmpty(farmId) ? AppDataDAO.Instance.farmId.ToString() : farmId;
            this.crhzType = crhzType;
            this.speciesShortName = string.IsNullOrEmpty(speciesShortName) ? AppDataDAO.Instance.speciesName : speciesShortName;
            this.speciesCode = 0;
            this.createABReportAnimals = createABReportAnimals;

            // The switch uses the resolved name, so a default name filled in for a null or empty
            // argument is mapped too; an unknown name gives
            // 0.
            switch (this.speciesShortName)
            {
                // The match is exact and case-sensitive. For example, "OV" gives 3, while "ov" or
                // "HD " keeps 0.
                case "HD":
                    this.speciesCode = 1;
                    break;
                case "OS":
                    this.speciesCode = 2;
                    break;
                case "OV":
                    this.speciesCode = 3;
                    break;
                case "KY":
                    this.speciesCode = 4;
                    break;
            }

            // The list reference is stored as given, and null is accepted.
            this.animalIds = animalIds;
        }

        public string FarmId { get => farmId; set => farmId = value; }
        public int? CrhzType { get => crhzType; set => crhzType = value; }
        /// <summary>
        /// SpeciesCode and SpeciesShortName are independent after construction. Setting one never
        /// updates the other.
        /// </summary>
        public int SpeciesCode { get => speciesCode; set => speciesCode = value; }
        public string SpeciesShortName { get => speciesShortName; set => speciesShortName = value; }
        public List<string> AnimalIds { get => animalIds; set => animalIds = value; }
        public List<StructCreateABReportAnimals> CreateABReportAnimals { get => createABReportAnimals; set => createABReportAnimals = value; }
    }
}
