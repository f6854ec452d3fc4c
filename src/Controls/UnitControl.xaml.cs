/*
 * Shows one unit as a card with its name, person in charge, notification badge, efficiency figure,
 * value table and circle chart. Load reads the unit's values for the current interval from the
 * data service, first waiting on a pending load task or requesting a refresh when nothing is
 * cached, then builds the card and subscribes to value updates. Time changes from the scroll
 * control only ask the data service to refresh. The resulting UnitValuesUpdated event then either
 * builds the card for the first time or updates it in place. The finalizer removes both
 * subscriptions.
 */
using AFXControls.Controls;
using AFXControls.DependencyInterfaces;
using AFXControls.Extensions;
using System;
using System.Threading.Tasks;
using ObraVan.Common;
using ObraVan.Model;
using ObraVan.Services;
using Xamarin.Forms;

namespace ObraVan.Controls
{
	public partial class UnitControl : ContentView, ITimeAware
	{
		public Unit Unit { get; set; }
		public UnitScrollControl UnitScrollControl { get; set; }
		public UnitValues UnitValues { get; set; }

		/// <summary>
		/// Set true only by SetPageReady at the end of a successful Build, and decides whether an
		/// incoming update rebuilds the card or updates it in place.
		/// </summary>
		public bool IsBuilt { get; set; }

		public UnitControl(Unit unit, UnitScrollControl usc)
		{
			InitializeComponent();
			Unit = unit;
			UnitScrollControl = usc;

			// One recognizer is shared, so a tap on the header or on the content raises the same
			// unit-tapped event.
			var t = new TapGestureRecognizer();
			t.Tapped += Tap_Tapped;
			headerBox.GestureRecognizers.Add(t);
			contentGrid.GestureRecognizers.Add(t);

			// The wrapped delegates are kept in fields because unsubscribing needs the same
			// delegate instance that was added.
			usc.OnTimeUpdate += timeUpdated = WeakHandler.Of<TimeInterval, bool>(UpdateInterval);
			unitValuesUpdated = WeakHandler.Of<int, TimeInterval, UnitValues>(Data_UnitValuesUpdated);
		}

		private readonly Action<TimeInterval, bool> timeUpdated;
		private readonly Action<int, TimeInterval, UnitValues> unitValuesUpdated;

		~UnitControl()
		{
			DataService.Instance.UnitValuesUpdated -= unitValuesUpdated;
			UnitScrollControl.OnTimeUpdate -= timeUpdated;
		}


		public async void Load(Task dataLoadTask)
		{
			UnitValues = DataService.Instance.GetUnitValues(Unit.ID, TimerUpdateService.Instance.Interval);

			// Wait blocks the calling thread until the load finishes, and then the cache is read
			// again. If it is still null, Build shows nothing and the card stays in its loading
			// state until a matching update arrives.
			if (UnitValues == null && dataLoadTask != null)
			{
				dataLoadTask?.Wait();
				UnitValues = DataService.Instance.GetUnitValues(Unit.ID, TimerUpdateService.Instance.Interval);
			}
			else if (UnitValues == null)
			{
				// With no load task to wait on, a refresh is requested and the result is read back
				// from the cache.
				await DataService.Instance.UpdateUnitValues(Unit.ID, TimerUpdateService.Instance.Interval);
				UnitValues = DataService.Instance.GetUnitValues(Unit.ID, TimerUpdateService.Instance.Interval);
			}

			Build();

			// Subscribed after Build, so an update raised before this point is not delivered to
			// this card. The singleton holds the card only weakly.
			DataService.Instance.UnitValuesUpdated += unitValuesUpdated;
		}

		private void AutoUpdateHandler(TimeInterval interval)
		{
			UpdateInterval(interval, true);
		}

		private void Tap_Tapped(object sender, EventArgs e)
		{
			UnitScrollControl?.RaiseUnitTapped(Unit);
		}

