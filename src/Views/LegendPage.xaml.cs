/*
 * Modal legend page whose constructor loads the XAML layout and then fills its bar chart with five
 * fixed colored segments.
 */
using ObraVan.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using AFXControls.Models;
using System.Collections.ObjectModel;

namespace ObraVan.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class LegendPage : ModalPage
	{
		public LegendPage()
		{
			InitializeComponent();
			// The five weights add up to 100 (68 + 4 × 8); the first four colors come from app
			// resources.
			barChart.Parts = new ObservableCollection<BarChartPart>
			{
				new BarChartPart((Color)App.Current.Resources["Green"], 68f),
				new BarChartPart((Color)App.Current.Resources["DarkBlue"], 8f),
				new BarChartPart((Color)App.Current.Resources["StopGray"], 8f),
				new BarChartPart((Color)App.Current.Resources["Red"], 8f),
				new BarChartPart(Color.White, 8f)
			};
		}
	}
}
