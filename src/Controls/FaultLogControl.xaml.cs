/*
 * Shows one machine's notifications in a list, newest first, and refreshes them when the data
 * service reports new details for this control's group. The data constructor stores the group ID
 * and details and fills the list at once. UpdateInterval only asks the data service to refetch.
 * The new data arrives later through the MachineGroupDetailsUpdated event, whose handler runs on
 * the main thread and keeps only the entry for the shown machine.
 */
using System;
using ObraVan.Common;
using ObraVan.Services;
using Xamarin.Forms;
using System.Linq;
using ObraVan.Model;
using System.Collections.Generic;

namespace ObraVan.Controls
{
    public partial class FaultLogControl : ContentView, ITimeAware, ITrackedScreen
    {
        private int GID;
        MachineGroupDetails Details;
        double MessageWidth;
        public string ScreenName { get { return TrackingService.ScreenFaultLog; } }
        public FaultLogControl()
        {
            InitializeComponent();
            // The wrapped delegate is kept in detailsUpdated so the finalizer can unsubscribe that
            // same instance; a freshly wrapped delegate might not match the subscription.
            DataService.Instance.MachineGroupDetailsUpdated += detailsUpdated = WeakHandler.Of<int, TimeInterval, List<MachineGroupDetails>>(Instance_MachineGroupDetailsUpdated);
        }

        readonly Action<int, TimeInterval, List<MachineGroupDetails>> detailsUpdated;

        ~FaultLogControl()
        {
            DataService.Instance.MachineGroupDetailsUpdated -= detailsUpdated;
        }

        /// <summary>
        /// Runs for every group's update, so only this group's update for the interval currently
        /// selected is applied, and only the entry whose ID matches the shown details.
        /// </summary>
        private void Instance_MachineGroupDetailsUpdated(int groupId, TimeInterval timeIntervalId, List<MachineGroupDetails> newDetails)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                // Updates for other groups, or for an interval other than the timer service's
                // current one, are ignored.
                if (groupId == GID && timeIntervalId == TimerUpdateService.Instance.Interval)
                {
                    // If no entry matches, update is null and Populate sets ItemsSource to null,
                    // which empties the list.
                    var update = newDetails.Where(w => w.ID == Details?.ID).FirstOrDefault();
                    Populate(update);
                }
            });

        }

        public FaultLogControl(int groupID, MachineGroupDetails details)
            : this()
        {
            this.GID = groupID;
            this.Details = details;
            Populate(details);
        }

        private void AutoUpdateHandler(TimeInterval interval)
        {
            // Timer-driven refreshes are forwarded with autoUpdate set to true.
            UpdateInterval(interval, true);
        }

        public async void UpdateInterval(TimeInterval interval, bool autoUpdate = false)
        {
            // The fetched data is not read here; it comes back through the update event handled
            // above.
            await DataService.Instance.UpdateMachineGroupDetails(GID, interval);
        }


        private void Populate(MachineGroupDetails details)
        {
            Details = details;
            if (itemsControl != null)
            {
                // 32 is taken off the list width, so a 400-wide list gives messages 368.
                MessageWidth = itemsControl.Width - 32;
            }
            else
            {
                MessageWidth = App.Current.MainPage.Width - 32;
            }
            // Each notification carries the width so its item template can size the message text;
            // the query is lazy and is enumerated by the list.
            itemsControl.ItemsSource = details?.Notifications?.OrderByDescending(o => o.Begin).Select(s => new NotificationViewModel() { Notification = s, MessageWidth = MessageWidth });
        }
    }

    public class NotificationViewModel
    {
        public Notification Notification { get; set; }
        public double MessageWidth { get; set; }
    }
}
