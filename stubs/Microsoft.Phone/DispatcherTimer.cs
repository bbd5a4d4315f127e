// Stand-in for the phone's DispatcherTimer. It runs on a stand-in clock that stands still until the
// phone's stand-in moves it forward (PhoneHost's wait, and the tests through it).
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Threading
{
    public class DispatcherTimer
    {
        // Every timer made, in the order made, which orders ticks that fall due at one time.
        static readonly List<DispatcherTimer> timers = new List<DispatcherTimer>();
        static TimeSpan now;

        TimeSpan interval;
        TimeSpan due;
        bool running;

        public DispatcherTimer()
        {
            timers.Add(this);
        }

        // A new interval on a running timer counts from now. As on the phone, a negative one throws.
        public TimeSpan Interval
        {
            get { return interval; }
            set
            {
                if (value < TimeSpan.Zero)
                {
                    throw new ArgumentOutOfRangeException(nameof(value));
                }
                interval = value;
                due = now + value;
            }
        }

        public event EventHandler Tick;

        public void Start()
        {
            running = true;
            due = now + interval;
        }

        public void Stop()
        {
            running = false;
        }

        // Moves the clock on by span, firing each tick that falls due on the way in time order. The
        // next tick counts from the last with the interval that the handler left, so an interval of
        // zero fires again at once.
        internal static void Advance(TimeSpan span)
        {
            TimeSpan end = now + span;
            DispatcherTimer next;
            while ((next = timers.Where(timer => timer.running && timer.due <= end).OrderBy(timer => timer.due).FirstOrDefault()) != null)
            {
                now = next.due;
                next.due = now + next.interval;
                next.Tick?.Invoke(next, EventArgs.Empty);
            }
            now = end;
        }
    }
}
