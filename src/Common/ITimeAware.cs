/*
 * Declares a receiver for a TimeInterval, with an autoUpdate flag that defaults to false.
 */
using ObraVan.Controls;

namespace ObraVan.Common
{
	public interface ITimeAware
	{
		void UpdateInterval(TimeInterval interval, bool autoUpdate = false);
	}
}
