/*
 * Hosts one MachineControl per machine of a group in a swipeable carousel with a page indicator,
 * and passes events up to the parent. The data constructor records the group, the details and the
 * timer service's current interval. It then starts a single fetch of group details and hands that
 * same task to every machine control, which loads on a background thread. Interval changes are
 * stored and rebroadcast through OnTimeUpdate. Selection changes are reported with the matching
 * details entry and mirrored in the indicator. Machine controls call RaiseErrorDetailTapped to
 * raise taps.
 */
using AFXControls.Controls;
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
    public partial class MachineCarouselControl : ContentView, ITimeAware, ITrackedScreen
    {
        internal List<MachineGroupDetails> details;

        public event Action<TimeInterval, bool> OnTimeUpdate;
        public event Action<TimeInterval, MachineGroupDetails> OnCarouselSelectedItemChanged;
        public event Action<int, MachineGroupDetails> ErrorDetailTapped;

        public string ScreenName { get { return TrackingService.ScreenMachine; } }

        private int groupID = 0;

        private TimeInterval currentInterval;

        public MachineCarouselControl()
        {
            InitializeComponent();
            carousel.SelectedIndexChanged += Carousel_SelectedIndexChanged;
        }
        ~MachineCarouselControl()
        {
            carousel.SelectedIndexChanged -= Carousel_SelectedIndexChanged;
        }
        public MachineCarouselControl(int groupID, List<MachineGroupDetails> details, int index = 0)
        {
            this.groupID = groupID;
            this.details = details;
            this.currentInterval = TimerUpdateService.Instance.Interval;
            // The carousel and indicator exist only after this call, so it must come before they
            // are used below.
            InitializeComponent();

            // One fetch serves all machines of the group instead of one request per child.
            var updateTask = DataService.Instance.UpdateMachineGroupDetails(groupID, currentInterval);

            foreach (var item in details)
            {
                var mc = new MachineControl(groupID, item.ID, this);
                Task.Run(() => mc.Load(updateTask)); //Load work intensive form data on a background thread
                carousel.Children.Add(mc);
            }

            // The selection is set before the handler is attached further down, so this initial
            // selection is not reported upward.
            carousel.SelectedIndex = index;
            pageIndicator.ActiveImage = ImageSource.FromFile("machine_dots_selected.png");
            pageIndicator.InactiveImage = ImageSource.FromFile("machine_dots_deselected.png");
            // The indicator shows one dot per carousel child.
            pageIndicator.ItemsSource = carousel.Children;
            pageIndicator.SelectedIndex = index;

            carousel.SelectedIndexChanged += Carousel_SelectedIndexChanged;
        }

        
        public void UpdateInterval(TimeInterval interval, bool autoUpdate = false)
        {
            // Kept so that later selection events report the interval in effect.
            this.currentInterval = interval;
            OnTimeUpdate?.Invoke(interval, autoUpdate);
        }

        /// <summary>
        /// Pass the carousel's selection change up the hierarchy
        /// </summary>
        private void Carousel_SelectedIndexChanged(int index)
        {
            
            
            // ElementAtOrDefault gives null when the index is outside the details list, so
            // listeners may receive a null details entry.
            OnCarouselSelectedItemChanged?.Invoke(currentInterval, details.ElementAtOrDefault(index));
            pageIndicator.SelectedIndex = index;
        }

        public void RaiseErrorDetailTapped(int groupId, MachineGroupDetails details)
        {
            this.ErrorDetailTapped?.Invoke(groupId, details);
        }

        public int SelectedMachineId
        {
            // The cast requires every carousel child to be a MachineControl, as the data
            // constructor adds them.
            get { return carousel.Children.Cast<MachineControl>().ElementAtOrDefault( carousel.SelectedIndex).MachineId;}
        }
    }
}
