/*
 * Holds one static method that takes no arguments and returns a constant string.
 */
namespace ObraVan.Common
{
	public static class ImageHelper
	{
		public static string GetImageForMachineType()
		{
			return "";
		}
	}
}
