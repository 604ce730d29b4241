/*
 * Holds the account owner's id, name and postal address.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "accountReportOwner", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportOwner
    {
        /// <summary>
        /// Id and name leave IsRequired at its default, false, so every member here is optional and
        /// a missing one reads as null.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "name")]
        public string Name { get; set; }

        [DataMember(Name = "address", IsRequired = false)]
        public string Address { get; set; }

        [DataMember(Name = "postalCode", IsRequired = false)]
        public string PostalCode { get; set; }

        [DataMember(Name = "city", IsRequired = false)]
        public string City { get; set; }

        [DataMember(Name = "country", IsRequired = false)]
        public string Country { get; set; }
    }
}
