/*
 * A base page that applies the app's shared control template and holds the values that template
 * shows: a header text, menu and help commands, a popup view and a message overlay for offline or
 * disconnected states. The constructor wires the commands to the navigation service and subscribes
 * handlers to the API service's connection events. Those handlers fill in the overlay text and
 * toggle its visibility. Subclasses open and close the popup through ShowOverlay and CloseOverlay.
 */
using System;
using ObraVan.Services;
using Xamarin.Forms;

namespace ObraVan.Common
{
    public class BaseContentPage : ContentPage
    {
        public string HeaderText => (string)GetValue(HeaderTextProperty);

        /// <summary>
        /// The page declares no setter, so this default applies unless the property is set through
        /// SetValue, a style or a binding.
        /// </summary>
        public static readonly BindableProperty HeaderTextProperty = BindableProperty.Create("HeaderText", typeof(string), typeof(BaseContentPage), "Control Template Demo App", BindingMode.OneWay);

        public Command MenuCommand
        {
            get { return (Command)GetValue(MenuCommandProperty); }
            set { SetValue(MenuCommandProperty, value); }
        }

        public static readonly BindableProperty MenuCommandProperty = BindableProperty.Create("MenuCommand", typeof(Command), typeof(BaseContentPage), null, BindingMode.OneWay);

        public Command HelpCommand
        {
            get { return (Command)GetValue(HelpCommandProperty); }
            set { SetValue(HelpCommandProperty, value); }
        }

        public static readonly BindableProperty HelpCommandProperty = BindableProperty.Create("HelpCommand", typeof(Command), typeof(BaseContentPage), null, BindingMode.OneWay);

        /// <summary>
        /// The plain properties below raise PropertyChanged with their own names, so bindings in
        /// the control template refresh when they change.
        /// </summary>
        private View popupView;

        public View PopupView
        {
            get { return popupView; }
            set 
            { 
                popupView = value;
                OnPropertyChanged("PopupView");
            }
        }
        private bool isPopupVisible;
        public bool IsPopupVisible
        {
            get { return isPopupVisible; }
            set 
            { 
                isPopupVisible = value;
                OnPropertyChanged("IsPopupVisible");
            }
        }
        private string messageOverlayMessageText;
        public string MessageOverlayMessageText
        {
            get { return messageOverlayMessageText; }
            set
            {
                messageOverlayMessageText = value;
                OnPropertyChanged("MessageOverlayMessageText");
            }
        }

        private string messageOverlayMessageInfo;
        public string MessageOverlayMessageInfo
        {
            get { return messageOverlayMessageInfo; }
            set
            {
                messageOverlayMessageInfo = value;
                OnPropertyChanged("MessageOverlayMessageInfo");
            }
        }

        private bool isMessageOverlayVisible;

        public bool IsMessageOverlayVisible
        {
            get { return isMessageOverlayVisible; }
            set
            {
                isMessageOverlayVisible = value;
                OnPropertyChanged("IsMessageOverlayVisible");
            }
        }

        public BaseContentPage()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            // Needs a ControlTemplate under the key BasePageTemplate in the application resources.
            // If that key holds any other type, the cast yields null and the page gets no
            // template.
            ControlTemplate = App.Current.Resources["BasePageTemplate"] as ControlTemplate;

            MenuCommand = new Command(() =>
            {
                NavigationService.Instance.MenuOpen = true;
            });

            HelpCommand = new Command(() =>
            {
                NavigationService.Instance.ShowHelp();
            });
            // Handlers are attached to the ApiService singleton here, held weakly so that a closed
            // page can be collected, and detached in the finalizer.
            ApiService.Instance.OfflineStatusChanged += offlineStatusChanged = WeakHandler.Of<bool, DateTime>(Instance_OfflineStatusChanged);
            ApiService.Instance.BackendConnectionChanged += backendConnectionChanged = WeakHandler.Of<bool, DateTime>(Instance_BackendConnectionChanged);
        }

        /// <summary>
        /// The wrapped delegates are kept so the finalizer can remove these same instances.
        /// Removing a newly created wrapper would detach nothing.
        /// </summary>
        readonly Action<bool, DateTime> offlineStatusChanged, backendConnectionChanged;

        ~BaseContentPage()
        {
            ApiService.Instance.OfflineStatusChanged -= offlineStatusChanged;
            ApiService.Instance.BackendConnectionChanged -= backendConnectionChanged;
        }

        /// <summary>
        /// Both connection handlers write the same three overlay properties, so the event raised
        /// last decides the text and whether the overlay shows. For example, an offline event
        /// carrying false hides an overlay that a disconnect had shown.
        /// </summary>
        private void Instance_OfflineStatusChanged(bool isOffline, DateTime changedAt)
        {
            this.MessageOverlayMessageText = LocalizationService.Instance.GetLocalizedString("nav_offline");
            // The time of the change follows the localized label in year-month-day hour:minute
            // form.
            this.MessageOverlayMessageInfo = $"{LocalizationService.Instance.GetLocalizedString("nav_lastUpdate")} {changedAt:yyyy-MM-dd HH:mm}";
            this.IsMessageOverlayVisible = isOffline;
        }
        private void Instance_BackendConnectionChanged(bool isDisconnected, DateTime changedAt)
        {
            this.MessageOverlayMessageText = LocalizationService.Instance.GetLocalizedString("nav_disconnected");
            this.MessageOverlayMessageInfo = $"{LocalizationService.Instance.GetLocalizedString("nav_lastUpdate")} {changedAt:yyyy-MM-dd HH:mm}";
            // The overlay is visible while the backend is disconnected.
            this.IsMessageOverlayVisible = isDisconnected;
        }

        /// <summary>
        /// The view is set before the flag, so the template already has content when the popup
        /// becomes visible. CloseOverlay clears the view as well as hiding it.
        /// </summary>
        public void ShowOverlay(View view)
        {
            PopupView = view;
            IsPopupVisible = true;
        }

        public void CloseOverlay()
        {
            PopupView = null;
            IsPopupVisible = false;
        }
    }
}
