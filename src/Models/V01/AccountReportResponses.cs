/*
 * Defines the data contracts for a simple account report reply: a response object holding a
 * sequence of entries, each describing one booked movement with its date, amount, running balance,
 * text, counterpart details, payment references and transaction codes. The types carry no logic. A
 * serializer fills them, mapping each property to the wire name in its DataMember attribute.
 * Renaming a property is therefore harmless, but changing a Name breaks the exchanged format.
 */
using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// Shares the contract name accountReportResponse with FullAccountReportResponse but uses a
    /// different contract namespace, so the two serialize as distinct types. The namespace must
    /// stay as it is for existing payloads to bind.
    /// </summary>
    [DataContract(Name = "accountReportResponse", Namespace = "http://solnenor.dk/reports/account/v01")]
    public class SimpleAccountReportResponse : AccountReportResponse
    {
        [DataMember(Name = "entries")]
        public System.Collections.Generic.IEnumerable<SimpleAccountReportEntry> Entries { get; set; }
    }

    [DataContract(Name = "accountReportEntry", Namespace = "http://solnenor.dk/reports/account/v01")]
    public class SimpleAccountReportEntry
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "endToEndId")]
        public string EndToEndId { get; set; }
        
        [DataMember(Name = "date")]
        public AccountReportDate Date { get; set; }

        /// <summary>
        /// Sequence, Amount and InstructedAmount are non-nullable and optional, so an absent value
        /// reads back as 0 and cannot be told apart from a real zero.
        /// </summary>
        [DataMember(Name = "sequence", IsRequired = false)]
        public Int32 Sequence { get; set; }

        [DataMember(Name = "amount", IsRequired = false)]
        public Double Amount { get; set; }

        /// <summary>
        /// Balance, Text and TransactionCodes are marked IsRequired, so deserializing an entry that
        /// lacks any of them fails instead of falling back to a default.
        /// </summary>
        [DataMember(Name = "balance", IsRequired = true)]
        public Double Balance { get; set; }

        [DataMember(Name = "text", IsRequired = true)]
        public string Text { get; set; }

        [DataMember(Name = "instructedCurrency", IsRequired = false)]
        public string InstructedCurrency { get; set; }

        [DataMember(Name = "instructedAmount", IsRequired = false)]
        public Double InstructedAmount { get; set; }

        /// <summary>
        /// Nullable, unlike the other numbers, so a missing exchange rate stays null rather than
        /// becoming 0.
        /// </summary>
        [DataMember(Name = "exchangeRate", IsRequired = false)]
        public Double? ExchangeRate { get; set; }

        [DataMember(Name = "debtor", IsRequired = false)]
        public AccountReportDebtor Debtor { get; set; }

        [DataMember(Name = "debtorBic", IsRequired = false)]
        public string DebtorBic { get; set; }

        [DataMember(Name = "debtorAccount", IsRequired = false)]
        public string DebtorAccount { get; set; }

        [DataMember(Name = "debtorText", IsRequired = false)]
        public string DebtorText { get; set; }

        [DataMember(Name = "debtorMessage", IsRequired = false)]
        public string DebtorMessage { get; set; }

        [DataMember(Name = "creditor", IsRequired = false)]
        public AccountReportCreditor Creditor { get; set; }

        [DataMember(Name = "creditorBic", IsRequired = false)]
        public string CreditorBic { get; set; }

        [DataMember(Name = "creditorAccount", IsRequired = false)]
        public string CreditorAccount { get; set; }

        [DataMember(Name = "creditorText", IsRequired = false)]
        public string CreditorText { get; set; }

        [DataMember(Name = "creditorMessage", IsRequired = false)]
        public string CreditorMessage { get; set; }

        [DataMember(Name = "ocrReference", IsRequired = false)]
        public string OcrReference { get; set; }

        [DataMember(Name = "ocrType", IsRequired = false)]
        public string OcrType { get; set; }

        [DataMember(Name = "easyAccount", IsRequired = false)]
        public string EasyAccount { get; set; }

        [DataMember(Name = "easyAccountType", IsRequired = false)]
        public string EasyAccountType { get; set; }

        [DataMember(Name = "debtorsPaymentId", IsRequired = false)]
        public string DebtorsPaymentId { get; set; }

        [DataMember(Name = "primaryReference", IsRequired = false)]
        public string PrimaryReference { get; set; }

        [DataMember(Name = "employeeNumber", IsRequired = false)]
        public string EmployeeNumber { get; set; }

        [DataMember(Name = "transactionCodes", IsRequired = true)]
        public AccountReportTransactionCodes TransactionCodes { get; set; }
    }
}
