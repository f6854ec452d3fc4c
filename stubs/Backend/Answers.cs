// Stand-in for the app's REST backend: the answers it computes from the plant for one time
// interval, in the app's own ObraVan.Model classes (the shapes the contract names).
using ObraVan.Model;

namespace ObraVan.Backend
{
    public static class Answers
    {
        static readonly string[] StatusCodes = { "A", "E", "O", "S", "D" };

        /// <summary>
        /// Hours of timeIntervalId 1 (hour), 2 (day), 3 (week), 4 (month); 0 for any other id.
        /// </summary>
        public static int Hours(int timeIntervalId)
        {
            switch (timeIntervalId)
            {
                case 1: return 1;
                case 2: return 24;
                case 3: return 168;
                case 4: return 720;
                default: return 0;
            }
        }

        /// <summary>
        /// Values of the machines together: hourly rates times hours, summed; open notifications
        /// (Duration null) counted; efficiency 100 x actual / target to one decimal.
        /// </summary>
        public static T Sum<T>(IEnumerable<PlantMachine> machines, int hours) where T : UnitValues, new()
        {
            var list = machines.ToList();
            var values = new T
            {
                Target = list.Sum(m => m.TargetPerHour) * hours,
                Actual = list.Sum(m => m.ActualPerHour) * hours,
                Set = list.Sum(m => m.SetPerHour) * hours,
                Energy = list.Sum(m => m.EnergyPerHour) * hours,
                NotificationCount = list.Sum(m => (m.Notifications ?? new List<Notification>()).Count(n => n.Duration == null)),
                IncludesTData = list.Any(m => m.IncludesTData),
                ProductionUnit = list.FirstOrDefault()?.ProductionUnit,
                EnergyUnit = list.FirstOrDefault()?.EnergyUnit
            };
            values.Efficiency = values.Target == 0 ? 0 : Math.Round(100 * values.Actual / values.Target, 1);
            return values;
        }

        public static MachineGroup Group(PlantGroup group, int hours)
        {
            var values = Sum<MachineGroup>(group.Machines, hours);
            values.ID = group.ID;
            values.Name = group.Name;
            return values;
        }

        public static Section Section(PlantSection section, int hours)
        {
            var groups = section.MachineGroups.Select(g => Group(g, hours)).ToList();
            return new Section { ID = section.ID, ExternalId = section.ExternalId, Name = section.Name, NotificationCount = groups.Sum(g => g.NotificationCount), MachineGroups = groups };
        }

        /// <summary>
        /// One machine with its five status shares and all its notifications, newest first.
        /// </summary>
        public static MachineGroupDetails Machine(PlantMachine machine, int timeIntervalId)
        {
            var details = Sum<MachineGroupDetails>(new[] { machine }, Hours(timeIntervalId));
            details.ID = machine.ID;
            details.Name = machine.Name;
            details.TimeIntervalID = timeIntervalId;
            details.LastStatusCode = machine.LastStatusCode;
            details.LastStatusString = machine.LastStatusString;
            details.Statistics = StatusCodes.Select(c => new StatusEntry { StatusCode = c, Percentage = machine.StatusShares != null && machine.StatusShares.TryGetValue(c, out int p) ? p : 0 }).ToList();
            details.Notifications = (machine.Notifications ?? new List<Notification>()).OrderByDescending(n => n.Begin).ToList();
            return details;
        }
    }
}
