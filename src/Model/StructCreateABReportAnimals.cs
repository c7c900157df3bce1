/*
 * Pairs a report id with one animal code, copied by value.
 */
namespace winreg.Model
{
    public struct StructCreateABReportAnimals
    {
        public int reportId;
        public string animalCode;
    }
}
