/*
 * Holds a farm's numeric id, code and name. The only constructor requires all three, and each
 * stays settable afterwards.
 */
namespace winreg.Helpers.PlisApiModel
{
    public class PlisNewFarms
    {
        public PlisNewFarms(int farmId, string farmCode, string farmName)
        {
            this.farmId = farmId;
            this.farmCode = farmCode;
            this.farmName = farmName;
        }

        public int farmId { get; set; }

        public string farmCode { get; set; }

        public string farmName { get; set; }

    }
}
