/*
 * Request and reply for creating a short link. LinkRequest gives a caller request id, a target
 * URL, a method, a description and a long-link flag. LinkResponse returns the created link URL
 * along with the URL, method and request id.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
   [DataContract(Name = "linkRequest", Namespace = "http://solnenor.dk/utility/v01")]
   public class LinkRequest
   {
      [DataMember(Name = "requestId")]
      public string RequestId { get; set; }

      [DataMember(Name = "url")]
      public string Url { get; set; }

      [DataMember(Name = "method")]
      public string Method { get; set; }

      [DataMember(Name = "description")]
      public string Description { get; set; }

      /// <summary>
      /// This is a plain bool, so an unset flag is sent as false.
      /// </summary>
      [DataMember(Name = "longLink")]
      public bool LongLink { get; set; }
   }

   [DataContract(Name = "linkResponse", Namespace = "http://solnenor.dk/utility/v01")]
   public class LinkResponse
   {
      [DataMember(Name = "requestId")]
      public string RequestId { get; set; }

      [DataMember(Name = "linkUrl")]
      public string LinkUrl { get; set; }

      [DataMember(Name = "url")]
      public string Url { get; set; }

      [DataMember(Name = "method")]
      public string Method { get; set; }
   }
}
