/*
 * Holds an entry's booked amount and balance with currency, plus optional instructed and
 * transaction amounts, each with a currency and exchange rate.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "accountReportAmounts", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportEntryAmounts
    {
        /// <summary>
        /// Non-nullable, so when amount or balance is missing on read the property stays 0, the
        /// same as a real zero.
        /// </summary>
        [DataMember(Name = "amount", IsRequired = false)]
        public decimal Amount { get; set; }

        [DataMember(Name = "balance", IsRequired = false)]
        public decimal Balance { get; set; }

        [DataMember(Name = "currency", IsRequired = false)]
        public string Currency { get; set; }

        /// <summary>
        /// Nullable, so a missing instructed or transaction figure reads as null and can be told
        /// apart from zero.
        /// </summary>
        [DataMember(Name = "instructedAmount", IsRequired = false)]
        public decimal? InstructedAmount { get; set; }

        [DataMember(Name = "instructedCurrency", IsRequired = false)]
        public string InstructedCurrency { get; set; }

        [DataMember(Name = "instructedExchangeRate", IsRequired = false)]
        public decimal? InstructedExchangeRate { get; set; }

        [DataMember(Name = "transactionAmount", IsRequired = false)]
        public decimal? TransactionAmount { get; set; }

        [DataMember(Name = "transactionCurrency", IsRequired = false)]
        public string TransactionCurrency { get; set; }

        [DataMember(Name = "transactionExchangeRate", IsRequired = false)]
        public decimal? TransactionExchangeRate { get; set; }
    }
}
