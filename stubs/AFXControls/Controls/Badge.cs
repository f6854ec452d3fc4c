// Stands in for the AFXControls library: its notification badge, drawn with Xamarin.Forms views.
using Xamarin.Forms;

namespace AFXControls.Controls
{
    /// <summary>
    /// A small red pill showing Text in white bold letters; it sizes to its text.
    /// </summary>
    public class Badge : Frame
    {
        readonly Label label = new Label
        {
            TextColor = Color.White,
            FontAttributes = FontAttributes.Bold,
            FontSize = 12,
            HorizontalTextAlignment = TextAlignment.Center,
            VerticalTextAlignment = TextAlignment.Center
        };

        public Badge()
        {
            BackgroundColor = Color.Red;
            CornerRadius = 10;
            HasShadow = false;
            Padding = new Thickness(6, 2);
            MinimumWidthRequest = 20;
            Content = label;
        }

        public string Text
        {
            get { return label.Text; }
            set { label.Text = value; }
        }
    }
}
