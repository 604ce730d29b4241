using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// Shares the dated namespace with the other download types; change them together.
    /// </summary>
    [DataContract(Namespace = "http://solnenor.dk/reports/2022/08/01")]
    public class AccountDownloadResponse : ReportResponse
    {
        /// <summary>
        /// Message id (for batches)
        /// </summary>
        [DataMember(Name = "messageId")]
        public string MessageId { get; set; }

        /// <summary>
        /// Mime type
        /// </summary>
        [DataMember(Name = "format")]
        public string Format { get; set; }

        /// <summary>
        /// Report type
        /// </summary>
        [DataMember(Name = "type")]
        public string Type { get; set; }

        /// <summary>
        /// Requested from date
        /// </summary>
        [DataMember(Name = "from")]
        public DateTime? From { get; set; }

        /// <summary>
        /// Requested to date
        /// </summary>
        [DataMember(Name = "to")]
        public DateTime? To { get; set; }

        /// <summary>
        /// Downloaded documents
        /// </summary>
        [DataMember(Name = "documents")]
        public IEnumerable<AccountDownloadDocument> Documents { get; set; }

        /// <summary>
        /// Error details
        /// </summary>
        [DataMember(Name = "error")]
        public AccountDownloadError Error { get; set; }

        /// <summary>
        /// Document insertion date
        /// </summary>
        [DataMember(Name = "created")]
        public DateTime Created { get; set; }
    }
}
