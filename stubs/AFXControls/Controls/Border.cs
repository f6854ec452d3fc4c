// Stands in for the AFXControls library: its Border control, drawn with Xamarin.Forms views.
using Xamarin.Forms;

namespace AFXControls.Controls
{
    /// <summary>
    /// A rectangular stroke of width Thickness in Color around the content, which is inset by the
    /// stroke; with HasShadow a ShadowColor rectangle at ShadowOpacity lies behind it, offset by
    /// ShadowX/ShadowY and ShadowSpread wider on each side (so an offset of 0/0 gives a halo).
    /// </summary>
    public class Border : ContentView
    {
        const double ShadowSpread = 2;

        readonly BoxView shadow = new BoxView { WidthRequest = 0, HeightRequest = 0 };
        readonly BoxView top = new BoxView { WidthRequest = 0, VerticalOptions = LayoutOptions.Start };
        readonly BoxView bottom = new BoxView { WidthRequest = 0, VerticalOptions = LayoutOptions.End };
        readonly BoxView left = new BoxView { HeightRequest = 0, HorizontalOptions = LayoutOptions.Start };
        readonly BoxView right = new BoxView { HeightRequest = 0, HorizontalOptions = LayoutOptions.End };
        readonly ContentPresenter presenter = new ContentPresenter();

        double thickness = 1;
        Color color = Color.Black;
        bool hasShadow;
        Color shadowColor = Color.Black;
        double shadowX;
        double shadowY;
        double shadowOpacity = 0.5;

        public Border()
        {
            ControlTemplate = new ControlTemplate(() =>
                new Grid { Children = { shadow, presenter, top, bottom, left, right } });
            UpdateChrome();
        }

        public double Thickness
        {
            get { return thickness; }
            set { thickness = value; UpdateChrome(); }
        }

        public Color Color
        {
            get { return color; }
            set { color = value; UpdateChrome(); }
        }

        public bool HasShadow
        {
            get { return hasShadow; }
            set { hasShadow = value; UpdateChrome(); }
        }

        public Color ShadowColor
        {
            get { return shadowColor; }
            set { shadowColor = value; UpdateChrome(); }
        }

        public double ShadowX
        {
            get { return shadowX; }
            set { shadowX = value; UpdateChrome(); }
        }

        public double ShadowY
        {
            get { return shadowY; }
            set { shadowY = value; UpdateChrome(); }
        }

        public double ShadowOpacity
        {
            get { return shadowOpacity; }
            set { shadowOpacity = value; UpdateChrome(); }
        }

        void UpdateChrome()
        {
            foreach (var line in new[] { top, bottom, left, right })
            {
                line.Color = color;
            }
            top.HeightRequest = thickness;
            bottom.HeightRequest = thickness;
            left.WidthRequest = thickness;
            right.WidthRequest = thickness;
            presenter.Margin = new Xamarin.Forms.Thickness(thickness);

            shadow.IsVisible = hasShadow;
            shadow.Color = shadowColor;
            shadow.Opacity = shadowOpacity;
            shadow.Margin = new Xamarin.Forms.Thickness(shadowX - ShadowSpread, shadowY - ShadowSpread,
                -shadowX - ShadowSpread, -shadowY - ShadowSpread);
        }
    }
}
