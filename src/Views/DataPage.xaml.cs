/*
 * Drives a drill-down from a list of units to a unit overview, a machine group section, a machine
 * carousel and a fault log. Each tap handler claims IsNavigationBusy, fades out the current view,
 * starts a data refresh for AppBar's interval, builds the next control around that pending task
 * and pushes it onto NavBar. Views that NavBar reports through OnViewChanged are swapped into
 * contentContainer by SwitchView and animated in. Interval changes from AppBar go to the current
 * view if it is ITimeAware. Each tutorial overlay appears only while its first-visit setting is
 * still true.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ObraVan.Common;
using ObraVan.Controls;
using ObraVan.Model;
using ObraVan.Services;
using ObraVan.Views.Tutorial;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObraVan.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class DataPage : BaseContentPage
	{
		/// <summary>
		/// Set on the first OnAppearing so that later appearances do not rebuild the unit list.
		/// </summary>
		private bool isBuilt;

		public View CurrentView { get; private set; }
		/// <summary>
		/// Set true by each tap handler and cleared by SetIndicator(false). While it is true, taps
		/// are ignored and the back button is consumed.
		/// </summary>
		public bool IsNavigationBusy { get; private set; }

		/// <summary>
		/// Length of the hide and show animations in milliseconds.
		/// </summary>
		private uint duration = 200;

		public DataPage()
		{
			InitializeComponent();
			BindingContext = this;

			NavBar.OnViewChanged += NavBar_OnViewChanged;
			AppBar.OnIntervalChanged += AppBar_OnIntervalChanged;
			TimerUpdateService.Instance.RegisterAppBar(AppBar);
			TimerUpdateService.Instance.Interval = TimeInterval.HOUR;
		}

		~DataPage()
		{
			NavBar.OnViewChanged -= NavBar_OnViewChanged;
			AppBar.OnIntervalChanged -= AppBar_OnIntervalChanged;
		}

		protected override async void OnAppearing()
		{
			base.OnAppearing();
			if (!isBuilt)
			{
				// Set before the first await so that appearing again during the load does not
				// start a second build.
				isBuilt = true;

				SetIndicator(true);

				if (AuthService.Instance.LoginData != null)
				{
					// Awaited so that Units holds fresh data before it is read on the next line.
					await DataService.Instance.UpdateUnits();

					var units = DataService.Instance.Units;

					// One value refresh is started per unit without awaiting it. Build receives
					// the pending tasks and runs on a worker thread, so the home view is pushed at
					// once.
					var tlist = new List<Task>();

					foreach (Unit unit in units)
					{
						tlist.Add(DataService.Instance.UpdateUnitValues(unit.ID, AppBar.Interval));
					}

					var uc = new UnitScrollControl();
					Task.Run(() => uc.Build(units, tlist));
					uc.UnitTapped += Unit_Tapped;
					NavBar.SetHome(uc);

					if (SettingsService.Instance.UnitFirstVisit)
					{
						// The flag is cleared before the overlay is shown, so the tutorial appears
						// only once.
						SettingsService.Instance.UnitFirstVisit = false;
						ShowOverlay(new UnitTutorial());
					}
				}

				SetIndicator(false);
			}
		}

		private async void Unit_Tapped(Unit unit)
		{
			if (!IsNavigationBusy)
			{
				IsNavigationBusy = true;

				// Does nothing while CurrentView is still null.
				await HideView(CurrentView);

				SetIndicator(true);

				var updateTask = DataService.Instance.UpdateSections(unit.ID, AppBar.Interval);

				var overview = new UnitOverviewControl(unit);
				Task.Run(() => overview.Load(updateTask));
				overview.MachineGroupSelected += Overview_MachineGroupSelected;
				NavBar.PushView(overview, unit.Name);

				// Also clears IsNavigationBusy, which ends the lock taken at the start of this
				// handler.
				SetIndicator(false);

				if (SettingsService.Instance.UnitOverviewFirstVisit)
				{
					SettingsService.Instance.UnitOverviewFirstVisit = false;
					ShowOverlay(new UnitOverviewTutorial());
				}
			}
		}

		/// <summary>
		/// While navigation is busy the press is consumed. Otherwise a successful pop of NavBar's
		/// stack consumes it, and only an unsuccessful pop falls through to the default behaviour.
		/// </summary>
		protected override bool OnBackButtonPressed()
		{
			if (!IsNavigationBusy)
			{
				if (NavBar.PopStack())
				{
					return true;
				}
			}
			else
			{
				return true;
			}
			return base.OnBackButtonPressed();
		}

		private async void Overview_MachineGroupSelected(MachineGroup mg, int sectionId)
		{
			if (!IsNavigationBusy)
			{
				IsNavigationBusy = true;
				await HideView(CurrentView);
				SetIndicator(true);

				var updateTask = DataService.Instance.UpdateMachineGroupDetails(mg.ID, AppBar.Interval);

				var section = new SectionControl(mg, sectionId);
				Task.Run(() => section.LoadForMachineGroupView(updateTask));
				section.MachineDetailSelected += Section_MachineDetailSelected;
				NavBar.PushView(section, mg.Name);
				SetIndicator(false);

				if (SettingsService.Instance.MachineGroupFirstVisit)
				{
					SettingsService.Instance.MachineGroupFirstVisit = false;
					ShowOverlay(new MachineGroupTutorial());
				}
			}
		}

		private async void Section_MachineDetailSelected(int groupID, List<MachineGroupDetails> details, int idx)
		{
			if (!IsNavigationBusy)
			{
				IsNavigationBusy = true;
				await HideView(CurrentView);
				SetIndicator(true);

				// The details arrive for whatever interval they were loaded with. When that
				// differs from the timer's interval, they are refreshed and read again, so the
				// carousel opens on the current interval.
				if (details.FirstOrDefault().TimeIntervalID != (int)TimerUpdateService.Instance.Interval)
				{
					await DataService.Instance.UpdateMachineGroupDetails(groupID, TimerUpdateService.Instance.Interval);
					details = DataService.Instance.GetMachineGroupDetails(groupID, TimerUpdateService.Instance.Interval);
				}

				var c = new MachineCarouselControl(groupID, details, idx);
				c.ErrorDetailTapped += MachineControl_ErrorDetailTapped;
				c.OnCarouselSelectedItemChanged += MachineCarousel_OnCarouselSelectedItemChanged;
				// If idx is out of range the label is null.
				NavBar.PushView(c, details.ElementAtOrDefault(idx)?.Name);
				SetIndicator(false);

				if (SettingsService.Instance.MachineDetailFirstVisit)
				{
					SettingsService.Instance.MachineDetailFirstVisit = false;
					ShowOverlay(new MachineTutorial());
				}
			}
		}

		private void MachineCarousel_OnCarouselSelectedItemChanged(TimeInterval interval, MachineGroupDetails details)
		{
			// Keeps the navigation label in step with the carousel item and logs the interval in
			// lower case.
			NavBar.ChangeCurrentViewNavigationLabel(details.Name);
			TrackingService.Instance.LogEvent(
				TrackingService.ScreenMachine,
				interval.ToString().ToLower(),
				TrackingService.PTInterval);
		}

		private async void MachineControl_ErrorDetailTapped(int groupID, MachineGroupDetails detail)
		{
			if (!IsNavigationBusy)
			{
				IsNavigationBusy = true;
				await HideView(CurrentView);
				SetIndicator(true);
				var c = new FaultLogControl(groupID, detail);
				NavBar.PushView(c, LocalizationService.Instance.GetLocalizedString("nav_faultLog"));
				SetIndicator(false);
			}
		}

		private async void NavBar_OnViewChanged(View view)
		{
			// Null views are ignored. After the switch the view is brought to AppBar's current
			// interval.
			if (view != null)
			{
				await SwitchView(view);
				(view as ITimeAware)?.UpdateInterval(AppBar.Interval, false);
			}
		}

		private void AppBar_OnIntervalChanged(TimeInterval interval)
		{
			if (CurrentView != null && CurrentView is ITimeAware)
			{
				(CurrentView as ITimeAware).UpdateInterval(interval, false);
			}
		}

		private async Task HideView(View view)
		{
			// The slide distance is a quarter of the container height. For example, a height of
			// 800 gives 200.
			var y = contentContainer.Height * 0.25;

			if (view != null)
			{
				// Animation errors are swallowed so that the view is still hidden and disabled
				// below.
				try
				{
					await Task.WhenAll(
						view.TranslateTo(0, y, duration, Easing.CubicOut),
						view.FadeTo(0, duration, Easing.CubicOut));
				}
				catch (Exception)
				{
				}

				view.IsVisible = false;
				view.IsEnabled = false;
			}
		}

		private async Task ShowView(View view)
		{
			var y = contentContainer.Height * 0.25;
			
			// Puts the view at the start of the animation before it becomes visible, so it fades
			// and slides in from below.
			view.Opacity = 0;
			view.TranslationY = y;
			view.IsVisible = true;

			try
			{
				await Task.WhenAll(
					view.FadeTo(1, duration, Easing.CubicIn),
					view.TranslateTo(0, 0, duration, Easing.CubicIn));
			}
			catch (Exception)
			{
			}

			view.IsEnabled = true;
			// A view that is not ITrackedScreen is passed to LogScreen as null.
			TrackingService.Instance.LogScreen(view as ITrackedScreen,AppBar.Interval);
		}

		private async Task SwitchView(View view)
		{
			// Each removal is queued rather than done here, so the collection is not changed while
			// it is being enumerated.
			foreach (View element in contentContainer.Children)
			{
				Device.BeginInvokeOnMainThread(() =>
				{
					contentContainer.Children.Remove(element);
				});
			}

			// The view is added before it is shown, after the queued removals, so its
			// animation is seen.
			Device.BeginInvokeOnMainThread(() =>
			{
				if (!contentContainer.Children.Contains(view))
				{
					contentContainer.Children.Add(view);
				}
			});

			await ShowView(view);

			// CurrentView changes only after the show animation has finished.
			CurrentView = view;
		}

		private void SetIndicator(bool enabled)
		{
			proggi.IsVisible = enabled;
			proggi.IsRunning = enabled;
			proggi.IsEnabled = enabled;
			// The spinner and the navigation lock always switch together.
			IsNavigationBusy = enabled;
		}

		public void ShowBottomShadow(bool isVisible)
		{
			bottomShadow.IsVisible = isVisible;
		}
	}
}
