/*
 * Root master-detail page whose menu always pops over content; it saves a fixed string and ignores
 * any state it loads.
 */
using Xamarin.Forms;
using ObraVan.Common;

namespace ObraVan.Views
{
    public partial class RootPage : MasterDetailPage, IResumable
    {
        public RootPage()
        {
            InitializeComponent();
            // Popover slides the master pane over the detail rather than splitting the screen.
            MasterBehavior = MasterBehavior.Popover;
        }

        public void LoadState(string state)
        {
        }

        public string SaveState()
        {
            return "nothing";
        }
    }
}
