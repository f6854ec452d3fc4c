// Stands in for the AFXControls library: its label with a line limit (Label.MaxLines of
// Xamarin.Forms 5 does that now).
using Xamarin.Forms;

namespace AFXControls.Controls
{
    /// <summary>
    /// A label whose text, cut to MaxLines, ends with an ellipsis.
    /// </summary>
    public class ExtendedLabel : Label
    {
        public ExtendedLabel()
        {
            LineBreakMode = LineBreakMode.TailTruncation;
        }
    }
}
