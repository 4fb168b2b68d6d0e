/*
 * Row type for the Musicshootlevel table; the indexer parses exp with the invariant culture, so a
 * dot is always the decimal separator.
 */
using System.Globalization;

public class MusicshootlevelDataAuto: IReader
{
    public int id;
    public float exp;

    public string this[string index]
    {
        set
        {
            switch (index)
            {
                case "id": this.id = int.Parse(value); break;
                case "exp": this.exp = float.Parse(value, CultureInfo.InvariantCulture); break;
              }
        }
    }
}
