// Stands in for the AFXControls library: its rounded box (BoxView.CornerRadius of Xamarin.Forms 5
// does that now).
using Xamarin.Forms;

namespace AFXControls.Controls
{
    public class RoundedBoxView : BoxView
    {
    }
}
