/*
 * Row type for the Songlist table. It holds a song's name, time, score and lock fields plus three
 * groups of block, time, posX and keep columns, each with a speed. The indexer is set once per
 * cell by getData, which matches cells to header names by position.
 */
using System.Globalization;

public class SonglistDataAuto: IReader
{
    public int id;
    public string songname;
    public int songtime;
    public int maxscore;
    public int Lockstate;
    public int locklevel;
    /// <summary>
    /// The block, time, posX and keep columns are stored as the raw cell text; no parsing happens
    /// here.
    /// </summary>
    public string block1;
    public string time1;
    public string posX1;
    public string keep1;
    public string block2;
    public string time2;
    public string posX2;
    public string keep2;
    public string block3;
    public string time3;
    public string posX3;
    public string keep3;
    public float speed1;
    public float speed2;
    public float speed3;

    public string this[string index]
    {
        set
        {
            // Names not listed here, including a header with different capitalization, are ignored
            // and leave the field at its default.
            switch (index)
            {
                // getData parses the first column separately to key the dictionary, so id and that
                // key come from the same cell.
                case "id": this.id = int.Parse(value); break;
                case "songname": this.songname = value; break;
                case "songtime": this.songtime = int.Parse(value); break;
                case "maxscore": this.maxscore = int.Parse(value); break;
                case "Lockstate": this.Lockstate = int.Parse(value); break;
                case "locklevel": this.locklevel = int.Parse(value); break;
                case "block1": this.block1 = value; break;
                case "time1": this.time1 = value; break;
                case "posX1": this.posX1 = value; break;
                case "keep1": this.keep1 = value; break;
                case "block2": this.block2 = value; break;
                case "time2": this.time2 = value; break;
                case "posX2": this.posX2 = value; break;
                case "keep2": this.keep2 = value; break;
                case "block3": this.block3 = value; break;
                case "time3": this.time3 = value; break;
                case "posX3": this.posX3 = value; break;
                case "keep3": this.keep3 = value; break;
                // The invariant culture makes "1.5" parse as 1.5 whatever the device locale is.
                case "speed1": this.speed1 = float.Parse(value, CultureInfo.InvariantCulture); break;
                case "speed2": this.speed2 = float.Parse(value, CultureInfo.InvariantCulture); break;
                case "speed3": this.speed3 = float.Parse(value, CultureInfo.InvariantCulture); break;
              }
        }
    }
}
