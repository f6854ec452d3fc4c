/*
 * Machine group: an ID and Name on top of the inherited UnitValues figures.
 */
namespace ObraVan.Model
{
    public class MachineGroup : UnitValues
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
