/*
 * Row type for the Weaponlist table, holding names, gold, attribute values and descriptive text.
 * The indexer converts each cell by its column name, parsing ints with int.Parse and floats with
 * the invariant culture.
 */
using System.Globalization;

public class WeaponlistDataAuto: IReader
{
    public int id;
    public string weapon;
    public int gun;
    public int gold;
    public float goldatt;
    public float expatt;
    public int lifeatt;
    public string attdescript;
    public string aim;
    public string Gunfiremusic;

    public string this[string index]
    {
        set
        {
            // A header that matches no case leaves its field at the default, and a non-numeric
            // cell in an int or float column throws.
            switch (index)
            {
                case "id": this.id = int.Parse(value); break;
                case "weapon": this.weapon = value; break;
                case "gun": this.gun = int.Parse(value); break;
                case "gold": this.gold = int.Parse(value); break;
                case "goldatt": this.goldatt = float.Parse(value, CultureInfo.InvariantCulture); break;
                case "expatt": this.expatt = float.Parse(value, CultureInfo.InvariantCulture); break;
                case "lifeatt": this.lifeatt = int.Parse(value); break;
                case "attdescript": this.attdescript = value; break;
                case "aim": this.aim = value; break;
                case "Gunfiremusic": this.Gunfiremusic = value; break;
              }
        }
    }
}
