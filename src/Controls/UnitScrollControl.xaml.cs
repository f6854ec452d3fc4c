/*
 * Lists all units as a stack of unit controls and rebuilds that stack when the data service
 * reports a different set of units. Build creates one control per unit and starts its load with
 * the matching update task. UpdateInterval refreshes the units and reports the interval through
 * OnTimeUpdate.
 */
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
    public partial class UnitScrollControl : ContentView, ITimeAware, ITrackedScreen
    {
        private List<Unit> units;
        public string ScreenName { get => TrackingService.ScreenUnits; }

        public UnitScrollControl()
        {
            InitializeComponent();
            TimerUpdateService.Instance.SetUpdateFunction(AutoUpdateHandler);
            unitsUpdated = WeakHandler.Of<List<Unit>>(Data_UnitsUpdated);
        }

        private readonly Action<List<Unit>> unitsUpdated;

        ~UnitScrollControl()
        {
            DataService.Instance.UnitsUpdated -= unitsUpdated;
        }
        public event Action<Unit> UnitTapped;
        public event Action<TimeInterval, bool> OnTimeUpdate;

        public void Build(List<Unit> unitlist, List<Task> unitValueUpdateTasks)
        {
            units = unitlist;
            if (units != null)
            {
                Device.BeginInvokeOnMainThread(() => stack.Children.Clear());

                // When a task list is given, it must hold at least one task per unit, because task
                // i is passed to the control for unit i.
                for (int i = 0; i < units.Count; i++)
                {
                    UnitControl uc = new UnitControl(units[i], this);
                    Device.BeginInvokeOnMainThread(() => stack.Children.Add(uc));
                    uc.Load(unitValueUpdateTasks?[i]);
                }
            }
            // Held weakly, and added once however often Build is called.
            DataService.Instance.UnitsUpdated -= unitsUpdated;
            DataService.Instance.UnitsUpdated += unitsUpdated;
        }

        private void AutoUpdateHandler(TimeInterval interval)
        {
            UpdateInterval(interval, true);
        }
        public async void UpdateInterval(TimeInterval interval, bool autoUpdate = false)
        {
            await DataService.Instance.UpdateUnits();
            // Raised after the refresh completes, with autoUpdate true when the call came from the
            // timer.
            OnTimeUpdate?.Invoke(interval, autoUpdate);
            TimerUpdateService.Instance.SetUpdateFunction(AutoUpdateHandler);
        }

        public void RaiseUnitTapped(Unit unit)
        {
            UnitTapped?.Invoke(unit);
        }

        /// <summary>
        /// Compares unit IDs only. For old units 1, 2, 3 and new units 1, 2, 4, the missing 4
        /// triggers a rebuild, while new units 3, 2, 1 leave the controls as they are. A rebuild
        /// passes no tasks, so each control loads without one.
        /// </summary>
        private void Data_UnitsUpdated(List<Unit> newUnits)
        {
            var ids = units?.Select(s => s.ID);
            var newids = newUnits.Select(s => s.ID);
            if (ids == null || ids.Count() != newids.Count())
            {
                Build(newUnits, null);
            }
            else
            {
                foreach (int id in newids)
                {
                    if (!ids.Contains(id))
                    {
                        Build(newUnits, null);
                        return;
                    }
                }
            }
        }
    }
}
