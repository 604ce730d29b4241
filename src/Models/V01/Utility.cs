using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
  /// <summary>
  /// CVR information request
  /// </summary>
  [DataContract(Name = "CvrRequest", Namespace = "http://solnenor.example/utility/v01")]
  public class CvrRequest : ReportRequest
  {
    /// <summary>
    /// CVR company identifier
    /// </summary>
    [DataMember(Name = "cvr")]
    public int Cvr { get; set; }
  }

  /// <summary>
  /// CVR Response
  /// </summary>
  [DataContract(Name = "cvrResponse", Namespace = "http://solnenor.example/utility/v01")]
  public class CvrResponse : ReportResponse
  {
    /// <summary>
    /// CVR API - company cvr number
    /// </summary>
    [DataMember(Name = "cvr")]
    public int Cvr { get; set; }

    /// <summary>
    /// CVR API - company name
    /// </summary>
    [DataMember(Name = "name")]
    public string Name { get; set; }

    /// <summary>
    /// CVR API - company address
    /// </summary>
    [DataMember(Name = "address", IsRequired = false)]
    public string Address { get; set; }

    /// <summary>
    /// CVR API - company postal code
    /// </summary>
    [DataMember(Name = "postalCode", IsRequired = false)]
    public string PostalCode { get; set; }

    /// <summary>
    /// CVR API - company city
    /// </summary>
    [DataMember(Name = "city", IsRequired = false)]
    public string City { get; set; }
    /// <summary>
    /// CVR API - company country
    /// </summary>
    [DataMember(Name = "country", IsRequired = false)]
    public string Country { get; set; }

    /// <summary>
    /// CVR API - company phone number
    /// </summary>
    [DataMember(Name = "phone", IsRequired = false)]
    public string Phone { get; set; }

    /// <summary>
    /// CVR API - company email address
    /// </summary>
    [DataMember(Name = "email", IsRequired = false)]
    public string Email { get; set; }
  }

  /// <summary>
  /// Link request
  /// </summary>
  [DataContract(Name = "linkRequest", Namespace = "http://solnenor.example/utility/v01")]
  public class LinkRequest
  {
    /// <summary>
    /// Unique SolneNor request identifier
    /// </summary>
    [DataMember(Name = "requestId")]
    public string RequestId { get; set; }

    /// <summary>
    /// The url for the provider
    /// </summary>
    [DataMember(Name = "url")]
    public string Url { get; set; }

    /// <summary>
    /// The http call method get/post
    /// </summary>
    [DataMember(Name = "method")]
    public string Method { get; set; }

    /// <summary>
    /// description
    /// </summary>
    [DataMember(Name = "description")]
    public string Description { get; set; }

    /// <summary>
    /// If true generate a long link otherwise a short link
    /// </summary>
    [DataMember(Name = "longLink")]
    public bool LongLink { get; set; }
  }

  /// <summary>
  /// Link response
  /// </summary>
  [DataContract(Name = "linkResponse", Namespace = "http://solnenor.example/utility/v01")]
  public class LinkResponse
  {
    /// <summary>
    /// Unique SolneNor request identifier
    /// </summary>
    [DataMember(Name = "requestId")]
    public string RequestId { get; set; }

    /// <summary>
    /// The generated link (identifying both provider and request)
    /// </summary>
    [DataMember(Name = "linkUrl")]
    public string LinkUrl { get; set; }

    /// <summary>
    /// The url for the provider
    /// </summary>
    [DataMember(Name = "url")]
    public string Url { get; set; }

    /// <summary>
    /// The http call method get/post
    /// </summary>
    [DataMember(Name = "method")]
    public string Method { get; set; }
  }
}