		private async void Footer_Tapped(object sender, EventArgs e)
		{
			TrackingService.Instance.LogEvent(TrackingService.EventPersonInCharge);

			// With both contacts present the user chooses one. Cancel or dismissing the sheet
			// matches neither string, so nothing opens.
			if (!string.IsNullOrEmpty(Unit.PersonInChargeEmail) && !string.IsNullOrEmpty(Unit.PersonInChargePhone))
			{
				var call = LocalizationService.Instance.GetLocalizedString("unit_contact_call");
				var mail = LocalizationService.Instance.GetLocalizedString("unit_contact_mail");
				var action = await App.Current.MainPage.DisplayActionSheet(LocalizationService.Instance.GetLocalizedString("unit_contact_chooseAction"), LocalizationService.Instance.GetLocalizedString("unit_contact_cancel"), null, call, mail);

				await Task.Delay(200);

				if (action == mail)
				{
					OpenMailApp();
				}
				else if (action == call)
				{
					OpenDial();
				}
			}
			else if (!string.IsNullOrEmpty(Unit.PersonInChargeEmail))
			{
				OpenMailApp();
			}
			else if (!string.IsNullOrEmpty(Unit.PersonInChargePhone))
			{
				OpenDial();
			}
		}

		private void OpenDial()
		{
			DependencyService.Get<IContactService>().OpenDial(Unit.PersonInChargePhone);
		}

		private void OpenMailApp()
		{
			DependencyService.Get<IContactService>().OpenMailApp(Unit.PersonInChargeEmail);
		}

		public async Task Update(UnitValues values)
		{
			if (values == null)
				return;

			await XFDeviceExtensions.BeginInvokeOnMainThreadAsync(async () => 
			{
				// The old efficiency is read before UnitValues is replaced, so the animation
				// starts from the figure currently shown.
				var efficiencyOld = UnitValues.Efficiency;
				var efficiencyNew = values.Efficiency;

				UnitValues = values;
				badge.IsVisible = UnitValues.NotificationCount > 0;
				badge.Text = UnitValues.NotificationCount.ToString();
				noDataIcon.IsVisible = !values.IncludesTData;

				circleChart.UpdateValues(UnitValues.Target, UnitValues.Actual, UnitValues.Set);

				UpdateEfficiency(efficiencyNew, efficiencyOld);
				await Task.WhenAll(tblValue.UpdateValuesOnly(values));
			});
		}

		void UpdateEfficiency(double newValue, double oldValue)
		{
			// Counts the displayed efficiency from the old value to the new one, truncated to
			// whole numbers, for example 40 up to 75. The commit runs for 500 ms with a frame
			// every 30 ms.
			Animation animation = new Animation(
				v => { efficiencySpan.Text = ((int)v).ToString(); },
				oldValue,
				newValue,
				easing: Easing.CubicOut); 

			animation.Commit(this, "effSpan", 30, 500);
		}

		public void Build()
		{
			Device.BeginInvokeOnMainThread(() => 
			{
				// Without a unit or values nothing is drawn and IsBuilt stays false, so the next
				// matching update calls Build again.
				if (Unit != null && UnitValues != null)
				{
					lblName.Text = Unit.Name;
					lblPersonInCharge.Text = Unit.PersonInChargeName;
					imgPersonInCharge.Source = string.IsNullOrEmpty(Unit.PersonInChargeImage) ? ImageSource.FromFile("user_default.png") : Unit.PersonInChargeImage;

					badge.IsVisible = UnitValues.NotificationCount > 0;
					badge.Text = UnitValues.NotificationCount.ToString();
					noDataIcon.IsVisible = !UnitValues.IncludesTData;

					efficiencySpan.Text = UnitValues.Efficiency.ToString();

					tblValue.Build(UnitValues);
					circleChart.InitWithValues(UnitValues.Target, UnitValues.Actual, UnitValues.Set);

					SetPageReady(true);
				}
			});
		}


		public async void UpdateInterval(TimeInterval interval, bool autoUpdate = false)
		{
			// Only a refresh is requested here. The card changes later, when the data service
			// raises UnitValuesUpdated.
			await DataService.Instance.UpdateUnitValues(Unit.ID, interval);
		}

		private async void Data_UnitValuesUpdated(int unitId, TimeInterval timeIntervalId, UnitValues newUnitValue)
		{
			// Events for other units, or for an interval that is no longer the current one, are
			// ignored.
			if (unitId == Unit?.ID && timeIntervalId == TimerUpdateService.Instance.Interval)
			{
				if (IsBuilt)
				{
					await Update(newUnitValue);
				}
				else
				{
					UnitValues = newUnitValue;
					Build();
				}
			}
		}

		/// <summary>
		/// While not ready, the spinner and overlay cover the card.
		/// </summary>
		void SetPageReady(bool ready)
		{
			IsBuilt = ready;
			proggi.IsRunning = !ready;
			proggi.IsVisible = !ready;
			overlay.IsVisible = !ready;
		}
	}
}
