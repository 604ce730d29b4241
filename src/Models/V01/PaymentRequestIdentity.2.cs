/*
 * Describes a party on a payment by name and country, with its address given either as separate
 * street, number, postal code and city fields or as free address lines.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "paymentIdentity", Namespace = "http://solnenor.dk/payments/v01")]
    public class PaymentRequestIdentity
    {
        [DataMember(Name = "name")] public string Name { get; set; }

        [DataMember(Name = "streetName")] public string StreetName { get; set; }

        [DataMember(Name = "streetNbr")] public string StreetNumber { get; set; }

        [DataMember(Name = "postalCode")] public string PostalCode { get; set; }

        [DataMember(Name = "city")] public string City { get; set; }

        [DataMember(Name = "country")] public string Country { get; set; }

        /// <summary>
        /// Free-form lines, which PaymentTransactionExtensions fills instead of the separate street
        /// fields in its address-line overloads.
        /// </summary>
        [DataMember(Name = "address")] public string[] Address { get; set; }       
    }
}
