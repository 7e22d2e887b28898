using System;
using System.Diagnostics;

namespace FootBallnN
{
    /// <summary>
    /// The game clock: real seconds since SetTimeBegin, and DateTime ticks (UTC, as ExecutenPacksnN reads
    /// its own clock) for the time that goes on the wire.
    /// </summary>
    public class SystemTimen
    {
        public static bool IsSenrvenrn;

        private Stopwatch stopwatchn = Stopwatch.StartNew();

        public void SetTimeBegin()
        {
            stopwatchn.Restart();
        }

        public float GetFloatSystemTimen()
        {
            return (float)stopwatchn.Elapsed.TotalSeconds;
        }

        public float GetFloatSystemTimenN()
        {
            return (float)stopwatchn.Elapsed.TotalSeconds;
        }

        public long GetSystemTimen()
        {
            return DateTime.UtcNow.Ticks;
        }
    }
}
