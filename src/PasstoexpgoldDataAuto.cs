/*
 * Row type for the Passtoexpgold table, holding experience and gold amounts for three difficulty
 * tiers. The indexer converts each cell by its column name, parsing floats with the invariant
 * culture.
 */
using System.Globalization;

public class PasstoexpgoldDataAuto: IReader
{
    public int id;
    public float easystarexp;
    public float normalstarexp;
    public float hardstarexp;
    public int easystargold;
    public int normalstargold;
    public int hardstargold;

    public string this[string index]
    {
        set
        {
            // Unrecognized names leave the fields at their defaults; a non-numeric value in an int
            // column makes int.Parse throw FormatException.
            switch (index)
            {
                case "id": this.id = int.Parse(value); break;
                case "easystarexp": this.easystarexp = float.Parse(value, CultureInfo.InvariantCulture); break;
                case "normalstarexp": this.normalstarexp = float.Parse(value, CultureInfo.InvariantCulture); break;
                case "hardstarexp": this.hardstarexp = float.Parse(value, CultureInfo.InvariantCulture); break;
                case "easystargold": this.easystargold = int.Parse(value); break;
                case "normalstargold": this.normalstargold = int.Parse(value); break;
                case "hardstargold": this.hardstargold = int.Parse(value); break;
              }
        }
    }
}
