/*
 * Pairs an entry's booking date with its value date.
 */
using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "accountReportDate", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportDate
    {
        /// <summary>
        /// Non-nullable, so a missing element leaves DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "booking")]
        public DateTime Booking { get; set; }

        [DataMember(Name = "value")]
        public DateTime Value { get; set; }
    }
}
