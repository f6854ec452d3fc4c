/*
 * Tests the rules under the data page without using the page itself: DataService's cache, keyed by
 * id and interval, and its shared update tasks, TimerUpdateService's timer handling, and
 * NavigationBar's view stack. Login here waits for the login page and then calls AuthService
 * directly, so DataService fetches with a valid token. The timer test swaps
 * Device.PlatformServices for a recording proxy and restores the original in finally, because
 * later tests use the same platform services.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ObraVan.Controls;
using ObraVan.Example;
using ObraVan.Services;
using ObraVan.Views;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xunit;

namespace ObraVan.Tests
{
    /// <summary>
    /// The rules under the data page: DataService's cache and update tasks, TimerUpdateService's
    /// timers and NavigationBar's stack.
    /// </summary>
    public class DataRuleTests : AppTest
    {
        void Login()
        {
            StartApp();
            UntilPage<LoginPage>();
            // The login's Result is taken on the test thread rather than through Await.
            Assert.NotNull(AuthService.Instance.Login("demo", "demo123").Result.Item1);
        }

        [Fact]
        public void DataServiceKeepsOneEntryPerIdAndIntervalAndKeepsItWhenNothingComes()
        {
            Login();
            var data = DataService.Instance;
            // Four updates for different keys run together, and each fills only its own id and
            // interval entry.
            Task.WaitAll(data.UpdateUnitValues(1, TimeInterval.HOUR), data.UpdateUnitValues(1, TimeInterval.DAY),
                data.UpdateSections(1, TimeInterval.WEEK), data.UpdateMachineGroupDetails(111, TimeInterval.MONTH));
            var hour = data.GetUnitValues(1, TimeInterval.HOUR);
            // 287 is unit 1's hourly actual. DAY gives 287 × 24, and MONTH gives machine 1111's 45
            // per hour × 720, which is 30 days of 24 hours.
            Assert.Equal(287, hour.Actual);
            Assert.Equal(287 * 24, data.GetUnitValues(1, TimeInterval.DAY).Actual);
            // A key that was never fetched returns null, even when the same id was fetched for
            // another interval.
            Assert.Null(data.GetUnitValues(2, TimeInterval.HOUR));
            Assert.Equal(new[] { "Carding", "Drawing" }, data.GetSections(1, TimeInterval.WEEK).Select(s => s.Name));
            Assert.Null(data.GetSections(1, TimeInterval.HOUR));
            Assert.Equal(45 * 720, data.GetMachineGroupDetails(111, TimeInterval.MONTH)[0].Actual);
            Assert.Null(data.GetMachineGroupDetails(111, TimeInterval.WEEK));
            // With the server stopped the fetch fails, and the cached entry stays the same object.
            StopServer();
            data.UpdateUnitValues(1, TimeInterval.HOUR).Wait();
            Assert.Same(hour, data.GetUnitValues(1, TimeInterval.HOUR));
        }

        [Fact]
        public void DataServiceHandsOutTheRunningUpdateTaskOfTheSameKey()
        {
            Login();
            var data = DataService.Instance;
            // Unit values: two fetches running at once may only share the concurrent cache.
            var values = data.UpdateUnitValues(1, TimeInterval.HOUR);
            // While a fetch for a key is running, a second call returns the same task. Another
            // interval gets its own task, and UpdateUnits shares its task the same way.
            Assert.Same(values, data.UpdateUnitValues(1, TimeInterval.HOUR));
            Assert.NotSame(values, data.UpdateUnitValues(1, TimeInterval.DAY));
            Assert.Same(data.UpdateUnits(), data.UpdateUnits());
            values.Wait();
            // Once the task has finished, the next call starts a new task.
            Assert.NotSame(values, data.UpdateUnitValues(1, TimeInterval.HOUR));
        }

        /// <summary>
        /// The phone's platform services, keeping the timers' callbacks instead of starting them.
        /// </summary>
        public class TimerRecorder : DispatchProxy
        {
            /// <summary>
            /// Phone is the real platform services; every call except StartTimer is passed on to
            /// it.
            /// </summary>
            internal IPlatformServices Phone;
            internal List<Func<bool>> Timers = new List<Func<bool>>();

            protected override object Invoke(MethodInfo method, object[] args)
            {
                if (method.Name != nameof(IPlatformServices.StartTimer))
                    return method.Invoke(Phone, args);
                // args[1] is the timer's Func<bool> callback. It is only stored, so the timer
                // never fires by itself and the test calls the callbacks.
                Timers.Add((Func<bool>)args[1]);
                return null;
            }
        }

        [Fact]
        public void TimerUpdateServiceRunsOnlyTheNewestFunction()
        {
            var phone = Device.PlatformServices;
            // DispatchProxy.Create returns an IPlatformServices that is also a TimerRecorder,
            // hence the casts through object.
            var recorder = DispatchProxy.Create<IPlatformServices, TimerRecorder>();
            ((TimerRecorder)(object)recorder).Phone = phone;
            Device.PlatformServices = recorder;
            try
            {
                var calls = new List<string>();
                TimerUpdateService.Instance.SetUpdateFunction(i => calls.Add("old " + i));
                TimerUpdateService.Instance.SetUpdateFunction(i => calls.Add("new " + i));
                TimerUpdateService.Instance.Interval = TimeInterval.WEEK;
                // Two timers were started. The first timer's tick returns false and runs nothing,
                // so the old function never runs. The second returns true and runs the newest
                // function with the interval that was set after it, WEEK.
                Assert.Equal(new[] { false, true }, ((TimerRecorder)(object)recorder).Timers.Select(tick => tick()));
                Assert.Equal(new[] { "new WEEK" }, calls);
            }
            finally
            {
                Device.PlatformServices = phone;
            }
        }

        [Fact]
        public void NavigationBarPushesPopsAndGoesBackHome()
        {
            // StartApp gives the main thread a running app; the bar is built and changed on the
            // main thread.
            StartApp();
            var shown = new List<View>();
            View home = new ContentView(), unit = new ContentView(), group = new ContentView();
            var bar = HeadlessPlatform.Run(() =>
            {
                var b = new NavigationBar();
                b.OnViewChanged += v => shown.Add(v);
                // SetHome reports home as the first shown view.
                b.SetHome(home);
                b.PushView(unit, "Unit");
                return b;
            });
            // The test waits with Until because the view change may only arrive after the call
            // returns.
            Until(() => shown.LastOrDefault() == unit && bar.StackCount == 1, "the unit pushed");
            HeadlessPlatform.Run(() => bar.PushView(group, "Group"));
            Until(() => shown.Last() == group && bar.StackCount == 2, "the group pushed");
            // PopStack returns true while the stack holds a view and shows the view below it.
            Assert.True(OnMain(a => bar.PopStack()));
            Until(() => shown.Last() == unit && bar.StackCount == 1, "back at the unit");
            Assert.True(OnMain(a => bar.PopStack()));
            Until(() => shown.Last() == home && bar.StackCount == 0, "back home");
            // With an empty stack PopStack returns false and shows nothing new, so the list ends
            // with five entries.
            Assert.False(OnMain(a => bar.PopStack()));
            Assert.Equal(new[] { home, unit, group, unit, home }, shown);
        }
    }
}
