/*
 * Declares registering and unregistering the device for push notifications.
 */
namespace ObraVan.Common
{
	public interface IPushService
	{
		void RegisterPush();

		void UnregisterPush();
	}
}
