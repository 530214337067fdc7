/*
 * Keeps the offset between the local clock and a server clock, plus a whole-hour timezone
 * difference, and derives server-aligned times from DateTime.Now. SetCurrentServerTime must be
 * called first; until then both offsets are zero and results follow the local clock.
 */
using UnityEngine;
using System;

/// <summary>
/// GameTime
/// </summary>
public class GameTime
{
    public static double currentDeltaSeconds = 0;
    public static int timezoneDeltaHours = 0;
    /// <summary>
    /// The epoch start converted to local time; every seconds value here is counted from it.
    /// </summary>
    public static DateTime origin = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1, 0, 0, 0));

    public static void SetCurrentServerTime(int secondsSinceEpoch, int uSeconds, int timezone)
    {
        //! base value
        double serverTime = secondsSinceEpoch + uSeconds / 1000000.0;
        //! local time
        double localTime = (DateTime.Now - origin).TotalSeconds;
        //! timezone
        DateTime serverTimeZero = new DateTime(1970, 1, 1, 0, 0, 0).AddHours(timezone);
       
        currentDeltaSeconds = serverTime - localTime;
        // .Hours is the hours component, not the total; for example, server timezone 8 gives 8 on
        // a UTC+0 device and 0 on a UTC+8 device.
        timezoneDeltaHours = (serverTimeZero - origin).Hours;
    }

    public static double CurrentLocalSeconds()
    {
        return (DateTime.Now - origin).TotalSeconds;
    }

    public static double CurrentSecondsSinceEpoch()
    {
        return ((DateTime.Now - origin).TotalSeconds + currentDeltaSeconds);
    }

    public static double CurrentDaySeconds()
    {
        // Shifts local midnight by the timezone difference, then by a day either way, so the
        // result is the latest server midnight not after now. For example, a difference of 8 at
        // 03:00 gives yesterday 16:00.
        DateTime serverToday = DateTime.Today - new TimeSpan(timezoneDeltaHours, 0, 0);
        
        if (serverToday > DateTime.Now)
        {
            serverToday = serverToday.AddHours(-24);
        }
        if (serverToday + new TimeSpan(24, 0, 0) <= DateTime.Now)
        {
            serverToday = serverToday.AddHours(24);
        }
        return (serverToday - origin).TotalSeconds;
    }

    public static string GetCurrentTime(int seconds)
    {
        return origin.AddSeconds(seconds).ToString("yyyy-MM-dd HH:mm:ss");
    }

    /// <summary>
    /// 最近的一个周（周日）
    /// </summary>
    public static DateTime GetClosestWeekWithHour(int hour)
    {
        DateTime today = origin.AddSeconds(CurrentSecondsSinceEpoch());

        // The week is taken to start on Monday; Sunday (0) is its last day.
        DateTime week = today.AddDays(-((Convert.ToInt32(today.DayOfWeek.ToString("d")) + 6) % 7));
        DateTime weekSunDay = week.AddDays(6);
        DateTime endWeek = new DateTime(weekSunDay.Year, weekSunDay.Month, weekSunDay.Day, hour, 59, 59);
        return endWeek;
    }

    /// <summary>
    /// 获取本周结束的秒数
    /// </summary>
    public static int GetClosestWeekWithSeconds(int hour)
    {
        DateTime endWeek = GetClosestWeekWithHour(hour);
        DateTime today = origin.AddSeconds(CurrentSecondsSinceEpoch());
        // Truncated to whole seconds, and negative once the week's end has passed.
        int seconds = (int)(endWeek - today).TotalSeconds;
        return seconds;
    }

    public static string GetClosestWeekWithString(int hour)
    {
        return GetClosestWeekWithHour(hour).ToString("yyyy-MM-dd HH:mm:ss");
    }

}
