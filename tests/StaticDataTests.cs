/*
 * Loads the shipped static tables while the current culture is German, then checks that rows are
 * looked up by id and that their numeric columns parse to the expected values.
 */
using System.Globalization;
using Xunit;

public class StaticDataTests
{
    [Fact]
    public void ShippedTablesLoadByIdWithNumbersParsed()
    {
        var culture = CultureInfo.CurrentCulture;
        // de-DE uses a decimal comma, so values such as 1.2 or 250.5 would misparse if loading
        // followed the current culture; the culture is put back right after Start, before the
        // assertions.
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        var reader = new LoadStaticData();
        reader.init();
        StaticData.Ins = null;
        StaticData.Start(reader);
        CultureInfo.CurrentCulture = culture;
        var data = StaticData.Ins;
        // A count of 3 with row 3 still readable shows the rows are keyed by id, not by list
        // index.
        Assert.Equal(3, data.WeaponlistDate.Count);
        Assert.Equal("yaling", data.WeaponlistDate[2].weapon);
        Assert.Equal(500, data.WeaponlistDate[2].gold);
        Assert.Equal(1.2f, data.WeaponlistDate[2].goldatt);
        Assert.Equal("fire3", data.WeaponlistDate[3].Gunfiremusic);
        Assert.Equal("song2", data.SonglistData[2].songname);
        Assert.Equal("3;1;2", data.SonglistData[2].block1);
        Assert.Equal(2.5f, data.SonglistData[2].speed3);
        Assert.Equal(250.5f, data.MusicshootlevelData[2].exp);
        Assert.Equal(3, data.MusicshootlevelData.Count);
        Assert.Equal(37.5f, data.PasstoexpgoldData[2].hardstarexp);
        Assert.Equal(180, data.PasstoexpgoldData[2].hardstargold);
    }
}
