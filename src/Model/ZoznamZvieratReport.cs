/*
 * Bundles an observable collection of animals with six filter values held as strings; the class
 * only carries data and has no logic.
 */
using System.Collections.ObjectModel;

namespace winreg.Model
{
    public class ZoznamZvieratReport
    {
        public ObservableCollection<Animal> animalData { get; set; }
        public string flterUsneCislo { get; set; }
        public string flterCalculatedDate { get; set; }
        public string flterPohlavie { get; set; }
        public string flterDojciaca { get; set; }
        public string flterVekOd { get; set; }
        public string flterVekDo { get; set; }
    }
}
