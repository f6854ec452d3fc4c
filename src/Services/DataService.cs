using System;
using System.Collections.Generic;
using System.Linq;
using ObraVan.Model;
using System.Threading.Tasks;
using ObraVan.Controls;
using ObraVan.Common;
using System.Collections.Concurrent;
using System.Net.Http;
using System.Net.Http.Headers;

namespace ObraVan.Services
{
    /// <summary>
    /// This data service implements the data cache and also provides the interface for the app, to request machine infos.
    /// The service will update local data in the background and will fire events when data is updated.
    /// </summary>
    class DataService
    {

        static DataService instance;
        public static DataService Instance
        {
            get
            {
                return instance ?? (instance = new DataService());
            }
        }
        DataService()
        { }

        /// <summary>
        /// Cache keys are (id, TimeInterval cast to int), so every period of the same id has its
        /// own entry. Tuple equality is by value, so a newly built key finds a stored entry.
        /// </summary>
        public ConcurrentDictionary<Tuple<int, int>, List<MachineGroupDetails>> MachineGroupDetails { get; private set; } = new ConcurrentDictionary<Tuple<int, int>, List<MachineGroupDetails>>();
        public List<Unit> Units { get; private set; } = new List<Unit>();
        public ConcurrentDictionary<Tuple<int, int>, UnitValues> UnitValues { get; private set; } = new ConcurrentDictionary<Tuple<int, int>, UnitValues>();
        public ConcurrentDictionary<Tuple<int, int>, List<Section>> Sections { get; private set; } = new ConcurrentDictionary<Tuple<int, int>, List<Section>>();

        /// <summary>
        /// Cached user data object.
        /// </summary>
        /// <value>The user data.</value>
        public User UserData { get; set; }

        /// <summary>
        /// Holds unit list update task. Used for avoding bursts of updates.
        /// </summary>
        /// <value>The units update task.</value>
        public Task UnitsUpdateTask { get; set; }

        /// <summary>
        /// Holds machine group details update task. Used for avoding bursts of updates.
        /// </summary>
        /// <value>The machine group details update tasks.</value>
        public Dictionary<Tuple<int, int>, Task> MachineGroupDetailsUpdateTasks { get; private set; } = new Dictionary<Tuple<int, int>, Task>();

        /// <summary>
        /// Holds unit value update task. Used for avoding bursts of updates.
        /// </summary>
        /// <value>The unit value update tasks.</value>
        public Dictionary<Tuple<int, int>, Task> UnitValuesUpdateTasks { get; private set; } = new Dictionary<Tuple<int, int>, Task>();

        /// <summary>
        /// Holds sections update task. Used for avoding bursts of updates.
        /// </summary>
        /// <value>The sections update tasks.</value>
        public Dictionary<Tuple<int, int>, Task> SectionsUpdateTasks { get; private set; } = new Dictionary<Tuple<int, int>, Task>();

        /// <summary>
        /// Gets cached unit value for <paramref name="id"/>. Depending on the <paramref name="timeId"/> selects which data is retrieved.
        /// </summary>
        /// <returns>The unit values as UnitValues object</returns>
        /// <param name="id">Identifier.</param>
        /// <param name="timeId">Time identifier.</param>
        public UnitValues GetUnitValues(int id, TimeInterval timeId){

            var key = new Tuple<int, int>(id, (int)timeId);
            // Returns null until an UpdateUnitValues call for the same id and period has stored
            // data.
            return SafeGetDictEntry(UnitValues, key);
        }

        /// <summary>
        /// Gets cached machine group details for a given group <paramref name="id"/> and a <paramref name="timeId"/>.
        /// </summary>
        /// <returns>The machine group details.</returns>
        /// <param name="id">Identifier.</param>
        /// <param name="timeId">Time identifier.</param>
        public List<MachineGroupDetails> GetMachineGroupDetails(int id, TimeInterval timeId){

            var key = new Tuple<int, int>(id, (int)timeId);
            return SafeGetDictEntry(MachineGroupDetails, key);
        }
            
        /// <summary>
        /// Gets the sections for <paramref name="id"/>. Depending on the <paramref name="timeId"/> selects which data is retrieved.
        /// </summary>
        /// <returns>The sections.</returns>
        /// <param name="id">Identifier.</param>
        /// <param name="timeId">Time identifier.</param>
        public List<Section> GetSections(int id, TimeInterval timeId){

            var key = new Tuple<int, int>(id, (int)timeId);
            return SafeGetDictEntry(Sections, key);
        }

        /// <summary>
        /// Updates user data from the server
        /// </summary>
        /// <returns>The users data object.</returns>
        public async Task<User> UpdateUserData(){
            
            return UserData = await ApiService.Instance.GetUserData();
        }

