/*
 * Shows the sections of one unit as a vertical stack of section controls and keeps them current.
 * Load reads cached sections or fetches them, builds the stack on the main thread and then
 * subscribes to the data service's section updates. An update for this unit and the current time
 * interval replaces the section list. It then refreshes the existing controls, or builds them if
 * the first build has not finished. Machine group selections from any section are passed on
 * through MachineGroupSelected.
 */
using AFXControls.Controls;
using AFXControls.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ObraVan.Common;
using ObraVan.Model;
using ObraVan.Services;
using Xamarin.Forms;

namespace ObraVan.Controls
{
    public partial class UnitOverviewControl : ContentView, ITimeAware, ITrackedScreen
    {
        private Unit unit;
        /// <summary>
        /// Holds the section controls by section ID, which Update uses to find the control for each
        /// refreshed section. With duplicate IDs the later control replaces the earlier one here,
        /// while both stay in the stack.
        /// </summary>
        private Dictionary<int, SectionControl> sectionMap = new Dictionary<int, SectionControl>();
        private List<Section> sections;
        public string ScreenName { get => TrackingService.ScreenProcessGroups; }

        public UnitOverviewControl(Unit unit)
        {
            this.InitializeComponent();
            this.unit = unit;

            // Registers AutoUpdateHandler with the timer service; the interval it receives goes to
            // UpdateInterval as an automatic update.
            TimerUpdateService.Instance.SetUpdateFunction(AutoUpdateHandler);
            sectionsUpdated = WeakHandler.Of<int, TimeInterval, List<Section>>(Data_SectionsUpdated);
        }
        private readonly Action<int, TimeInterval, List<Section>> sectionsUpdated;
        ~UnitOverviewControl()
        {
            DataService.Instance.SectionsUpdated -= sectionsUpdated;
        }

        public event Action<MachineGroup, int> MachineGroupSelected;

        /// <summary>
        /// Sections come from the cache first. When none are cached, this method either blocks on
        /// the caller's pending update task or starts a fetch for the current interval itself, and
        /// then reads the cache again.
        /// </summary>
        public async void Load(Task updateTask)
        {
            sections = DataService.Instance.GetSections(unit.ID, TimerUpdateService.Instance.Interval);

            if (sections == null && updateTask != null)
            {
                updateTask?.Wait();
                sections = DataService.Instance.GetSections(unit.ID, TimerUpdateService.Instance.Interval);
            }
            else if (sections == null)
            {
                await DataService.Instance.UpdateSections(unit.ID, TimerUpdateService.Instance.Interval);
                sections = DataService.Instance.GetSections(unit.ID, TimerUpdateService.Instance.Interval);
            }

            Device.BeginInvokeOnMainThread(() =>
            {
                Build();
            });
            // Subscribed only after the first load, so later refreshes for this unit arrive
            // through Data_SectionsUpdated; the singleton holds this control only weakly.
            DataService.Instance.SectionsUpdated += sectionsUpdated;
        }
        private void AutoUpdateHandler(TimeInterval interval)
        {
            UpdateInterval(interval, true);
        }

        public async void Build()
        {
            if (sections != null)
            {
                sectionMap.Clear();
                sectionStack.Children.Clear();

                foreach (Section section in sections)
                {
                    var sc = new SectionControl(section);
                    sc.MachineGroupSelected += SectionControl_MachineGroupSelected;
                    sectionMap[section.ID] = sc;
                    sectionStack.Children.Add(sc);
                }
                // The page is marked ready 200 ms after the controls are added. That hides the
                // spinner and overlay and switches later data updates from Build to Update.
                await Task.Delay(200);
                SetPageReady(true);
            }
        }
        /// <summary>
        /// Refreshes the controls one after another in section order. A section whose ID got no
        /// control in the last Build is skipped, so new sections appear only after a rebuild.
        /// </summary>
        public async Task Update()
        {
            if (sections != null)
            {
                foreach (Section section in sections)
                {
                    if (sectionMap.ContainsKey(section.ID))
                    {
                        await sectionMap[section.ID].Update(section);
                    }
                }
            }
        }

        private void SectionControl_MachineGroupSelected(MachineGroup mg, int sectionId)
        {
            MachineGroupSelected?.Invoke(mg, sectionId);
        }

        /// <summary>
        /// Only requests new data. The sections reach this control through Data_SectionsUpdated,
        /// which accepts them only when this interval equals the timer service's current interval.
        /// </summary>
        public async void UpdateInterval(TimeInterval interval, bool autoUpdate = false)
        {
            await DataService.Instance.UpdateSections(unit.ID, interval);
            TimerUpdateService.Instance.SetUpdateFunction(AutoUpdateHandler);
        }
        private void Data_SectionsUpdated(int unitId, TimeInterval timeId, List<Section> newSections)
        {
            if (unitId == unit.ID && timeId == TimerUpdateService.Instance.Interval)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    this.sections = newSections;
                    if (isBuilt)
                    {
                        await Update();
                    }
                    else
                    {
                        Build();
                    }
                });
            }
        }

        private bool isBuilt;

        private void SetPageReady(bool ready)
        {
            isBuilt = ready;
            proggi.IsRunning = !ready;
            proggi.IsVisible = !ready;
            overlay.IsVisible = !ready;
        }

        /// <summary>
        /// Scrolls only when the given control is in this stack. A failure while scrolling is
        /// caught and pauses in an attached debugger.
        /// </summary>
        public async void BringSectionIntoView(SectionControl section)
        {
            try
            {
                if (sectionStack.Children.Contains(section))
                {
                    await scrollView.ScrollToAsync(section, ScrollToPosition.Start, true);
                }
            }
            catch (Exception)
            {
                System.Diagnostics.Debugger.Break();
            }
        }
    }
}
