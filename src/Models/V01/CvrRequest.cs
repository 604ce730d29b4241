/*
 * Request for a company lookup: a ReportRequest plus an integer cvr element.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
   [DataContract(Name = "CvrRequest", Namespace = "http://solnenor.dk/utility/v01")]
   public class CvrRequest : ReportRequest
   {
      [DataMember(Name = "cvr")]
      public int Cvr { get; set; }
   }
}
