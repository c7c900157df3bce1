/*
 * Holds three strings (race order, race and blood), all set through the constructor and
 * replaceable afterwards through public setters.
 */
namespace winreg.Pages;

public class AnimalBloodRaces
{
    public AnimalBloodRaces(string raceOrder, string race, string blood)
    {
        this.raceOrder = raceOrder;
        this.race = race;
        this.blood = blood;
    }

    public string raceOrder { get; set; }
    public string race { get; set; }
    public string blood { get; set; }
}
