/*
 * Holds a debtor's id, name and postal address as plain strings.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// The contract is named just debtor, unlike the accountReport prefix on its siblings; all
    /// members are optional on read.
    /// </summary>
    [DataContract(Name = "debtor", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportDebtor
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
    }
}
