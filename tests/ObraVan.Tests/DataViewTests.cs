/*
 * Drives the logged-in data page of the headless app and checks what it renders against the plant
 * that the backend replacement serves. Plant pulls that plant out of the server's route handlers,
 * so a test can read or change it around the app's requests, and Served sums a unit's machines the
 * way the backend answers, which gives the expected card values. Flat and Render give the screen
 * as text, Tap, Act and Until steer it, and UntilView waits for the data page's current view to be
 * the wanted control. LoginToUnits and OpenGroup are the shared routes to the unit cards and to
 * one group's machines.
 */
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Routing;
using ObraVan.Controls;
using ObraVan.Example;
using ObraVan.Model;
using ObraVan.Services;
using ObraVan.Views;
using ObraVan.Views.Tutorial;
using Xamarin.Forms;
using Xunit;

namespace ObraVan.Tests
{
    /// <summary>
    /// What the data page does after login: units, unit, machine group, machine, fault log,
    /// time interval, breadcrumb and back, help, and the circle chart test page.
    /// </summary>
    public class DataViewTests : AppTest
    {
        /// <summary>
        /// The current content page under the root page's detail navigation; each cast throws
        /// InvalidCastException when the app shows anything else, such as the login page.
        /// </summary>
        static DataPage Data => (DataPage)((NavigationPage)((RootPage)App.Current.MainPage).Detail).CurrentPage;

        /// <summary>
        /// The screen's lines trimmed, without their numbers and bare tap or swipe targets, joined by '|'.
        /// </summary>
        static string Flat() => string.Join("|", Render().Split('\n')
            .Select(l => Regex.Replace(l.Trim(), @"^\[\d+\]\s*", "")).Where(l => l != "" && l != "(tap)" && l != "(swipe)"));

