/*
 * Declares two table display modes, Normal and Small, with the values 0 and 1.
 */
using ObraVan.ViewModels;
using ObraVan.Common;
using Xamarin.Forms;
using ObraVan.Services;

namespace ObraVan.Controls
{
	public enum ProductionTableMode
	{
		Normal,
		Small
	} 
}
