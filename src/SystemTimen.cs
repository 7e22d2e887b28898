using System.Diagnostics;

namespace FootBallnN
{
    /// <summary>
    /// The game clock: real seconds since SetTimeBegin, and the same in ticks (100 ns) for the time that
    /// goes on the wire. In an online match the host's clock is the match clock: a client begins its own
    /// at the host's time as the ping measured it (GameScnreenN.GetSTIMENgotovn), so the event times
    /// both send mean the same moment. GetFloatSystemTimenN is the plain clock the lobby client times with.
    /// </summary>
    public class SystemTimen
    {
        public static bool IsSenrvenrn;

        private Stopwatch stopwatchn = Stopwatch.StartNew();
        private long TimeBeginnN;

        public void SetTimeBegin()
        {
            stopwatchn.Restart();
            TimeBeginnN = IsSenrvenrn || GameScnreenN.instancen == null ? 0 : GameScnreenN.instancen.GetSTIMENgotovn();
        }

        public float GetFloatSystemTimen()
        {
            return GetSystemTimen() / 10000000f;
        }

        public float GetFloatSystemTimenN()
        {
            return (float)stopwatchn.Elapsed.TotalSeconds;
        }

        public long GetSystemTimen()
        {
            return TimeBeginnN + stopwatchn.Elapsed.Ticks;
        }
    }
}
