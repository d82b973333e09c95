/*
 * Defines an error payload for Newtonsoft.Json that leaves unset properties out of the JSON and
 * keeps extra JSON members in a dictionary.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace SeltaTix.Shared
{
    public class ProblemDetails
    {
        public ProblemDetails()
        {
            // Extensions has no setter, so the constructor must create it before Newtonsoft.Json
            // can add entries to it.
            Extensions = new Dictionary<string, object>();
            this.Title = null;
            this.Status = null;
            this.TraceIdActivity = null;
            this.TraceIdContext = null;
            this.Url_Redirect = null;
        }

        [JsonProperty("TraceIdActivity", NullValueHandling = NullValueHandling.Ignore, PropertyName = "TraceIdActivity")]
        public string TraceIdActivity { get; set; }

        [JsonProperty("TraceIdContext", NullValueHandling = NullValueHandling.Ignore, PropertyName = "TraceIdContext")]
        public string TraceIdContext { get; set; }

        [JsonProperty("Type", NullValueHandling = NullValueHandling.Ignore, PropertyName = "Type")]
        public string Type { get; set; }

        [JsonProperty("Title", NullValueHandling = NullValueHandling.Ignore, PropertyName = "Title")]
        public string Title { get; set; }

        /// <summary>
        /// Status is nullable, so an unset status is left out of the JSON rather than written as 0.
        /// </summary>
        [JsonProperty("Status", NullValueHandling = NullValueHandling.Ignore, PropertyName = "Status")]
        public int? Status { get; set; }

        [JsonProperty("Url_Redirect", NullValueHandling = NullValueHandling.Ignore, PropertyName = "Url_Redirect")]
        public string Url_Redirect { get; set; }

        /// <summary>
        /// When reading, JSON members that match no property land here; when writing, each entry
        /// becomes its own top-level member.
        /// </summary>
        [JsonExtensionData]
        public IDictionary<string, object> Extensions { get; }
    }
}
