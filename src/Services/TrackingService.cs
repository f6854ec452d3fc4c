/*
 * Sends analytics events through a Firebase service obtained once through DependencyService,
 * unless tracking is switched off in settings. Screen logging uses a tracked screen's name as the
 * event name and can add the selected time interval as a parameter.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ObraVan.Common;
using ObraVan.Controls;
using Xamarin.Forms;

namespace ObraVan.Services
{
    public class TrackingService
    {
        private static TrackingService instance;
        public static TrackingService Instance => instance ?? (instance = new TrackingService());

        /// <summary>
        /// Parameter key under which the interval overload of LogScreen records the chosen
        /// interval.
        /// </summary>
        public static readonly string PTInterval = "interval";

        public static readonly string ScreenRegister = "Registration_View";
        public static readonly string ScreenUnits = "Unit_Overview";
        public static readonly string ScreenProcesses = "Process_Overview";
        public static readonly string ScreenProcessGroups = "Process_Groups_Overview";
        public static readonly string ScreenMachine = "Machine_View";
        public static readonly string ScreenFaultLog = "Faultlog";
        public static readonly string EventPersonInCharge = "Person_in_Charge";

        IFirebaseService firebase;

        private TrackingService()
        {
            firebase = DependencyService.Get<IFirebaseService>();
        }

        /// <summary>
        /// Being async void, this is fire-and-forget: callers return at once and the Firebase call
        /// runs on a thread-pool thread.
        /// </summary>
        public async void LogEvent(string eventName, string parameter = null, string parameterType = null)
        {
            if (!SettingsService.Instance.TrackingEnabled) return;
            // Nothing is logged when the logged-in username equals this fixed name; with no login
            // data the check passes and logging goes ahead.
            if (AuthService.Instance.LoginData?.Username == "JohnDoe") return;

            await Task.Run(() =>
            {
                var dict = new Dictionary<string, string>();
                // Without a parameter type the event is sent with an empty dictionary, not null.
                if (parameterType != null)
                {
                    dict.Add(parameterType, parameter);
                }
                firebase.LogEvent(eventName, dict);
            });
        }

        public void LogScreen(ITrackedScreen screen)
        {
            if (screen != null) LogEvent(screen.ScreenName);
        }

        public void LogScreen(ITrackedScreen screen, TimeInterval interval)
        {
            // The enum name is lowercased, so TimeInterval.HOUR is sent as "hour" under the key
            // "interval".
            if (screen != null) LogEvent(screen.ScreenName, interval.ToString().ToLower(), PTInterval);
        }
    }
}
