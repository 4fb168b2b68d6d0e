/*
 * Loads four CSV tables from StreamingAssets/Csv as raw text into a dictionary keyed by name, then
 * turns a named table into typed rows. init must run before getData. getData splits the text on
 * carriage returns, takes field names from the second line, and fills one row per data line
 * through the IReader indexer, keyed by the first column.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Diagnostics;
public class LoadStaticData
{

    //cvs数据字典
    private Dictionary<string, string> csvDict;

    /// <summary>
    /// 初始化各个表格
    /// </summary>
    public void init()
    {
        csvDict = new Dictionary<string, string>();
        readCSV("Weaponlist", "Weaponlist");
        readCSV("Songlist", "Songlist");
        readCSV("Musicshootlevel", "Musicshootlevel");
        readCSV("Passtoexpgold", "Passtoexpgold");
    }

    /// <summary>
    /// 加载静态数据文件(使用WWW方式)
    /// </summary>
    /// <param name="url">文件相对路径</param>
    /// <returns></returns>
    private string LoadTextData(string url)
    {
        // Spins until the request finishes, so the call blocks the calling thread and then returns
        // the whole text.
        WWW reader = new WWW(url);
        while (true)
        {
            if (reader.isDone)
            {
                break;
            }
        }
        return reader.text;
    }

    /// <summary>
    /// 加载CSV文件内容
    /// </summary>
    /// <param name="url">文件相对路径</param>
    /// <param name="name">C#类名</param>
    private void readCSV(string url, string name)
    {
        // For example, "Songlist" becomes streamingAssetsPath + "/Csv/Songlist.csv"; adding the
        // same name twice throws because Dictionary.Add rejects duplicates.
        url = Application.streamingAssetsPath + "/Csv/" + url + ".csv";
        UnityEngine.Debug.Log(url);
        string csvContent = LoadTextData(url);
        UnityEngine.Debug.Log(csvContent);
        csvDict.Add(name, csvContent);
    }

    /// <summary>
    /// 读取每列的数据
    /// </summary>
    /// <typeparam name="T">各个静态类的C#类名，与IReader相关</typeparam>
    /// <param name="dict">静态数据字典</param>
    /// <param name="csvName">字典名称，与各个类所继承的泛型接口一致</param>
    public void getData<T>(Dictionary<int, T> dict, string csvName) where T : IReader, new()
    {
        //读取指定脚本的数据
        string[] contents = csvDict[csvName].Replace("\n", "").Split('\r');

        //读取表格的第二行数据，存放表里每项的名称
        string[] Model = contents[1].Split(',');

        //计数掐表
        Stopwatch stop = new Stopwatch();
        // Text "h0\r\nh1\r\nr1\r\nr2\r\nr3\r\n" becomes six pieces, the last one empty, so x runs
        // from 2 to 4; the final piece is always skipped.
        stop.Start();

        //此for循环能读多少行根据具体表格决定,从第3行开始到倒数第2行
        for (int x = 2; x < contents.Length - 1; x++)
        {
            //分行读取表里的每项值
            string[] obj = contents[x].Split(',');
            //创建一个指定脚本的类
            T row = new T();
            // Cells are matched to header names by position, and only the text before the first
            // '|' of a header names the field.
            for (var i = 0; i < Model.Length; i++)
            {
                //因为第一位数据是string类型与其他数据一起读取然后需要转换，用'|为分割判断到底是int还是float类型
                string name = Model[i].Split('|')[0];
                //动态赋值
                row[name] = obj[i];
            }
            //添加数据到字典
            dict.Add(int.Parse(obj[0]), row);

        }
        stop.Stop();
        // The timing covers only the row loop.
        UnityEngine.Debug.Log(string.Format("Function CostTime：{0} ms", stop.ElapsedMilliseconds));
    }

}
