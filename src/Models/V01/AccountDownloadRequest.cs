using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// This type uses a different namespace from the v01 records, and clients must use the same
    /// namespace.
    /// </summary>
    [DataContract(Namespace = "http://solnenor.dk/reports/2022/08/01")]
    public class AccountDownloadRequest : ReportRequest
    {
        /// <summary>
        /// Requested return type. Mime type. Could be null/empty.
        /// </summary>
        [DataMember(Name = "format")]
        public string Format { get; set; }

        /// <summary>
        /// Report type
        /// </summary>
        [DataMember(Name = "type")]
        public string Type { get; set; }

        /// <summary>
        /// From date
        /// </summary>
        [DataMember(Name = "from")]
        public DateTime From { get; set; }

        /// <summary>
        /// To date
        /// </summary>
        [DataMember(Name = "to")]
        public DateTime? To { get; set; }

        /// <summary>
        /// Requested document state
        /// </summary>
        [DataMember(Name = "state")]
        public int? State { get; set; }

        /// <summary>
        /// Request timeout in milliseconds
        /// </summary>
        [DataMember(Name = "timeout")]
        public int? Timeout { get; set; }
    }
}