        /// <summary>
        /// Updates the machine group details from server.
        /// </summary>
        /// <returns>The machine group details.</returns>
        /// <param name="groupId">Group identifier.</param>
        /// <param name="timeIntervalId">Time interval identifier.</param>
        public Task UpdateMachineGroupDetails(int groupId, TimeInterval timeIntervalId){
            
            Tuple<int, int> key = new Tuple<int, int>(groupId, (int)timeIntervalId);
            // A missing key gives null, which IsTaskBusy treats as idle, so the first call for a
            // key always starts a fetch.
            Task t = SafeGetDictEntry(MachineGroupDetailsUpdateTasks, key);

            // While a fetch for this key is running, callers get that same task and no second
            // request is sent. Completed, faulted or cancelled tasks are replaced by a new fetch.
            if (!IsTaskBusy(t))
            {
                return MachineGroupDetailsUpdateTasks[key] = Task.Run(async () =>
                    {
                        var cache = MachineGroupDetails;
                        var data = await ApiService.Instance.GetMachineGroupDetails(groupId, timeIntervalId);

                        // A null result keeps the previous cache entry and raises no event, so
                        // listeners keep the older data. So does a result for a cache that
                        // ClearCache has since replaced.
                        if (data != null && cache == MachineGroupDetails)
                        {
                            MachineGroupDetails[new Tuple<int, int>(groupId, (int)timeIntervalId)] = data;
                            // The event is raised on a thread-pool thread from Task.Run. Handlers
                            // that touch the UI have to switch to the main thread themselves.
                            MachineGroupDetailsUpdated?.Invoke(groupId, timeIntervalId, data);
                        }
                    });
            }
            else
                return MachineGroupDetailsUpdateTasks[key];
        }

        /// <summary>
        /// Event, called when machine group details are updated.
        /// </summary>
        public event Action<int, TimeInterval, List<MachineGroupDetails>> MachineGroupDetailsUpdated;

        /// <summary>
        /// Updates the units from server.
        /// </summary>
        /// <returns>The units.</returns>
        public Task UpdateUnits(){

            // Units has one shared task instead of one per key, with the same busy check.
            if (!IsTaskBusy(UnitsUpdateTask))
            {
                return UnitsUpdateTask = Task.Run(async () =>
                {
                    var cache = Units;
                    var data = await ApiService.Instance.GetUnits();
                    if (data != null && cache == Units)
                    {
                        // The list is replaced as a whole, so a reader holding the old list does
                        // not see it change.
                        Units = data;
                        UnitsUpdated?.Invoke(data);
                    }
                });
            }
            else
                return UnitsUpdateTask;
        }

        /// <summary>
        /// Event, called when units are updated.
        /// </summary>
        public event Action<List<Unit>> UnitsUpdated;

        /// <summary>
        /// Updates the unit details from server.
        /// </summary>
        /// <returns>The unit data.</returns>
        /// <param name="unitId">Unit identifier.</param>
        /// <param name="timeIntervalId">Time interval identifier.</param>
        public Task UpdateUnitValues(int unitId, TimeInterval timeIntervalId){

            Tuple<int, int> key = new Tuple<int, int>(unitId, (int)timeIntervalId);
            Task t = SafeGetDictEntry(UnitValuesUpdateTasks, key);

            if (!IsTaskBusy(t))
            {
                return UnitValuesUpdateTasks[key] = Task.Run(async () =>
                    {
                        var cache = UnitValues;
                        var data = await ApiService.Instance.GetUnitValue(unitId, timeIntervalId);

                        if (data != null && cache == UnitValues)
                        {
                            // The caches are ConcurrentDictionaries, as these background tasks
                            // write them. The task maps are plain dictionaries written by the
                            // callers of the Update methods.
                            UnitValues[new Tuple<int, int>(unitId, (int)timeIntervalId)] = data;
                            UnitValuesUpdated?.Invoke(unitId, timeIntervalId, data);
                        }
                    });
            }
            else
                return UnitValuesUpdateTasks[key];
        }

        /// <summary>
        /// Event called when unit data changed.
        /// </summary>
        public event Action<int, TimeInterval, UnitValues> UnitValuesUpdated;

        /// <summary>
        /// Updates the sections from server.
        /// </summary>
        /// <returns>The sections.</returns>
        /// <param name="unitId">Unit identifier.</param>
        /// <param name="timeIntervalId">Time interval identifier.</param>
        public Task UpdateSections(int unitId, TimeInterval timeIntervalId){

            Tuple<int, int> key = new Tuple<int, int>(unitId, (int)timeIntervalId);
            Task t = SafeGetDictEntry(SectionsUpdateTasks, key);

            if (!IsTaskBusy(t))
            {
                return SectionsUpdateTasks[key] = Task.Run(async () =>
                    {
                        var cache = Sections;
                        var data = await ApiService.Instance.GetSections(unitId, timeIntervalId);

                        if (data != null && cache == Sections)
                        {
                            Sections[new Tuple<int, int>(unitId, (int)timeIntervalId)] = data;
                            SectionsUpdated?.Invoke(unitId, timeIntervalId, data);

                        }
                    });
            }
            else
                return SectionsUpdateTasks[key];
            
        }

        /// <summary>
        /// Event called when sections are updated.
        /// </summary>
        public event Action<int, TimeInterval, List<Section>> SectionsUpdated;

