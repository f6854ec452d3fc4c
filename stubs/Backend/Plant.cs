// Stand-in for the app's REST backend: the plant, languages and accounts it serves, read from
// plant.json at start and kept in memory.
using System.Text.Json;
using ObraVan.Model;

namespace ObraVan.Backend
{
    public class Plant
    {
        public List<PlantUnit> Units { get; set; }
        public List<Language> Languages { get; set; }
        public List<Account> Accounts { get; set; }

        public static Plant Load(string path)
        {
            var options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };
            return JsonSerializer.Deserialize<Plant>(File.ReadAllText(path), options);
        }
    }

    /// <summary>
    /// A unit as the app sees it, with its registration code and its sections.
    /// </summary>
    public class PlantUnit : Unit
    {
        public string RegistrationCode { get; set; }
        public List<PlantSection> Sections { get; set; }
    }

    public class PlantSection
    {
        public int ID { get; set; }
        /// <summary>Machine type id.</summary>
        public int ExternalId { get; set; }
        public string Name { get; set; }
        public List<PlantGroup> MachineGroups { get; set; }
    }

    public class PlantGroup
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public List<PlantMachine> Machines { get; set; }
    }

    public class PlantMachine
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public double TargetPerHour { get; set; }
        public double ActualPerHour { get; set; }
        public double SetPerHour { get; set; }
        public double EnergyPerHour { get; set; }
        public string ProductionUnit { get; set; }
        public string EnergyUnit { get; set; }
        public bool IncludesTData { get; set; }
        /// <summary>Percentage per status code A, E, O, S, D; they sum to 100.</summary>
        public Dictionary<string, int> StatusShares { get; set; }
        public string LastStatusCode { get; set; }
        public string LastStatusString { get; set; }
        public List<Notification> Notifications { get; set; }
    }

    /// <summary>
    /// An account: the app's user with its login and unit codes; the model part of POST user is
    /// read into it too.
    /// </summary>
    public class Account : User
    {
        public string Username { get; set; }
        public string Password { get; set; }
        public string PhoneNumber { get; set; }
        public string[] UnitCodes { get; set; }
    }

    /// <summary>
    /// The model part of account/register (the app's SignUpRequest).
    /// </summary>
    public class SignUpForm : Account
    {
        public string ConfirmPassword { get; set; }
    }
}
