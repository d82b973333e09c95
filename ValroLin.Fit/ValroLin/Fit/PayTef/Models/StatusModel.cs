/*
 * Response envelope types. StatusModel pairs an ErrorModel with data, either generic or fixed to
 * DataResponse. DataResponse carries an integer status and a message, and its generic form also
 * carries typed data. Docs wraps a list of PayloadModel under "docs".
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace ValroLin.Fit.PayTef.Models
{
    public class StatusModel<T>
    {
        [JsonProperty("error")]
        public ErrorModel Error { get; set; }

        [JsonProperty("data")]
        public T Data { get; set; }
    }

    public class StatusModel
    {
        [JsonProperty("error")]
        public ErrorModel Error { get; set; }

        [JsonProperty("data")]
        public DataResponse Data { get; set; }
    }

    public class DataResponse<U>
    {
        /// <summary>
        /// The field starts at 3, so a response with no "status" key reads back as 3, because the
        /// setter never runs.
        /// </summary>
        private int status = 3;

        [JsonProperty("status")]
        public int Status {
            get { return status; }
            // -1 is stored as 99999. For example, JSON status -1 gives Status 99999, while 0 or 5
            // are kept unchanged.
            set { status = value == -1 ? 99999 : value; }
        }
        
        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("data")]
        public U Data { get; set; }
    }

    /// <summary>
    /// Non-generic twin of DataResponse&lt;U&gt;, with the same default of 3 and the same -1
    /// mapping.
    /// </summary>
    public class DataResponse
    {
        private int status = 3;

        [JsonProperty("status")]
        public int Status
        {
            get { return status; }
            set { status = value == -1 ? 99999 : value; }
        }

        [JsonProperty("message")]
        public string Message { get; set; }
    }

    public class Docs
    {
        [JsonProperty("docs")]
        public List<PayloadModel> PayloadModel { get; set; }   
    }

    /// <summary>
    /// ErrorModel has no JsonProperty attributes, so Code and Details bind by property name.
    /// </summary>
    public class ErrorModel
    {
        public int Code { get; set; }
        public string Details { get; set; }      
    }    
}
