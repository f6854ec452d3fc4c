/*
 * A unit by ID and Name, with its person in charge: name, email, phone and image.
 */
namespace ObraVan.Model
{
    public class Unit
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string PersonInChargeName { get; set; }
        public string PersonInChargeEmail { get; set; }
        public string PersonInChargePhone { get; set; }
        public string PersonInChargeImage { get; set; }
    }
}
