/*
 * Reply to a company lookup: a ReportResponse carrying the integer CVR number and the company
 * name. It also holds address, postal code, city, country, phone and email strings.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
   [DataContract(Name = "cvrResponse", Namespace = "http://solnenor.dk/utility/v01")]
   public class CvrResponse : ReportResponse
   {
      [DataMember(Name = "cvr")]
      public int Cvr { get; set; }
      
      [DataMember(Name = "name")]
      public string Name { get; set; }
      
      /// <summary>
      /// IsRequired = false is already the default, so cvr and name are no more mandatory on read
      /// than these fields.
      /// </summary>
      [DataMember(Name = "address", IsRequired = false)]
      public string Address { get; set; }
      
      [DataMember(Name = "postalCode", IsRequired = false)]
      public string PostalCode { get; set; }
      
      [DataMember(Name = "city", IsRequired = false)]
      public string City { get; set; }
      
      [DataMember(Name = "country", IsRequired = false)]
      public string Country { get; set; }
      
      [DataMember(Name = "phone", IsRequired = false)]
      public string Phone { get; set; }
      
      [DataMember(Name = "email", IsRequired = false)]
      public string Email { get; set; }
   }
}