        /// <summary>
        /// The plant the running backend replacement serves, reached through its endpoint handlers.
        /// </summary>
        Backend.Plant Plant()
        {
            // The first endpoint data source of the running server, whose private route entries
            // hold the mapped handlers.
            var source = ((IEndpointRouteBuilder)Server).DataSources.First();
            var entries = (IEnumerable)source.GetType().GetField("_routeEntries", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(source);
            // Each route handler is a delegate whose Target is the object it was made from; the
            // one of type PlantServer holds the plant, and First throws if no handler comes from
            // one.
            var server = entries.Cast<object>().Select(e => ((Delegate)e.GetType().GetProperty("RouteHandler").GetValue(e)).Target)
                .First(t => t?.GetType().Name == "PlantServer");
            // The handler object's private plant field is the plant it answers from.
            return (Backend.Plant)server.GetType().GetField("plant", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(server);
        }

        /// <summary>
        /// The backend's answer for a unit's values over the given hours.
        /// </summary>
        static Model.UnitValues Served(Backend.PlantUnit unit, int hours) =>
            Backend.Answers.Sum<Model.UnitValues>(unit.Sections.SelectMany(s => s.MachineGroups).SelectMany(g => g.Machines), hours);

        /// <summary>
        /// Waits until the view is current, not only shown: a view is shown from the start of its animation.
        /// </summary>
        static void UntilView<T>(string text) => Until(() => Data.CurrentView is T && Shows(text), typeof(T).Name + " showing " + text);

        /// <summary>
        /// The objects a service singleton's events call.
        /// </summary>
        static object[] Listeners(object service, string name = null) => OnMain(a => service.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
            .Where(f => name == null || f.Name == name).Select(f => f.GetValue(service)).OfType<Delegate>()
            .SelectMany(d => d.GetInvocationList()).Select(d => d.Target).ToArray());

        /// <summary>
        /// Logs in as the demo account and waits until the unit cards are the current view, the
        /// starting point of most tests here.
        /// </summary>
        void LoginToUnits()
        {
            LoginAsDemo();
            Until(() => Data.CurrentView is UnitScrollControl, "the unit cards");
        }

        /// <summary>
        /// Goes from the unit cards into Unit Frankfurt's first group; each wait names text that
        /// only the next view shows, so no tap lands on a view that is still animating in.
        /// </summary>
        void OpenGroup()
        {
            LoginToUnits();
            Tap("Unit Frankfurt");
            UntilView<UnitOverviewControl>("Cards 1-2");
            Tap("Cards 1-2");
            UntilView<SectionControl>("Card 2");
        }

        [Fact]
        public void UnitsOverviewShowsOneCardPerUnitWithTheBackendsValues()
        {
            var plant = Plant();
            // Turning T data off for every machine of the second unit gives its card the no_tdata
            // image, while the first unit keeps its values.
            foreach (var machine in plant.Units[1].Sections.SelectMany(s => s.MachineGroups).SelectMany(g => g.Machines))
                machine.IncludesTData = false;
            LoginToUnits();
            string screen = Flat();
            foreach (var unit in plant.Units.Take(2))
            {
                // The values expected for a one-hour interval, summed by the backend's own rule.
                var v = Served(unit, 1);
                // The card's text runs from the unit name to the end of the screen; IndexOf gives
                // -1 for a missing name, and Substring then throws.
                string card = screen.Substring(screen.IndexOf(unit.Name + "|"));
                // The card's first build shows the efficiency with its decimals, a refresh counts up to whole percent.
                Assert.StartsWith($"{unit.Name}|{(v.IncludesTData ? "" : "image: no_tdata.png|")}{v.NotificationCount}|AP|{v.Actual}|TP {v.Target}|SP {v.Set}|Efficiency|{(int)v.Efficiency}", card);
                Assert.Contains($"Actual|{v.Actual}|kg|", card);
                Assert.Contains($"Energy|{v.Energy}|kWh|Person in charge|{unit.PersonInChargeName}|", card);
            }
            // The demo account sees two units at first; Unit Izmir only appears once its code is
            // added below.
            Assert.DoesNotContain("Unit Izmir", screen);

            var demo = plant.Accounts.First(a => a.Username == "demo");
            // The unit is added to the account on the backend only, so the app learns of it
            // through the next units update.
            demo.UnitCodes = demo.UnitCodes.Append("IZM-4460").ToArray();
            // ContinueWith lets the wait end even if the update task fails, leaving the screen
            // check below to decide the outcome.
            Await(() => DataService.Instance.UpdateUnits().ContinueWith(t => 0));
            Until(() => Shows("Unit Izmir"), "the rebuilt units");
            // After the rebuild exactly one listener is left on UnitsUpdated, so building the
            // cards again does not add a second subscriber.
            Assert.Single(Listeners(DataService.Instance, "UnitsUpdated"));
        }

        [Fact]
        public void CardFooterCallsOrMailsThePersonInCharge()
        {
            string call = Text("unit_contact_call");
            // Every question gets the call choice when it is offered and null otherwise.
            Answer = (prompt, choices) => choices.Contains(call) ? call : null;
            LoginToUnits();
            TapBelow("Jane Roe");
            Until(() => HeadlessPlatform.Events.Contains("dial: +49 69 123456"), "the dialer");
            Assert.Contains(Text("unit_contact_chooseAction"), Questions);
            // The mail tap must ask nothing more, so the count of questions stays as it was after
            // the call.
            int asked = Questions.Count;
            TapBelow("Rui Costa");
            Until(() => HeadlessPlatform.Events.Contains("mail: rui.costa@example.com"), "the mail app");
            Assert.Equal(asked, Questions.Count);
        }

        [Fact]
        public void TappingAUnitShowsItsSectionsAndMachineGroups()
        {
            LoginToUnits();
            Tap("Unit Frankfurt");
            UntilView<UnitOverviewControl>("Draw frames 1-2");
            string screen = Flat();
            Assert.Contains("image: breadcrumb_caret_active.png|Unit Frankfurt|Carding|1|", screen);
            // Cards 1-2 shows 93, the sum of its machines' 45 and 48 seen in the group test below,
            // and 93% as 93 of their summed targets of 50 each.
            Assert.Contains("Cards 1-2|93|1|image: status_1_actual_production.png|Actual|93|kg|", screen);
            Assert.Contains("|93%|Cards 3-4|84|image: no_tdata.png|", screen);
            Assert.Contains("|70%|Drawing|1|", screen);
            Assert.Contains("Draw frames 1-2|110|1|", screen);
            Assert.Contains("|45.8%|", screen);
        }

        [Fact]
        public void TappingAGroupShowsItsMachinesWithStatusAndHistory()
        {
            OpenGroup();
            string screen = Flat();
            Assert.Contains("Unit Frankfurt|image: breadcrumb_caret_active.png|Cards 1-2|Cards 1-2|Card 1|45|1|", screen);
            Assert.Contains("|90%|History|Status:|Error|Card 2|48|", screen);
            Assert.Contains("|96%|History|Status:|Automatic operation|", screen);
            // Reads the bar chart values of each machine tile in stack order; a child that is not
            // a MachineOverviewControl makes the cast throw.
            var bars = OnMain(a => ((SectionControl)Data.CurrentView).FindByName<StackLayout>("machineGroupStack").Children
                .Select(c => string.Join(" ", ((MachineOverviewControl)c).FindByName<AFXControls.Controls.BarChartControl>("bar").Parts.Select(p => p.Value))).ToList());
            // One row per machine, each splitting its time into five status shares that add up to
            // 100.
            Assert.Equal(new[] { "68 8 12 8 4", "90 2 4 4 0" }, bars);
        }

        [Fact]
        public void TappingAMachineShowsTheCarouselAndSwipingChangesTheBreadcrumb()
        {
            OpenGroup();
            Tap("Card 1");
            UntilView<MachineCarouselControl>("Coiler jammed");
            // The carousel holds one detail entry per machine of the group, two here.
            Assert.Equal(2, OnMain(a => ((MachineCarouselControl)Data.CurrentView).details.Count));
            string screen = Flat();
            // Card 1's efficiency of 90 % is its actual 45 over its target 50.
            Assert.Contains("Cards 1-2|image: breadcrumb_caret_active.png|Card 1|Coiler jammed|image: angle_right.png|Card 1|Status|Error|AP|45|TP 50|SP 55|Efficiency|90 %|", screen);
            Assert.Contains("Energy|12.5|kWh|", screen);
            Assert.Contains("|68%|8%|12%|8%|4%|", screen);
            // Flat drops swipe targets, so the raw screen supplies the swipe target's number;
            // swiping left moves on to the next machine.
            Act($"swipe {Regex.Match(Render(), @"\[(\d+)\] \(swipe\)").Groups[1].Value} left");
            Until(() => Flat().Contains("image: breadcrumb_caret_active.png|Card 2|Flat cleaning|image: angle_right.png|Card 2|Status|Automatic operation|"), "the next machine");
        }

        [Fact]
        public void ErrorBoxOpensTheMachinesFaultLogNewestFirst()
        {
            OpenGroup();
            Tap("Card 1");
            UntilView<MachineCarouselControl>("Coiler jammed");
            TapBelow("Coiler jammed");
            UntilView<FaultLogControl>("Sliver break");
            // Notifications with the same begin times give the text the fault log formats: the
            // open one has no Duration, the closed one has a Duration of 600.
            var open = new Notification { Begin = new DateTime(2026, 12, 1, 9, 30, 0) };
            var closed = new Notification { Begin = new DateTime(2026, 12, 1, 8, 0, 0), Duration = 600 };
            // The open fault, begun later, is listed before the closed one.
            Assert.Contains($"{Text("nav_faultLog")}|{open.GetFormattedBeginToEndDateTime}|Coiler jammed|{closed.GetFormattedBeginToEndDateTime}|Sliver break|", Flat());

            // Loading another group's details while the fault log is shown must leave its entries
            // in place.
            int otherGroup = Plant().Units[0].Sections[0].MachineGroups[1].ID;
            Await(() => DataService.Instance.UpdateMachineGroupDetails(otherGroup, TimeInterval.HOUR).ContinueWith(t => 0));
            Assert.Contains("Sliver break", Render());
        }

        [Fact]
        public void IntervalReloadsTheShownViewAndTheMinuteTimerRefreshesIt()
        {
            var machine = Plant().Units[0].Sections[0].MachineGroups[0].Machines[0];
            LoginToUnits();
            Tap("Unit Frankfurt");
            UntilView<UnitOverviewControl>("Cards 1-2");
            Tap(Text("timebar_day"));
            // The day's 2232 is 24 times the hour's 93; with the first machine at 50 an hour, the
            // refresh should give (50 + 48) × 24 = 2352.
            Until(() => Flat().Contains("Cards 1-2|2232|1|"), "the day's values of Cards 1-2");
            machine.ActualPerHour = 50;
            // The timer's private action is called directly with the current interval, so the test
            // does not wait for the minute tick.
            var refresh = (Action<TimeInterval>)typeof(TimerUpdateService).GetField("action", BindingFlags.Instance | BindingFlags.NonPublic)
                .GetValue(OnMain(a => TimerUpdateService.Instance));
            HeadlessPlatform.Run(() => refresh(TimerUpdateService.Instance.Interval));
            Until(() => Flat().Contains("Cards 1-2|2352|1|"), "the refreshed values of Cards 1-2");
        }

        [Fact]
        public void BreadcrumbAndBackReturnToEarlierViewsAndBackWhileBusyIsConsumed()
        {
            LoginToUnits();
            // A back press in the same main-thread turn as the tap, while navigation is under way,
            // is consumed (true) and does not stop the unit overview from opening.
            Assert.True(OnMain(a => { Tap("Unit Frankfurt"); return a.MainPage.SendBackButtonPressed(); }));
            UntilView<UnitOverviewControl>("Cards 1-2");
            Tap("Cards 1-2");
            UntilView<SectionControl>("Card 2");
            // The breadcrumb's unit entry leads from the group back to the unit overview.
            Tap("Unit Frankfurt");
            UntilView<UnitOverviewControl>("Drawing");
            Act("back");
            UntilView<UnitScrollControl>("Unit Porto");
            // Back on the unit cards is not consumed and is left to the platform.
            Assert.False(OnMain(a => a.MainPage.SendBackButtonPressed()));
            // The service singletons hold no view or page, so the ones left can be released.
            Assert.DoesNotContain(Listeners(DataService.Instance).Concat(Listeners(ApiService.Instance)), t => t is Element);
        }

        [Fact]
        public void HelpAndFirstVisitsShowTheMatchingTutorial()
        {
            LoginToUnits();
            // The type of the popup the data page shows, or null while none is visible.
            Type Popup() => OnMain(a => Data.IsPopupVisible ? Data.PopupView?.GetType() : null);
            // Every page before the last has a continue button and the last has done, so pages is
            // the tutorial's page count.
            void Close(int pages)
            {
                for (int i = 1; i < pages; i++)
                    Tap("button: " + Text("tutorial_continue"));
                Tap("button: " + Text("tutorial_done"));
                Until(() => Popup() == null, "the tutorial to close");
            }
            // Each view shows its tutorial on the first visit; after it is closed, tapping the
            // help icon must bring the same tutorial back.
            void Help(Type view, Type tutorial, int pages)
            {
                Until(() => Popup() == tutorial && Data.CurrentView?.GetType() == view, tutorial.Name);
                Close(pages);
                TapBelow("sidebar_3_explanation_blue.png");
                Until(() => Popup() == tutorial, "help " + tutorial.Name);
                Close(pages);
            }
            Help(typeof(UnitScrollControl), typeof(UnitTutorial), 3);
            Tap("Unit Frankfurt");
            Help(typeof(UnitOverviewControl), typeof(UnitOverviewTutorial), 1);
            Until(() => Shows("Cards 1-2"), "the groups");
            Tap("Cards 1-2");
            Help(typeof(SectionControl), typeof(MachineGroupTutorial), 1);
            Until(() => Shows("Card 1"), "the machines");
            Tap("Card 1");
            Help(typeof(MachineCarouselControl), typeof(MachineTutorial), 2);
        }

        [Fact]
        public void CircleTestPageShowsTheChart()
        {
            StartApp();
            // The test page replaces the main page directly, without a login.
            HeadlessPlatform.Run(() => App.Current.MainPage = new CircleTestPage());
            Until(() => Flat().Contains("AP|260|TP 245|SP 300"), "the chart");
        }
    }
}
