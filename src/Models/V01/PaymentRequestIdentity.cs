using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
///     Identity of either debtor or creditor in a payment request
/// </summary>
[DataContract(Name = "paymentIdentity", Namespace = "http://solnenor.dk/payments/v01")]
public class PaymentRequestIdentity
{
    /// <summary>
    ///     Name of the identity
    /// </summary>
    [DataMember(Name = "name")]
    public string Name { get; set; }

    /// <summary>
    /// Name of the street
    /// </summary>
    [DataMember(Name = "streetName")]
    public string StreetName { get; set; }

    /// <summary>
    /// Street number (and possible floor/door number combination
    /// </summary>
    [DataMember(Name = "streetNbr")]
    public string StreetNumber { get; set; }

    /// <summary>
    ///  Postal code of the city/post office near the address
    /// </summary>
    [DataMember(Name = "postalCode")]
    public string PostalCode { get; set; }

    /// <summary>
    ///  City name of the city/post office near the address
    /// </summary>
    [DataMember(Name = "city")]
    public string City { get; set; }

    /// <summary>
    ///  Country code of the address.
    /// </summary>
    [DataMember(Name = "country")]
    public string Country { get; set; }

    /// <summary>
    ///  Alternative address description using string array
    /// </summary>
    [DataMember(Name = "address")]
    public string[] Address { get; set; }
}
