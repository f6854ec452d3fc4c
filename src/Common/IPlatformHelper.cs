/*
 * Declares a single platform hook that opens the system's push notification settings.
 */
namespace ObraVan.Common
{
	public interface IPlatformHelper
	{
		void GotoSystemPushSettings();
	}
}
