/*
 * Lets the user pick one of four time intervals by tapping panels. The constructor maps each
 * interval to its active and inactive views from the XAML. It attaches one shared tap recognizer
 * to the inactive views only. A tap swaps which view of the old and new interval is visible,
 * stores the new interval and raises OnIntervalChanged.
 */
using System;
using AFXControls.Controls;
using System.Collections.Generic;
using Xamarin.Forms;

using Xamarin.Forms.Xaml;


namespace ObraVan.Controls
{
    public partial class TimeAppBar : ContentView
    {
        public TimeInterval Interval
        {
            get
            {
                return interval;
            }
        }

        public event Action<TimeInterval> OnIntervalChanged;

        private Dictionary<TimeInterval, View> activePanels = new Dictionary<TimeInterval, View>();
        private Dictionary<TimeInterval, View> inactivePanels = new Dictionary<TimeInterval, View>();

        /// <summary>
        /// The starting interval; the first tap hides this interval's active view.
        /// </summary>
        private TimeInterval interval = TimeInterval.HOUR;
        TapGestureRecognizer intervalTapHandler = new TapGestureRecognizer();
        public TimeAppBar()
        {
            InitializeComponent();

			activePanels[TimeInterval.HOUR] = hourPanelActive;
			activePanels[TimeInterval.DAY] = dayPanelActive;
			activePanels[TimeInterval.WEEK] = weekPanelActive;
			activePanels[TimeInterval.MONTH] = monthPanelActive;

			inactivePanels[TimeInterval.HOUR] = hourPanelInactive;
			inactivePanels[TimeInterval.DAY] = dayPanelInactive;
			inactivePanels[TimeInterval.WEEK] = weekPanelInactive;
			inactivePanels[TimeInterval.MONTH] = monthPanelInactive;
		  

			// One recognizer serves all inactive panels, so an active panel ignores taps.
			intervalTapHandler.Tapped += OnIntervalPanel_Tapped;
			foreach (View inactivePanel in inactivePanels.Values)
			{
				inactivePanel.GestureRecognizers.Add(intervalTapHandler);
			}
        }

		void OnIntervalPanel_Tapped(object sender, EventArgs e) {
            // Taps from anything but a Grid are ignored.
            Grid panel = sender as Grid;
            if (panel == null)
            {
                return;
            }

            // The tapped grid's column plus one is cast to TimeInterval; column 2 gives the value
            // 3.
            TimeInterval i = (TimeInterval)(((int)panel.GetValue(Grid.ColumnProperty)) + 1);

            // Re-selecting the current interval changes nothing and raises no event.
            if( i == interval)
            {
                return;
            }
      
			// Both intervals must have entries in the two dictionaries, or the lookups throw
			// KeyNotFoundException.
			DeactivatePanel(interval);
			ActivatePanel(i);

            interval = i;

            if (OnIntervalChanged != null)
            {
                OnIntervalChanged(i);
            }
        }

		private void DeactivatePanel(TimeInterval i)
		{
			inactivePanels[i].IsVisible = true;
			activePanels[i].IsVisible = false;
		}
		private void ActivatePanel(TimeInterval i)
		{
			inactivePanels[i].IsVisible = false;
			activePanels[i].IsVisible = true;
		}
    }
}
