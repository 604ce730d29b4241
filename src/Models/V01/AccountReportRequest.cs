using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// The nullable From, To and NewOnly let a request leave them unset; State and Type are enums
    /// whose default value is sent when they are not set.
    /// </summary>
    [DataContract(Name = "accountReportRequest", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportRequest : ReportRequest
    {
        /// <summary>
        /// Periode start date, nullable.
        /// </summary>
        [DataMember(Name = "from")]
        public DateTime? From { get; set; }

        /// <summary>
        /// Periode end date, nullable. Can be omitted.
        /// </summary>
        [DataMember(Name = "to")]
        public DateTime? To { get; set; }

        /// <summary>
        /// True if only to request unsent events, otherwise false.
        /// </summary>
        [DataMember(Name = "newOnly")]
        public bool? NewOnly { get; set; }

        /// <summary>
        /// Request report state.
        /// </summary>
        [DataMember(Name = "state")]
        public AccountReportState State { get; set; }

        /// <summary>
        /// Request report type.
        /// </summary>
        [DataMember(Name = "type")]
        public AccountReportType Type { get; set; }

        /// <summary>
        /// Additional reporting options
        /// </summary>
        [DataMember(Name = "options")]
        public AccountReportOptions Options { get; set; }
    }

    /// <summary>
    /// The bool options default to false when missing; AgreementUsage stays null.
    /// </summary>
    [DataContract(Name = "accountReportOptions", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportOptions
    {
        /// <summary>
        ///  Force the service to check the bank system.
        /// </summary>
        [DataMember(Name = "forceBankCheck")]
        public bool ForceBankCheck { get; set; }

        /// <summary>
        /// Check notifications registered in external system, first before querying the bank for changes.
        /// </summary>
        [DataMember(Name = "checkInBank")]
        public bool CheckInBank { get; set; }

        /// <summary>
        /// Set to “1” if the request should be processed but not marked as sent.
        /// </summary>
        [DataMember(Name = "dontMarkAsSent")]
        public bool DontMarkAsSent { get; set; }

        /// <summary>
        /// Filter report by agreementCode
        /// </summary>
        [DataMember(Name = "agreementTypeCode")]
        public string AgreementTypeCode { get; set; }

        /// <summary>
        /// Filter report by agreementUsage.
        /// </summary>
        [DataMember(Name = "agreementUsage")]
        public int? AgreementUsage { get; set; }

        /// <summary>
        /// Include failed documents to this request again.
        /// </summary>
        [DataMember(Name = "resendLastFailed")]
        public bool ResendLastFailed { get; set; }
    }
}
