using System;
using Newtonsoft.Json;

namespace ObraVan.Model
{
    public class Notification
    {
        public DateTime Begin { get; set; }

        /// <summary>
        /// Duration in seconds; null while the notification is still open.
        /// </summary>
        public int? Duration { get; set; }

        public string Message { get; set; }

        [JsonIgnore]
        public string GetFormattedBeginToEndDateTime
        {
            get
            {
                string end = Duration.HasValue ? Begin.AddSeconds(Duration.Value).ToString("g") : "…";
                return $"{Begin:g} – {end}";
            }
        }
    }
}
