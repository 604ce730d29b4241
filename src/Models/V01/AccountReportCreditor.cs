/*
 * Holds a creditor's identity and postal address, plus a type, as plain strings.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// None of the members is marked required, so any missing element simply leaves its property
    /// null on read.
    /// </summary>
    [DataContract(Name = "accountReportCreditor", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportCreditor
    {
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "address")]
        public string Address { get; set; }

        [DataMember(Name = "postalCode")]
        public string PostalCode { get; set; }

        [DataMember(Name = "city")]
        public string City { get; set; }

        [DataMember(Name = "country")]
        public string Country { get; set; }

        [DataMember(Name = "type")]
        public string Type { get; set; }
    }
}
