using ObraVan.Common;

namespace ObraVan.Helper
{
    public static class SectionIconHelper
    {
        /// <summary>
        /// Icon file of a section's machine type; empty when there is none, and the header then
        /// shows no icon. The app ships no machine-type icons, so this asks ImageHelper.
        /// </summary>
        public static string GetIconPathFromMachineTypeId(int machineTypeId)
        {
            return ImageHelper.GetImageForMachineType();
        }
    }
}
