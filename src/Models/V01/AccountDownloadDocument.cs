using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// The document id is sent under the element name "messageId"; Content holds the raw bytes.
    /// </summary>
    [DataContract(Namespace = "http://solnenor.dk/reports/2022/08/01")]
    public class AccountDownloadDocument
    {
        /// <summary>
        /// Document id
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
        /// Report start time
        /// </summary>
        [DataMember(Name = "from")]
        public DateTime? From { get; set; }

        /// <summary>
        /// Report end time
        /// </summary>
        [DataMember(Name = "to")]
        public DateTime? To { get; set; }

        /// <summary>
        /// Document content
        /// </summary>
        [DataMember(Name = "content")]
        public byte[] Content { get; set; }
    }
}
