// Stands in for the AFXControls library: its invisible tap area.
using System;
using Xamarin.Forms;

namespace AFXControls.Controls
{
    /// <summary>
    /// A transparent area that catches taps and raises Tapped.
    /// </summary>
    public class TappableSurface : ContentView
    {
        public event EventHandler Tapped;

        public TappableSurface()
        {
            BackgroundColor = Color.Transparent;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (sender, e) => Tapped?.Invoke(this, e);
            GestureRecognizers.Add(tap);
        }
    }
}
