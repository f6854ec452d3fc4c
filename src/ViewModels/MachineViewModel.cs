/*
 * Turns one machine group's details into view values: a color from the last status code, whether
 * the error area shows, and the message of the newest notification that has no duration yet.
 */
using System.Linq;
using ObraVan.Common;
using ObraVan.Services;
using Xamarin.Forms;

namespace ObraVan.ViewModels
{
    public class MachineViewModel : ViewModelBase
    {
        public Model.MachineGroupDetails Details { get; set; }

        public Color StatusColor
        {
            get
            {
                return ColorHelper.GetColorFromStatusCode(Details?.LastStatusCode);
            }
        }

        public bool IsErrorGridVisible
        {
            get
            {
                // Visibility follows NotificationCount rather than the list itself, and null
                // Details counts as zero, so the area is hidden.
                return (Details?.NotificationCount ?? 0) > 0;
            }
        }

        public string ErrorText
        {
            get
            {
                // Only notifications without a Duration are considered, and the latest Begin wins;
                // null Details gives null text.
                return Details?.Notifications
                    .Where(w => !w.Duration.HasValue)
                    .OrderByDescending(o => o.Begin)
                    .FirstOrDefault()?.Message;
            }
        }
    }
}
