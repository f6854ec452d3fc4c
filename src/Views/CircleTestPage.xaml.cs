/*
 * Code-behind for a XAML-compiled page that routes taps on the element named btn to Btn_Tapped
 * through a gesture recognizer.
 */
using System;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace ObraVan.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CircleTestPage : ContentPage
    {

        public CircleTestPage ()
        {
            InitializeComponent ();

            // This must follow InitializeComponent, because btn is created from the XAML there.
            var tapGestureRecognizer = new TapGestureRecognizer();
            tapGestureRecognizer.Tapped += Btn_Tapped;
            btn.GestureRecognizers.Add(tapGestureRecognizer);

        }

        private void Btn_Tapped(object sender, EventArgs e)
        {
            
        }
    }
}
