using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// Sequence, EntryId, Id, Date, Type, Text and TransactionCodes must be present on read; the
    /// rest may be missing.
    /// </summary>
    [DataContract(Name = "fullAccountReportEntry", Namespace = "http://solnenor.dk/reports/v01")]
    public class FullAccountReportEntry
    {
        /// <summary>
        /// A sequence-number that is unique to each entry in the report.
        /// </summary>
        [DataMember(Name = "sequence", IsRequired = true)]
        public int Sequence { get; set; }

        /// <summary>
        /// Entry identifier of current entry.
        /// </summary>
        [DataMember(Name = "entryId", IsRequired = true)]
        public int EntryId { get; set; }

        /// <summary>
        /// Identifier for the entry.
        /// </summary>
        [DataMember(Name = "id", IsRequired = true)]
        public string Id { get; set; }

        /// <summary>
        /// Second identifier for the entry.
        /// </summary>
        [DataMember(Name = "endToEndId", IsRequired = false)]
        public string EndToEndId { get; set; }

        /// <summary>
        /// Booking date and valuta date
        /// </summary>
        [DataMember(Name = "date", IsRequired = true)]
        public AccountReportDate Date { get; set; }

        /// <summary>
        /// Type of posting (Credit/Debit).
        /// </summary>
        [DataMember(Name = "type", IsRequired = true)]
        public string Type { get; set; }

        /// <summary>
        /// Cleaned entry text from the bank.
        /// </summary>
        [DataMember(Name = "text", IsRequired = true)]
        public string Text { get; set; }

        /// <summary>
        /// 0-n text lines.
        /// </summary>
        [DataMember(Name = "advis", IsRequired = false)]
        public string[] Advis { get; set; }

        /// <summary>
        /// Bank identifier for externally verification.
        /// </summary>
        [DataMember(Name = "bankReportId", IsRequired = false)]
        public string BankReportId { get; set; }

        /// <summary>
        /// Unchanged hash calculated in bank system for external verification.
        /// </summary>
        [DataMember(Name = "hash", IsRequired = false)]
        public byte[] Hash { get; set; }

        /// <summary>
        /// Amounts and additional information
        /// </summary>
        [DataMember(Name = "amounts", IsRequired = false)]
        public AccountReportEntryAmounts Amounts { get; set; }

        /// <summary>
        /// Transaction codes
        /// </summary>
        [DataMember(Name = "transactionCodes", IsRequired = true)]
        public AccountReportTransactionCodes TransactionCodes { get; set; }

        /// <summary>
        /// Debitor information
        /// </summary>
        [DataMember(Name = "debtor", IsRequired = false)]
        public AccountReportDebtor Debitor { get; set; }

        /// <summary>
        /// Ultimate Debtor
        /// </summary>
        [DataMember(Name = "ultimateDebtor", IsRequired = false)]
        public AccountReportDebtor UltimateDebtor { get; set; }

        /// <summary>
        /// Debtor Agent
        /// </summary>
        [DataMember(Name = "debtorAgent", IsRequired = false)]
        public AccountReportDebtorAgent DebtorAgent { get; set; }

        /// <summary>
        /// Creditor information
        /// </summary>
        [DataMember(Name = "creditor", IsRequired = false)]
        public AccountReportCreditor Creditor { get; set; }

        /// <summary>
        /// Creditor agent
        /// </summary>
        [DataMember(Name = "creditorAgent", IsRequired = false)]
        public AccountReportCreditorAgent CreditorAgent { get; set; }

        /// <summary>
        /// Creditor account
        /// </summary>
        [DataMember(Name = "creditorAccount", IsRequired = false)]
        public AccountReportCreditorAccount CreditorAccount { get; set; }

        /// <summary>
        /// Original Creditor in case of indirect payment agreement
        /// </summary>
        [DataMember(Name = "ultimateCreditor", IsRequired = false)]
        public AccountReportCreditor UltimateCreditor { get; set; }

        /// <summary>
        /// Requested account and payment references (OCR) by the Creditor. Also known as KID.
        /// </summary>
        [DataMember(Name = "references", IsRequired = false)]
        public System.Collections.Generic.IEnumerable<AccountReportReference> References { get; set; }

        /// <summary>
        /// Requested account payment charges or refunds
        /// </summary>
        [DataMember(Name = "charges", IsRequired = false)]
        public AccountReportCharges Charges { get; set; }

        /// <summary>
        /// Batch information
        /// </summary>
        [DataMember(Name = "batch", IsRequired = false)]
        public AccountReportBatch Batch { get; set; }

        /// <summary>
        /// Payment infomation
        /// </summary>
        [DataMember(Name = "payment", IsRequired = false)]
        public AccountReportPayment Payment { get; set; }

        /// <summary>
        /// Payment attachments
        /// </summary>
        [DataMember(Name = "attachments")]
        public System.Collections.Generic.IEnumerable<SolneNor.Models.V01.Attachment.MastercardReportEntryAttachment> Attachments { get; set; }
    }
}
