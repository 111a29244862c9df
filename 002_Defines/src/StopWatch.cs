/*
 * Times code with one shared Stopwatch: Start resets and restarts it, so overlapping timings from
 * different callers overwrite each other.
 */
using System.Diagnostics;
using UnityEngine;

public class StopWatch
{
    public StopWatch()
    {
    }
    public static Stopwatch _stopwatch = new Stopwatch();
    
    public static void Start()
    {
        _stopwatch.Reset();
        _stopwatch.Start();
    }
    public static void Stop()
    {
        _stopwatch.Stop();
    }
    /// <summary>
    /// Returns raw Stopwatch ticks, whose length depends on Stopwatch.Frequency, not DateTime
    /// ticks.
    /// </summary>
    public static long ElapsedTicks()
    {
        return _stopwatch.ElapsedTicks;
    }
    public static void LogElapsedTicks()
    {
        Debug.LogWarning(_stopwatch.ElapsedTicks);
    }
}
