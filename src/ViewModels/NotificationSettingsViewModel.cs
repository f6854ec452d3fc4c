/*
 * Defines notification levels numbered 1 to 3 and notification periods whose values equal their
 * hour counts, e.g. H12 is 12.
 */
using Xamarin.Forms;
using ObraVan.Services;
using ObraVan.Common;

namespace ObraVan.ViewModels
{
	public enum NotificationLevel
	{
		Machine = 1,
		Group = 2,
		Unit = 3
	}

	public enum NotificationPeriod
	{
		H2 = 2,
		H4 = 4,
		H8 = 8,
		H12 = 12,
		H24 = 24
	}
}
