/*
 * Serves JSON files embedded in the App assembly in place of server responses, deserialized into
 * the model types. Each getter maps to a fixed resource name, and the interval-based ones pick a
 * file by interval number. Unit and group ids are ignored, so every id gets the same data. Any
 * load or parse failure yields null rather than an exception.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using ObraVan.Model;

namespace ObraVan.Services
{
    class DummyDataService
    {
        /// <summary>
        /// Dummy data service for testing purposes. Loads dummy data from json files
        /// </summary>

        static DummyDataService instance;
        public static DummyDataService Instance
        {
            get
            {
                return instance ?? (instance = new DummyDataService());
            }
        }
        DummyDataService()
        { }

        public List<Unit> GetUnits(){

            return GetDeserializedResource<List<Unit>>("ObraVan.DummyJson.Units0.json");
        }

        public UnitValues GetUnitValue(int unitId, int timeIntervalId){

            // The file index is one less than the interval, so interval 1 loads UnitValue0.json
            // and interval 3 loads UnitValue2.json.
            return GetDeserializedResource<UnitValues>($"ObraVan.DummyJson.UnitValue{timeIntervalId - 1}.json");
        }

        public List<MachineGroupDetails> GetMachineGroupDetails(int groupId, int timeIntervalId){

            // Same interval-to-file offset as above; groupId does not affect the result.
            return GetDeserializedResource<List<MachineGroupDetails>>($"ObraVan.DummyJson.MachineGroupDetails{timeIntervalId - 1}.json");
        }

        public List<Section> GetSections(int unitId, int timeIntervalId){

            // Same interval-to-file offset; unitId does not affect the result.
            return GetDeserializedResource<List<Section>>($"ObraVan.DummyJson.Sections{timeIntervalId - 1}.json");
        }

        public List<Language> GetLanguages(){

            return GetDeserializedResource<List<Language>>("ObraVan.DummyJson.Languages.json");
        }

        public User GetUserData(){

            return GetDeserializedResource<User>("ObraVan.DummyJson.User.json");
        }

        public Tuple<Login, string> Login(){

            // The error part is null; if the resource fails to load, the tuple still exists but
            // its Login is null.
            return new Tuple<Login, string>(GetDeserializedResource<Login>("ObraVan.DummyJson.Login.json"), null);
        }

        /// <summary>
        /// Loads resource file from <paramref name="resourceName"/> and tries to deserialize this resource to 
        /// object <typeparamref name="T"/>.
        /// </summary>
        /// <returns>The deserialized resource.</returns>
        /// <param name="resourceName">Resource name.</param>
        /// <typeparam name="T">The 1st type parameter.</typeparam>
        T GetDeserializedResource<T>(string resourceName)
        {
            try
            {
                // Returns null when no resource has this name, which makes the StreamReader
                // constructor throw and the catch return default.
                Stream s = typeof(App).GetTypeInfo().Assembly.GetManifestResourceStream(resourceName);
                string text = null;
                using (var reader = new System.IO.StreamReader(s))
                {
                    text = reader.ReadToEnd();
                }
                // Parse errors are caught as well; for the reference types used here, default is
                // null.
                return JsonConvert.DeserializeObject<T>(text);
            }
            catch
            {
                // Resource could not be loaded, return default type
                return default(T);
            }
        }
    }
}
