/*
 * Runs a caller-supplied refresh function once a minute, passing the time interval currently
 * chosen in a registered TimeAppBar. The bar's change event updates Interval and each tick reads
 * it fresh, so a new choice takes effect at the next tick.
 */
using System;
using ObraVan.Controls;
using Xamarin.Forms;

namespace ObraVan.Services
{
    class TimerUpdateService
    {
        private static TimerUpdateService instance;
        public static TimerUpdateService Instance => instance ?? (instance = new TimerUpdateService());

        public TimeInterval Interval { get; set; } = TimeInterval.HOUR;

        string timerId = string.Empty;

        TimeAppBar bar;

        Action<TimeInterval> action;

        private TimerUpdateService()
        { }

        public void RegisterAppBar(TimeAppBar bar)
        {
            // Detaching from the previous bar stops it from changing Interval once a new bar, or
            // null, is registered.
            if (this.bar != null) this.bar.OnIntervalChanged -= TimeAppBar_IntervalChanged;
            this.bar = bar;
            if (this.bar != null) bar.OnIntervalChanged += TimeAppBar_IntervalChanged;
        }

        public void SetUpdateFunction(Action<TimeInterval> func)
        {
            action = func;

            // Each call stamps a new id; older timers see that their captured id no longer matches
            // and return false, so they stop at their next tick and only the latest function keeps
            // running.
            var timerId = Guid.NewGuid().ToString();
            this.timerId = timerId;
            Device.StartTimer(TimeSpan.FromMinutes(1), () =>
            {
                if (timerId != this.timerId) return false;
                func(Interval);
                return true;
            });
        }

        private void TimeAppBar_IntervalChanged(TimeInterval interval)
        {
            Interval = interval;
        }
    }
}
