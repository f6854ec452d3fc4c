/*
 * Exposes a read-only screen name for the implementing screen.
 */
namespace ObraVan.Common
{
	public interface ITrackedScreen
	{
		string ScreenName { get; }
	}
}
