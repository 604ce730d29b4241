/*
 * Download request: a ReportRequest plus format, type, an optional From/To date window and an
 * optional timeout. It uses the same namespace as DownloadResponse, which repeats these fields.
 */
using System;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
   [DataContract(Namespace = "http://solnenor.dk/direct/2019/12/15")]
   public class DownloadRequest : ReportRequest
   {
      [DataMember(Name = "format")]
      public string Format { get; set; }
      
      [DataMember(Name="type")]
      public string Type { get; set; }
      
      [DataMember(Name="from")]
      public DateTime? From { get; set; }
      
      [DataMember(Name = "to")]
      public DateTime? To { get; set; }
      
      [DataMember(Name = "timeout")]
      public int? Timeout { get; set; }
   }
}
