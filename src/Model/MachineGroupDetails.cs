using System.Collections.Generic;

namespace ObraVan.Model
{
    /// <summary>
    /// One machine of a machine group, with its values for one time interval.
    /// </summary>
    public class MachineGroupDetails : MachineGroup
    {
        public int TimeIntervalID { get; set; }
        public string LastStatusCode { get; set; }
        public string LastStatusString { get; set; }
        public List<StatusEntry> Statistics { get; set; }
        public List<Notification> Notifications { get; set; }
    }
}
