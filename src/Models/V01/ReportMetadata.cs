using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// All DateTime members are non-nullable and read as MinValue when missing; EntryCount reads as
    /// 0.
    /// </summary>
    [DataContract(Name = "reportMetadata", Namespace = "http://solnenor.dk/reports/v01")]
    public class ReportMetadata
    {
        /// <summary>
        /// Creation date and time of report metadata.
        /// </summary>
        [DataMember(Name = "created")]
        public DateTime Created { get; set; }

        /// <summary>
        /// Date and time when metadata expires.
        /// </summary>
        [DataMember(Name = "expires")]
        public DateTime Expires { get; set; }

        /// <summary>
        /// Date and time of first entry in set (end of day)
        /// </summary>
        [DataMember(Name = "firstEntry")]
        public DateTime FirstEntry { get; set; }

        /// <summary>
        /// Date and time of last entry in set (end of day).
        /// </summary>
        [DataMember(Name = "lastEntry")]
        public DateTime LastEntry { get; set; }

        /// <summary>
        /// Number of transactions in the set.
        /// </summary>
        [DataMember(Name = "entryCount")]
        public int EntryCount { get; set; }

        /// <summary>
        /// Latest Synchronization date of entry in set.
        /// </summary>
        [DataMember(Name = "latestSyncTimestamp")]
        public DateTime LatestSyncTimestamp { get; set; }
    }
}
