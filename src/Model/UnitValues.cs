namespace ObraVan.Model
{
    /// <summary>
    /// Values of one unit for one time interval; also the base of machine groups and machines.
    /// </summary>
    public class UnitValues
    {
        public double Efficiency { get; set; }
        public int NotificationCount { get; set; }
        public bool IncludesTData { get; set; }
        public double Target { get; set; }
        public double Actual { get; set; }
        public double Set { get; set; }
        public double Energy { get; set; }
        public string ProductionUnit { get; set; }
        public string EnergyUnit { get; set; }
    }
}
