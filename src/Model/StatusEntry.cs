/*
 * One status code with its Percentage, as listed in MachineGroupDetails.Statistics.
 */
namespace ObraVan.Model
{
    public class StatusEntry
    {
        public string StatusCode { get; set; }
        public int Percentage { get; set; }
    }
}
