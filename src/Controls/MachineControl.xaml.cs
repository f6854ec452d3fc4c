/*
 * Shows one machine's statistics from a group inside a Xamarin.Forms view, taking its data from
 * DataService for the current TimerUpdateService interval. Load reads cached group details, or has
 * them updated first, then picks the entry matching MachineId and assigns Details on the main
 * thread. The Details change callback then fills the header, the production table, the charts, the
 * status spans and the error box. The parent carousel forwards time updates and selection changes,
 * and the DataService update event refreshes Details only while this machine is the selected one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AFXControls.Controls;
using ObraVan.Common;
using ObraVan.Model;
using ObraVan.Services;
using Xamarin.Forms;

namespace ObraVan.Controls
{
	public partial class MachineControl : ContentView, ITimeAware
	{
		/// <summary>
		/// Set while Populate writes Details back, so the change callback does not call
		/// UpdateDetails and re-enter Populate.
		/// </summary>
		private bool suppressDetailPropertyChanged;

		private MachineControl()
		{
			InitializeComponent();

			// UpdateInterval registers the same handler again after each update it makes.
			TimerUpdateService.Instance.SetUpdateFunction(AutoUpdateHandler);

			TapGestureRecognizer errorTap = new TapGestureRecognizer();
			errorTap.Command = new Command(RaiseErrorDetailTapped);
			errorTapArea.GestureRecognizers.Add(errorTap);
			// Kept in a field so that the finalizer and Load remove the very delegate instance
			// that was added; a newly built delegate would not match.
			detailsUpdated = WeakHandler.Of<int, TimeInterval, List<MachineGroupDetails>>(Data_MachineGroupDetailsUpdated);
		}

		private readonly Action<int, TimeInterval, List<MachineGroupDetails>> detailsUpdated;

		~MachineControl()
		{
			DataService.Instance.MachineGroupDetailsUpdated -= detailsUpdated;
		}

		/// <summary>
		/// Assigning the parent through the bindable property runs its change callback, which
		/// subscribes this control to the carousel's events.
		/// </summary>
		public MachineControl(int groupId, int machineId, MachineCarouselControl parent)
			: this()
		{
			this.GroupId = groupId;
			this.MachineId = machineId;
			this.MachineCarouselControl = parent;
		}

		public static readonly BindableProperty DetailsProperty = BindableProperty.Create("Details", typeof(MachineGroupDetails), typeof(MachineControl), null, BindingMode.OneWay, null, Details_PropertyChanged);
		public MachineGroupDetails Details
		{
			get { return (MachineGroupDetails)GetValue(DetailsProperty); }
			set { SetValue(DetailsProperty, value); }
		}

		public static readonly BindableProperty GroupIdProperty = BindableProperty.Create("GroupId", typeof(int), typeof(MachineControl), 0, BindingMode.OneWay);
		public int GroupId
		{
			get { return (int)GetValue(GroupIdProperty); }
			set { SetValue(GroupIdProperty, value); }
		}

		public static readonly BindableProperty MachineCarouselControlProperty = BindableProperty.Create("MachineCarouselControl", typeof(MachineCarouselControl), typeof(MachineControl), null, BindingMode.OneWay, null, MachineCarouselControl_PropertyChanged);
		public MachineCarouselControl MachineCarouselControl
		{
			get { return (MachineCarouselControl)GetValue(MachineCarouselControlProperty); }
			set { SetValue(MachineCarouselControlProperty, value); }
		}

		public int MachineId { get; set; }

		/// <summary>
		/// Starts as an already finished task, so the first UpdateDetails has nothing to wait for.
		/// </summary>
		Task populateTask = Task.Delay(0);

		// reload machine statistics when assigned Details object is not null,
		// otherwise call DataService to update group
		public async Task Load(Task updateTask)
		{
			// If the cache is empty and an update task is given, that task is waited on; with no
			// task, an update is awaited here. If both reads stay null, Details becomes null.
			var details = DataService.Instance.GetMachineGroupDetails(GroupId, TimerUpdateService.Instance.Interval);

			if (details == null && updateTask != null)
			{
				// Wait blocks the calling thread until the task finishes.
				updateTask?.Wait();
				details = DataService.Instance.GetMachineGroupDetails(GroupId, TimerUpdateService.Instance.Interval);
			}
			else if (details == null)
			{
				await DataService.Instance.UpdateMachineGroupDetails(GroupId, TimerUpdateService.Instance.Interval);
				details = DataService.Instance.GetMachineGroupDetails(GroupId, TimerUpdateService.Instance.Interval);
			}

			// FirstOrDefault gives null when no entry has this MachineId, and that null then
			// leaves the controls unchanged.
			Device.BeginInvokeOnMainThread(() => Details = details?.Where(w => w.ID == MachineId).FirstOrDefault());

			// Held weakly, and subscribed once however often Load is called.
			DataService.Instance.MachineGroupDetailsUpdated -= detailsUpdated;
			DataService.Instance.MachineGroupDetailsUpdated += detailsUpdated;
		}

		private void Data_MachineGroupDetailsUpdated(int groupId, TimeInterval timeIntervalId, List<MachineGroupDetails> newDetails)
		{
			Device.BeginInvokeOnMainThread(() =>
			{
				// Updates for other groups, for other intervals, or while another machine is
				// selected are ignored.
				if (groupId == GroupId && timeIntervalId == TimerUpdateService.Instance.Interval && MachineCarouselControl.SelectedMachineId == MachineId)
					// update current machine only
					Details = newDetails.Where(w => w.ID == MachineId).FirstOrDefault();
			});
		}

		public void RaiseErrorDetailTapped()
		{
			MachineCarouselControl.RaiseErrorDetailTapped(GroupId, Details);
		}

		void AutoUpdateHandler(TimeInterval interval)
        {
			// Timer-driven updates pass true, which skips the selected-machine check in
			// UpdateInterval.
			UpdateInterval(interval, true);
        }

		/// <summary>
		/// An unknown status code matches no case and leaves every span unchanged.
		/// </summary>
		private void SetSpan(string code, int value)
		{
			switch (code)
			{
				case "A":
					automaticSpan.Text = value.ToString();
					break;
				case "E":
					disruptionSpan.Text = value.ToString();
					break;
				case "O":
					stopSpan.Text = value.ToString();
					break;
				case "S":
					serviceSpan.Text = value.ToString();
					break;
				case "D":
					shutdownSpan.Text = value.ToString();
					break;
				default:
					break;
			}
		}

		// reload data on time interval update,
		// not using BindingContext property, because this would
		// trigger a reload for all instances of MachineControl
		public async void UpdateInterval(TimeInterval interval, bool autoUpdate = false)
		{
			// check if current machine details are assigned,
			// if it's the same machine (e.g. when interval update is triggered)
			if ((MachineCarouselControl?.SelectedMachineId == Details?.ID) || autoUpdate)
			{
				// Nullable comparison: with no carousel and no Details, both sides are null and
				// compare equal, so this branch runs. The new data comes back through the
				// MachineGroupDetailsUpdated event and not from this call.
				await DataService.Instance.UpdateMachineGroupDetails(GroupId, interval);
				TimerUpdateService.Instance.SetUpdateFunction(AutoUpdateHandler);
			}
			else if (Details == null)
			{
				// Reached only when another machine is selected and nothing has been loaded yet.
				await Load(null);
			}
		}

		// update machine control data binding
		private async void UpdateDetails(MachineGroupDetails details)
		{
			if (details == null) return;

			lblHeader.Text = details.Name;

			// The table is built on the first call; later calls only refresh its values.
			if(productionTable.IsBuilt)
			{
				await productionTable.UpdateValuesOnly(details);
			}
			else
			{
				productionTable.Build(details, ProductionTableMode.Normal, true);
			}

			// Waits for the previous Populate, including its trailing delay, before starting the
			// next one.
			await populateTask;
			populateTask = Populate(details);
		}

		// update controls on binding changed
		private async Task Populate(MachineGroupDetails details)
		{
			suppressDetailPropertyChanged = true;
			this.Details = details;
			suppressDetailPropertyChanged = false;

			efficiencySpan.Text = details.Efficiency.ToString();
			circleChart.UpdateValues(details.Target, details.Actual, details.Set);

			// Positions 0 to 4 start as unfilled. Each known status removes its position, and the
			// rest get 0. For example, if Statistics holds only A and E, the three remaining
			// positions are set to 0 through the key at that position.
			var idx = Enumerable.Range(0, 5).ToList();
			foreach (var c in details.Statistics)
			{
				try
				{
					// A code missing from the map throws here. The catch then skips it, so that
					// code neither sets a span nor removes a position.
					var i = BarChartExtensions.PartIndexMap[c.StatusCode];
					SetSpan(c.StatusCode, c.Percentage);
					idx.Remove(i);
				}
				catch
				{
					; // oops...unexpected code
				}
			}

			foreach (var c in idx)
			{
				SetSpan(BarChartExtensions.PartIndexMap.ElementAt(c).Key, 0);
			}

			lblStatus.Text = details.LastStatusString;
			lblStatus.TextColor = ColorHelper.GetColorFromStatusCode(details.LastStatusCode);
			this.noDataIcon.IsVisible = !details.IncludesTData;

			// update error box
			if (details.Notifications?.Count > 0)
			{
				this.errorGrid.IsVisible = true;
				// Prefers the newest notification by Begin that has no Duration. It falls back to
				// the newest of all notifications when there is none or its message is empty.
				string text = details.Notifications.Where(w => !w.Duration.HasValue)
													.OrderByDescending(o => o.Begin)
													.FirstOrDefault()?.Message;
				if (string.IsNullOrEmpty(text))
					text = details.Notifications.OrderByDescending(o => o.Begin).FirstOrDefault()?.Message;

				this.errorMessage.Text = text;
			}
			else
				this.errorGrid.IsVisible = false;

			barChart.UpdateValues(details.Statistics);

			// Keeps the task pending for 2.7 seconds, so the next chained Populate starts no
			// earlier than that.
			await Task.Delay(2700);
		}

		private static void Details_PropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var m = bindable as MachineControl;
			if (!m.suppressDetailPropertyChanged)
				m?.UpdateDetails(newValue as MachineGroupDetails);
		}

		private static void MachineCarouselControl_PropertyChanged(BindableObject bindable, object oldValue, object newValue)
		{
			var newCarousel = newValue as MachineCarouselControl;
            var oldCarousel = oldValue as MachineCarouselControl;

            // The handlers are removed from the old carousel before they are added to the new one,
            // so only the current carousel drives this control.
            if (bindable is MachineControl ct)
            {
                if(oldCarousel != null)
                {
                    oldCarousel.OnTimeUpdate -= ct.UpdateInterval;
                    oldCarousel.OnCarouselSelectedItemChanged -= ct.OnCarouselSelectedItemChanged;
                }
                    
                if (newCarousel != null)
                {
                    newCarousel.OnTimeUpdate += ct.UpdateInterval;
                    newCarousel.OnCarouselSelectedItemChanged += ct.OnCarouselSelectedItemChanged;
                }
            }
		}

        private async void OnCarouselSelectedItemChanged(TimeInterval interval, MachineGroupDetails d)
        {
            if (MachineCarouselControl?.SelectedMachineId == Details?.ID) // update only selected machine
			{
				// Jumps back to the top without animation before the data is refreshed.
				await this.scroll.ScrollToAsync(0, 0, false);
				this.UpdateInterval(interval, false);
            }
        }
    }
}
