/*
 * Measures time spent offline using a network clock. Off fetches the server time and saves it
 * through GameDataManager. Up fetches the time again and returns the minutes since the saved
 * value.
 */
using System;
using UnityEngine;

public class OffLineTimer 
{
    //离线记录的数据类
    [Serializable]
    class OffTimer
    {
        public string offtime;
    }
    static OffTimer OffTime;
    //网络时间服务器的地址
    public static string TimeServerUrl = "http://quan.suning.com/getSysTime.do";
    //获得距离上次离线的分钟数
    public static double Up()
    {
        WWW www = new WWW(TimeServerUrl);
        // Spins until the request finishes, so the calling thread waits for the response.
        while (!www.isDone)
        { }
        WebTime time = JsonUtility.FromJson<WebTime>(www.text);
    

        Debug.Log(Convert.ToDateTime(time.sysTime2));

        OffTime = GameDataManager.Read<OffTimer>();
        if (OffTime.offtime!=null)
        {
            // Both strings are parsed with Convert.ToDateTime; a saved 10:00 and a server time of
            // 11:30 give 90 minutes.
            TimeSpan ts1 = Convert.ToDateTime(time.sysTime2).Subtract(Convert.ToDateTime(OffTime.offtime));

            return ts1.TotalMinutes;
        }
        // With no saved time, the result is 0.
        return 0;
    }
    //记录退出的时间
    public static void Off()
    {
        WWW www = new WWW(TimeServerUrl);
        while (!www.isDone)
        { }
        if (OffTime == null)
            OffTime = new OffTimer();
        OffTime.offtime = JsonUtility.FromJson<WebTime>(www.text).sysTime2;
        GameDataManager.Save(OffTime);
        Debug.Log(OffTime.offtime);
    }
    [Serializable]
    struct WebTime
    {
        public string sysTime2;
        public string sysTime1;
    }
}
