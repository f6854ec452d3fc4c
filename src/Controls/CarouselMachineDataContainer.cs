/*
 * Plain property bag pairing a group id and its details with a MachineCarouselControl.
 */
using ObraVan.Model;

namespace ObraVan.Controls
{
    public class CarouselMachineDataContainer
    {
        public int GroupId { get; set; }

        public MachineGroupDetails Detail { get; set; }

        public MachineCarouselControl Parent { get; set; }
    }
}
