using System.Runtime.Serialization;
using System;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// Created is non-nullable, so it reads as MinValue when missing.
    /// </summary>
    [DataContract(Name = "accountReportResponse", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportResponse
    {
        /// <summary>
        /// The account number of the owner.
        /// </summary>
        [DataMember(Name = "account")]
        public string Account { get; set; }

        /// <summary>
        /// ID of the request.
        /// </summary>
        [DataMember(Name = "requestId")]
        public string RequestId { get; set; }

        /// <summary>
        /// Date of creation of the report.
        /// </summary>
        [DataMember(Name = "created")]
        public DateTime Created { get; set; }

        /// <summary>
        /// Currency of the account.
        /// </summary>
        [DataMember(Name = "currency")]
        public string Currency { get; set; }

        /// <summary>
        /// Name of the account.
        /// </summary>
        [DataMember(Name = "name")]
        public string Name { get; set; }

        /// <summary>
        /// Bank Identifier Code (BIC).
        /// </summary>
        [DataMember(Name = "bic")]
        public string Bic { get; set; }

        /// <summary>
        /// Account owners.
        /// </summary>
        [DataMember(Name = "owner")]
        public AccountReportOwner Owner { get; set; }

        /// <summary>
        /// Metadata of the transactions.
        /// </summary>
        [DataMember(Name = "metadata")]
        public ReportMetadata Metadata { get; set; }
    }
}
