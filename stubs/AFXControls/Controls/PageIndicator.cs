// Stands in for the AFXControls library: its page dots.
using System.Collections;
using Xamarin.Forms;

namespace AFXControls.Controls
{
    /// <summary>
    /// A row of one dot image per item of ItemsSource: ActiveImage at SelectedIndex, InactiveImage
    /// elsewhere.
    /// </summary>
    public class PageIndicator : StackLayout
    {
        ImageSource activeImage;
        ImageSource inactiveImage;
        IEnumerable itemsSource;
        int selectedIndex;

        public PageIndicator()
        {
            Orientation = StackOrientation.Horizontal;
        }

        public ImageSource ActiveImage
        {
            get { return activeImage; }
            set { activeImage = value; Redraw(); }
        }

        public ImageSource InactiveImage
        {
            get { return inactiveImage; }
            set { inactiveImage = value; Redraw(); }
        }

        public IEnumerable ItemsSource
        {
            get { return itemsSource; }
            set { itemsSource = value; Redraw(); }
        }

        public int SelectedIndex
        {
            get { return selectedIndex; }
            set { selectedIndex = value; Redraw(); }
        }

        void Redraw()
        {
            Children.Clear();
            if (itemsSource == null)
            {
                return;
            }
            int index = 0;
            foreach (var item in itemsSource)
            {
                Children.Add(new Image { Source = index == selectedIndex ? activeImage : inactiveImage });
                index++;
            }
        }
    }
}
