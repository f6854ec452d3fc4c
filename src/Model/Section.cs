using System.Collections.Generic;

namespace ObraVan.Model
{
    /// <summary>
    /// A section of a unit: one machine type with its machine groups.
    /// </summary>
    public class Section
    {
        public int ID { get; set; }
        public int ExternalId { get; set; }
        public string Name { get; set; }
        public int NotificationCount { get; set; }
        public List<MachineGroup> MachineGroups { get; set; }
    }
}