        /// <summary>
        /// Helper function, to see if a task is still running.
        /// </summary>
        /// <returns><c>true</c>, if task is busy, <c>false</c> otherwise.</returns>
        /// <param name="t">Task object</param>
        bool IsTaskBusy(Task t)
        {

            // A null task counts as idle.
            if (t != null && !t.IsCompleted && !t.IsFaulted && !t.IsCanceled)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Helper function to get a value for a specific key in a dictionary. Unlike default dictionary access, this function
        /// checks first, if this key is available and if not, the function returns null. 
        /// </summary>
        /// <returns>The value object. <code>null</code> if key is not in dictionary.</returns>
        /// <param name="dict">Dictionary.</param>
        /// <param name="key">Key.</param>
        /// <typeparam name="T1">The 1st type parameter for dictionary.</typeparam>
        /// <typeparam name="T2">The 2nd type parameter for dictionary.</typeparam>
        T2 SafeGetDictEntry<T1, T2>(Dictionary<T1, T2> dict, T1 key)
        {
            // For reference types the default is null, so callers must handle null for keys not
            // yet loaded.
            if (dict.ContainsKey(key))
                return dict[key];
            else
                return default(T2);
        }

        /// <summary>
        /// Helper function to access concurrent dictionaries.
        /// </summary>
        /// <returns>The value associated to key as entry of type T2.</returns>
        /// <param name="dict">Dictionary.</param>
        /// <param name="key">Key.</param>
        /// <typeparam name="T1">The 1st type parameter.</typeparam>
        /// <typeparam name="T2">The 2nd type parameter.</typeparam>
        T2 SafeGetDictEntry<T1, T2>(ConcurrentDictionary<T1, T2> dict, T1 key){

            if (dict.ContainsKey(key))
                return dict[key];
            else
                return default(T2);
        
        }

        /// <summary>
        /// Clears the cache and resets the background task objects.
        /// </summary>
        internal void ClearCache()
        {
            // New instances are assigned instead of clearing the old ones. A fetch still running
            // is not cancelled, but it finds its cache replaced when it finishes, so it neither
            // writes its result nor raises its event.
            MachineGroupDetails = new ConcurrentDictionary<Tuple<int, int>, List<MachineGroupDetails>>();
    		Units = new List<Unit>();
    		UnitValues = new ConcurrentDictionary<Tuple<int, int>, UnitValues>();
            Sections = new ConcurrentDictionary<Tuple<int, int>, List<Section>>();

            // With fresh task maps, the next Update call starts a new fetch even if an older one
            // for the same key is still running.
            MachineGroupDetailsUpdateTasks = new Dictionary<Tuple<int, int>, Task>();
            UnitValuesUpdateTasks = new Dictionary<Tuple<int, int>, Task>();
            UnitsUpdateTask = null;
            SectionsUpdateTasks = new Dictionary<Tuple<int, int>, Task>();
        }

        /// <summary>
        /// Task for privacy policy updates.
        /// </summary>
        public Task privacyPolicyUpdateTask;

        /// <summary>
        /// Updates the privacy policy in a background task.
        /// </summary>
        /// <returns>The privacy policy.</returns>
        public Task UpdatePrivacyPolicy(){
            
            // There is no busy check here. Every call starts a new download and overwrites
            // privacyPolicyUpdateTask.
            return privacyPolicyUpdateTask = Task.Run(async () =>
            {
                // Only "de" selects the German text. Every other language gets the English URL.
                var url = LocalizationService.Instance.CurrentUICulture.TwoLetterISOLanguageName == "de" ? Constants.PrivacyUrlDe : Constants.PrivacyUrlEn;
                try
                {
                    using (var client = new HttpClient())
                    {
                        var response = await client.GetAsync(url);
                        // On a failed status or an exception the stored policy keeps its previous
                        // value.
                        if (response != null && response.IsSuccessStatusCode)
                        {
                            // Save Privacy Policy if the content is loaded successfully
                            SettingsService.Instance.PrivacyPolicy = await response.Content.ReadAsStringAsync();
                            await App.Current.SavePropertiesAsync();
                        }
                    }
                }
                catch (Exception) {

                }
            });

        }

        /// <summary>
        /// Task for about info updates.
        /// </summary>
        public Task aboutUpdateTask;

        /// <summary>
        /// Updates the about info in a background task.
        /// </summary>
        /// <returns>The about.</returns>
        public Task UpdateAbout()
        {
            
            // There is no busy check here. Every call starts a new download and overwrites
            // aboutUpdateTask.
            return aboutUpdateTask = Task.Run(async () =>
            {
                var url = LocalizationService.Instance.CurrentUICulture.TwoLetterISOLanguageName == "de" ? Constants.AboutUrlDe : Constants.AboutUrlEn;
                try
                {
                    using (var client = new HttpClient())
                    {
                        var response = await client.GetAsync(url);
                        // On a failed status or an exception the stored about text keeps its
                        // previous value.
                        if (response != null && response.IsSuccessStatusCode)
                        {
                            // Save about info if the content is loaded successfully
                            SettingsService.Instance.About = await response.Content.ReadAsStringAsync();
                            await App.Current.SavePropertiesAsync();
                        }
                    }
                }
                catch (Exception)
                {

                }
            });
        }
    }
}
