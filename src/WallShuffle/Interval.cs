/*
 * Holds an hours-minutes-seconds interval and a System.Timers.Timer whose Interval each setter
 * keeps equal to the total.
 */
using System;
using System.Timers;

namespace WallShuffle
{
    public class Interval
    {
        public int sec;
        public int min;
        public int hrs;
        public Timer timer;

        public Interval(int hrs, int min, int sec)
        {
            this.timer = new Timer();
            this.set_interval(hrs, min, sec);
        }

        /// <summary>
        /// Leaves the timer at its default 100 ms interval until a setter supplies a nonzero total.
        /// </summary>
        public Interval()
        {
            this.timer = new Timer();
            this.hrs = 0;
            this.min = 0;
            this.sec = 0;
        }

        public int to_msec()
        {
            // Total in milliseconds, e.g. 1 h 2 min 3 s gives (3 + 120 + 3600) * 1000 = 3,723,000.
            return (sec + min * 60 + hrs * 60 * 60) * 1000;
        }
        public void set_interval(int hrs, int min, int sec)
        {
            this.hrs = hrs;
            this.min = min;
            this.sec = sec;
            // A zero total is only logged and the timer keeps its previous interval, since
            // Timer.Interval must be greater than zero.
            if (to_msec() == 0)
            {
                System.Console.WriteLine("Timer interval is empty");
            }
            else
                this.timer.Interval = to_msec();
        }
        public void set_hrs(int hrs){
            this.hrs = hrs;
            if (this.to_msec() == 0)
                System.Console.WriteLine("Timer interval is empty");
            else
                this.timer.Interval = this.to_msec();
        }
        public void set_min(int min){
            this.min = min;
            if (this.to_msec() == 0)
                System.Console.WriteLine("Timer interval is empty");
            else
                this.timer.Interval = this.to_msec();
        }
        public void set_sec(int sec){
            this.sec = sec;
            if (this.to_msec() == 0)
                System.Console.WriteLine("Timer interval is empty");
            else
                this.timer.Interval = this.to_msec();
        }
    }
}
