/*
 * Backs the push settings screen. Load builds the level and period picker lists from the
 * NotificationLevel and NotificationPeriod enums with localized names, while it fetches the user's
 * data at the same time. Once both are done, it preselects the stored choices or the defaults.
 * UpdateSettings posts whatever is selected and alerts on failure. A command hands off to the
 * platform's own push settings. Selections only hold list items after Load has finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ObraVan.Common;
using ObraVan.Model;
using ObraVan.Services;
using Xamarin.Forms;

namespace ObraVan.ViewModels
{
    public class PushSettingsViewModel : ViewModelBase
    {
        /// <summary>
        /// Bound to the view and runs GotoSystemSettingsAction, which asks the platform helper from
        /// DependencyService to open the system screen.
        /// </summary>
        public Command GotoSystemSettings { get; set; }

        public PushSettingsViewModel()
        {
            GotoSystemSettings = new Command(GotoSystemSettingsAction);
        }

        List<PickerItem> notificationLevels;
        /// <summary>
        /// Load assigns this from inside Task.Run, so this setter and its change notification run
        /// on a pool thread.
        /// </summary>
        public List<PickerItem> NotificationLevels
        {
            get { return notificationLevels; }
            set
            {
                notificationLevels = value;
                RaisePropertyChanged(nameof(NotificationLevels));
            }
        }

        List<PickerItem> notificationPeriods;
        public List<PickerItem> NotificationPeriods
        {
            get { return notificationPeriods; }
            set
            {
                notificationPeriods = value;
                RaisePropertyChanged(nameof(NotificationPeriods));
            }
        }

        PickerItem selectedNotificationLevel;
        /// <summary>
        /// Holds an item of NotificationLevels; UpdateSettings sends its Value, or null while
        /// nothing is selected.
        /// </summary>
        public PickerItem SelectedNotificationLevel
        {
            get { return selectedNotificationLevel; }
            set
            {
                selectedNotificationLevel = value;
                RaisePropertyChanged(nameof(SelectedNotificationLevel));
            }
        }

        PickerItem selectedNotificationPeriod;
        public PickerItem SelectedNotificationPeriod
        {
            get { return selectedNotificationPeriod; }
            set
            {
                selectedNotificationPeriod = value;
                RaisePropertyChanged(nameof(SelectedNotificationPeriod));
            }
        }

        /// <summary>
        /// Starts true; Load sets it to false once user data has come back, and to true when not.
        /// </summary>
        bool loadError = true;
        public bool LoadError
        {
            get { return loadError; }
            set
            {
                loadError = value;
                RaisePropertyChanged(nameof(LoadError));
            }
        }



        void GotoSystemSettingsAction()
        {
            DependencyService.Get<IPlatformHelper>().GotoSystemPushSettings();
        }


       /// <summary>
       /// async void, so callers can't await it and see LoadError and the selections change later.
       /// The selection step must wait for both tasks, since it searches the lists the first task
       /// builds.
       /// </summary>
       internal async void Load()
        {
            User userdata = null;
            Task worker = Task.Run(() =>
            {
                // Level keys use the lower-cased member name, so a member Unit looks up
                // push_level_unit. Period keys below keep the name as is, so H24 looks up
                // push_period_H24.
                var levels = ((NotificationLevel[])Enum.GetValues(typeof(NotificationLevel)))
                    .Select(s => new PickerItem { Name = LocalizationService.Instance.GetLocalizedString($"push_level_{s.ToString().ToLower()}"), Value = (int)s });
                NotificationLevels = levels.ToList();

                var periods = ((NotificationPeriod[])Enum.GetValues(typeof(NotificationPeriod)))
                    .Select(s => new PickerItem { Name = LocalizationService.Instance.GetLocalizedString($"push_period_{s}"), Value = (int)s });
                NotificationPeriods = periods.ToList();
            });
            // The task writes the captured userdata local, and it is only read after WhenAll.
            Task getUserData = Task.Run(async () => { userdata = await ApiService.Instance.GetUserData(); });

            await Task.WhenAll(worker, getUserData);

            // A null result marks a failed load and returns with the lists filled but the
            // selections untouched.
            if (userdata == null)
            {
                LoadError = true;
                return;
            }
            LoadError = false;

            if (userdata.PushLevel != null)
            {
                // Compares the nullable stored level with the int Value; a stored number that
                // matches no item leaves the selection null.
                SelectedNotificationLevel = NotificationLevels.FirstOrDefault(w => w.Value == userdata.PushLevel);
            }
            else
            {
                // With no stored level, Unit is preselected.
                SelectedNotificationLevel = NotificationLevels.FirstOrDefault(w => w.Value == (int)NotificationLevel.Unit);
            }

            if (userdata.PushPeriod != null)
            {
                // Reads the backing field, which holds the same list as NotificationPeriods.
                SelectedNotificationPeriod = notificationPeriods.FirstOrDefault(w => w.Value == userdata.PushPeriod);
            }
            else
            {
                // With no stored period, 24 hours are preselected.
                SelectedNotificationPeriod = NotificationPeriods.FirstOrDefault(w => w.Value == (int)NotificationPeriod.H24);
            }

        }

        /// <summary>
        /// Either value may be null when nothing is selected. Any status other than 200, even
        /// another 2xx code, shows the localized failure alert, and the selections stay as the user
        /// left them.
        /// </summary>
        internal async void  UpdateSettings()
        {
            int status = await ApiService.Instance.PostUserPushSettings(selectedNotificationLevel?.Value, selectedNotificationPeriod?.Value);
            if (status != 200)
            {
                await App.Current.MainPage.DisplayAlert(LocalizationService.Instance.GetLocalizedString("alert_error"),
                            LocalizationService.Instance.GetLocalizedString("alert_push_setting_change_failed"),
                            LocalizationService.Instance.GetLocalizedString("alert_okay"));
            }
        }
    }


}
