/*
 * Holds the four parsed config tables in a single shared instance created by Start. Start takes a
 * LoadStaticData whose init has already loaded the CSV text, and parses each table into a
 * dictionary keyed by row id.
 */
using System.Collections.Generic;

public class StaticData
{
    private LoadStaticData readCsv;
    public static StaticData Ins;
    
    //定义存放读取数据所需的字典
    
    public Dictionary<int, WeaponlistDataAuto> WeaponlistDate;
    public Dictionary<int, SonglistDataAuto> SonglistData;
    public Dictionary<int, MusicshootlevelDataAuto> MusicshootlevelData;
    public Dictionary<int, PasstoexpgoldDataAuto> PasstoexpgoldData;


    /// <summary>
    /// 初始化静态数据
    /// </summary>
    public static void Start(LoadStaticData read)
    {
        // Only the first call builds the instance; later calls, and any reader they pass, have no
        // effect.
        if (Ins == null)
        {
            Ins = new StaticData();
            Ins.readCsv = read;
            Ins.init();
        }
    }


    /// <summary>
    /// Each table's text must already be in the reader; a missing name makes the lookup in getData
    /// throw KeyNotFoundException.
    /// </summary>
    public void init()
    {
        //回调指定对象脚本
        
        SonglistData = new Dictionary<int, SonglistDataAuto>();
        readCsv.getData<SonglistDataAuto>(SonglistData, "Songlist");
        WeaponlistDate = new Dictionary<int, WeaponlistDataAuto>();
        readCsv.getData<WeaponlistDataAuto>(WeaponlistDate, "Weaponlist");
        MusicshootlevelData = new Dictionary<int, MusicshootlevelDataAuto>();
        readCsv.getData<MusicshootlevelDataAuto>(MusicshootlevelData, "Musicshootlevel");
        PasstoexpgoldData = new Dictionary<int, PasstoexpgoldDataAuto>();
        readCsv.getData<PasstoexpgoldDataAuto>(PasstoexpgoldData, "Passtoexpgold");
    }
}
