/*
 * Shows a foldable header over a stack of child views, in one of two modes. In section mode the
 * section constructor builds one MachineGroupControl per machine group, and Update refreshes them.
 * In group mode the group constructor must run before LoadForMachineGroupView, which fetches
 * machine details from DataService and builds one MachineOverviewControl per item. Later data for
 * the group arrives through the DataService event and is rebuilt or updated in place on the main
 * thread. Taps on children raise the two public events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AFXControls.Controls;
using ObraVan.Common;
using ObraVan.Helper;
using ObraVan.Model;
using ObraVan.Services;
using Xamarin.Forms;

namespace ObraVan.Controls
{
	public partial class SectionControl : ContentView, ITimeAware, ITrackedScreen
    {
		public string ScreenName
		{
			get { return TrackingService.ScreenProcesses; }
		}

		/// <summary>
		/// Raised in section mode with the tapped group and the section's ExternalId.
		/// </summary>
		public event Action<MachineGroup, int> MachineGroupSelected;
		/// <summary>
		/// Passes the group ID, the whole details list and the tapped item's index in it, so a
		/// receiver can move between sibling machines.
		/// </summary>
		public event Action<int, List<MachineGroupDetails>, int> MachineDetailSelected;

		/// <summary>
		/// Latest details for currentGroup in group mode; null until loaded, then replaced
		/// wholesale by the update handler.
		/// </summary>
		private List<MachineGroupDetails> details;
		/// <summary>
		/// Keyed by item ID; holds MachineGroupControl views in section mode and
		/// MachineOverviewControl views in group mode. The update methods cast to match and skip
		/// IDs that are not present, so new items only appear after a rebuild.
		/// </summary>
		private Dictionary<int, View> machineGroupControlMap = new Dictionary<int, View>();
		/// <summary>
		/// A single recognizer is shared by every child; the sender tells which child was tapped.
		/// </summary>
		private TapGestureRecognizer machineGroupTaphandler = new TapGestureRecognizer();
		private TapGestureRecognizer machineTaphandler = new TapGestureRecognizer();
        private MachineGroup currentGroup;
        private Section currentSection;
		/// <summary>
		/// Decides whether incoming details rebuild the stack or update existing children.
		/// </summary>
		private bool isBuilt;
		private bool foldingEnabled;

		public SectionControl()
        {
			InitializeComponent();
			machineGroupTaphandler.Tapped += MachineGroupTaphandler_Tapped;
			machineTaphandler.Tapped += MachineTaphandler_Tapped;
			// Created once, so the same delegate instance is used by every -= and += and removal
			// matches the earlier subscription.
			detailsUpdated = WeakHandler.Of<int, TimeInterval, List<MachineGroupDetails>>(Data_MachineGroupDetailsUpdated);
        }

		private readonly Action<int, TimeInterval, List<MachineGroupDetails>> detailsUpdated;

        /// <summary>
        /// Group mode; sectionId only picks the header icon, and the badge stays hidden.
        /// </summary>
        public SectionControl(MachineGroup group, int sectionId = 0) : this()
        {
            currentGroup = group;
            lblName.Text = group.Name;
            badge.IsVisible = false;
			string iconPath = SectionIconHelper.GetIconPathFromMachineTypeId(sectionId);
			if (!string.IsNullOrEmpty(iconPath))
				headerIcon.Source = ImageSource.FromFile(iconPath);
		}

		~SectionControl()
		{
			DataService.Instance.MachineGroupDetailsUpdated -= detailsUpdated;
        }

        /// <summary>
        /// Reads cached details for the group and the timer's interval. On a miss it either blocks
        /// on the given updateTask or awaits a fetch, then reads again. If details are still null,
        /// the build does nothing and the view waits for the event.
        /// </summary>
        public  async void LoadForMachineGroupView(Task updateTask)
        {
            details = DataService.Instance.GetMachineGroupDetails(currentGroup.ID, TimerUpdateService.Instance.Interval);
            if (details == null && updateTask != null)
            {
				updateTask?.Wait();
                details = DataService.Instance.GetMachineGroupDetails(currentGroup.ID, TimerUpdateService.Instance.Interval);
            }
            else if (details == null)
            {
                await DataService.Instance.UpdateMachineGroupDetails(currentGroup.ID, TimerUpdateService.Instance.Interval);
                details = DataService.Instance.GetMachineGroupDetails(currentGroup.ID, TimerUpdateService.Instance.Interval);
            }

            Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>{
                BuildForMachineGroupView();
            });


            // The timer later calls AutoUpdateHandler, whose fetch results come back through the
            // event rather than directly.
            TimerUpdateService.Instance.SetUpdateFunction(AutoUpdateHandler);
            // Details that arrive later for this group and the active interval update the view
            // through this handler, held weakly and once however often the view loads; the
            // finalizer removes the subscription.
            DataService.Instance.MachineGroupDetailsUpdated -= detailsUpdated;
            DataService.Instance.MachineGroupDetailsUpdated += detailsUpdated;
        }

        private void AutoUpdateHandler(TimeInterval interval)
        {
            UpdateInterval(interval,true);

        }

        /// <summary>
        /// Clears the map and stack before rebuilding, so repeated builds never duplicate children.
        /// After a 150 ms delay it hides the busy overlay.
        /// </summary>
        public async void BuildForMachineGroupView()
        {
            if (details != null)
            {
                lock (this)
                {
                    machineGroupControlMap.Clear();
                    machineGroupStack.Children.Clear();
                    foreach (var group in details)
                    {
                        MachineOverviewControl groupOverview = new MachineOverviewControl(group);
                        groupOverview.GestureRecognizers.Add(machineTaphandler);
                        machineGroupControlMap[group.ID] = groupOverview;
                        machineGroupStack.Children.Add(groupOverview);

                    }
                }
				await Task.Delay(150);
                SetPageReady(true);
                isBuilt = true;
            }
        }

        /// <summary>
        /// Children are updated one after another, each awaited before the next.
        /// </summary>
        public async void UpdateForMachineGroupView()
        {
            if (details != null)
            {
                foreach (var group in details)
                {
                    if (machineGroupControlMap.ContainsKey(group.ID))
                    {
                        await (machineGroupControlMap[group.ID] as MachineOverviewControl).Update(group);
                    }
                }
            }
        }

        /// <summary>
        /// Fetches for the given interval and re-registers for the timer. The handler drops results
        /// whose interval differs from the timer's current one.
        /// </summary>
        public async void UpdateInterval(TimeInterval interval, bool autoUpdate = false)
        {
            await DataService.Instance.UpdateMachineGroupDetails(currentGroup.ID, interval);
            TimerUpdateService.Instance.SetUpdateFunction(AutoUpdateHandler);
        }

		/// <summary>
		/// Section mode: folding is enabled, children are built synchronously, and the page is
		/// marked ready immediately.
		/// </summary>
		public SectionControl(Section section) : this()
		{
			foldingEnabled = true;
			foldableArrow.IsVisible = true;
            currentSection = section;
            string iconPath = SectionIconHelper.GetIconPathFromMachineTypeId(section.ExternalId);
            if (!string.IsNullOrEmpty(iconPath))
                headerIcon.Source = ImageSource.FromFile(iconPath);
            // A section with ExternalId 54 starts expanded; every other section starts collapsed.
            if (section.ExternalId != 54)
            {
                CollapseContent(true);
            }
            else
            {
                CollapseContent(false);
            }
			lblName.Text = section.Name;
			if (section.NotificationCount > 0) {
				badge.IsVisible = true;
				badge.Text = section.NotificationCount.ToString ();
			} else {
				badge.IsVisible = false;
			}

			foreach (var group in section.MachineGroups) {
				MachineGroupControl groupOverview = new MachineGroupControl (group);
				groupOverview.GestureRecognizers.Add (machineGroupTaphandler);
				machineGroupControlMap [group.ID] = groupOverview;
				machineGroupStack.Children.Add (groupOverview);

			}
			SetPageReady (true);
		}

		/// <summary>
		/// Refreshes the badge, then each mapped group. Each step waits for the group's update and
		/// a 100 ms delay together, so five groups take at least 500 ms. An exception from any
		/// group ends the loop without propagating, and later groups stay unchanged.
		/// </summary>
		public async Task Update(Section section)
		{
			if (section.NotificationCount > 0) {
				badge.IsVisible = true;
				badge.Text = section.NotificationCount.ToString ();
			} else {
				badge.IsVisible = false;
			}

            try
            {
                foreach (var group in section.MachineGroups)
                {
                    if (machineGroupControlMap.ContainsKey(group.ID))
                    {
                        await Task.WhenAll(
                            (machineGroupControlMap[group.ID] as MachineGroupControl).Update(group),
                            Task.Delay(100)
                        );
                    }
                }
            }
            catch
            {
            }
		}

        /// <summary>
        /// May be raised off the UI thread, so all work is marshalled to the main thread. Updates
        /// for other groups or intervals are ignored.
        /// </summary>
        private void Data_MachineGroupDetailsUpdated(int groupId, TimeInterval timeIntervalId, List<MachineGroupDetails> newDetails)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                if (groupId == currentGroup.ID && timeIntervalId == TimerUpdateService.Instance.Interval )
                {
                    details = newDetails;
                    if (isBuilt)
                    {
                        UpdateForMachineGroupView();
                    }
                    else
                    {
                        BuildForMachineGroupView();
                    }
                }
            });
        }

		/// <summary>
		/// Finds the tapped item in details by ID, so the index passed matches the list that is
		/// passed along with it.
		/// </summary>
		private void MachineTaphandler_Tapped(object sender, EventArgs e)
        {
			MachineOverviewControl mgc = sender as MachineOverviewControl;
            var search = details.Where(w => w.ID == mgc.Details.ID).FirstOrDefault();
            if(mgc !=null && details!=null &&search!=null)
            {
                MachineDetailSelected?.Invoke(currentGroup.ID, details, details.IndexOf(search));
            }
        }

		private void MachineGroupTaphandler_Tapped(object sender, EventArgs e)
		{
            MachineGroupControl groupControl = sender as MachineGroupControl;
            if (groupControl != null)
            {
                MachineGroupSelected?.Invoke(groupControl.MachineGroup, currentSection.ExternalId);
			}
		}

		/// <summary>
		/// Ready hides the spinner and overlay; not ready shows them. It also records isBuilt.
		/// </summary>
		private void SetPageReady(bool ready)
		{
			isBuilt = ready;
			proggi.IsRunning = !ready;
			proggi.IsVisible = !ready;
			overlay.IsVisible = !ready;
		}

		/// <summary>
		/// An Auto height means the content is expanded, so passing IsAuto collapses an open
		/// section and expands a closed one.
		/// </summary>
		private void Header_Tapped(object sender, EventArgs e) {
			if (foldingEnabled)
				CollapseContent(contentRow.Height.IsAuto);
		}

        /// <summary>
        /// Collapsing sets the row height to 0 and turns the arrow to 0 degrees. Expanding sets
        /// Auto height and turns it to 90 degrees, both over 250 ms.
        /// </summary>
        public async void CollapseContent(bool collapse)
        {
            if (collapse)
            {
                contentRow.Height = 0;
                await foldableArrow.RotateTo(0, 250, Easing.CubicOut);
            }
			else
			{
                contentRow.Height = GridLength.Auto;
                await foldableArrow.RotateTo(90, 250, Easing.CubicOut);
				// Scroll to the expanded section
				(Parent?.Parent?.Parent?.Parent as UnitOverviewControl)?.BringSectionIntoView(this);
			}

        }
	}
}
