/*
 * Code-behind for a XAML-compiled page derived from BaseContentPage, building its markup in the
 * constructor.
 */
using ObraVan.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using ObraVan.ViewModels;

namespace ObraVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainPage : BaseContentPage
    {
        public MainPage()
        {
            // Builds the page's XAML content, so named elements are usable only after this call.
            InitializeComponent();
        }
    
        protected override async void OnAppearing()
        {
            
        }
    }
}
