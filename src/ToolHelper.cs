using System;
using UnityEngine;

/// <summary>
/// 工具类
/// </summary>
public class ToolHelper
{
    /// <summary>
    /// 获取当前时间
    /// </summary>
    /// <returns></returns>
    public static double GetCurrentTimeInMills()
    {
        // DateTime.Now is local time, so the result includes the device's UTC offset.
        TimeSpan ts = DateTime.Now.Subtract(new DateTime(1970, 1, 1, 0, 0, 0));
        return ts.TotalMilliseconds;
    }
}
