/*
 * Modal page with no code here beyond loading its XAML components.
 */
using Xamarin.Forms;
using ObraVan.Common;

namespace ObraVan.Views
{
	public partial class LanguagePage : ModalPage
    {
		public LanguagePage()
		{
			InitializeComponent();
		}
	}
}
