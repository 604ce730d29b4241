/*
 * Upload request: a ReportRequest carrying one document, its format, type and raw content, in the
 * namespace of the direct download contracts.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
   [DataContract(Namespace = "http://solnenor.dk/direct/2019/12/15")]
   public class UploadRequest : ReportRequest
   {
      [DataMember(Name = "format")]
      public string Format { get; set; }

      [DataMember(Name = "type")]
      public string Type { get; set; }

      [DataMember(Name = "content")]
      public byte[] Content { get; set; }
   }

   /// <summary>
   /// Echoes the request id and names the message id the document was stored under; Error is set
   /// when the server refused the document.
   /// </summary>
   [DataContract(Namespace = "http://solnenor.dk/direct/2019/12/15")]
   public class UploadResponse
   {
      [DataMember(Name = "requestId")]
      public string RequestId { get; set; }

      [DataMember(Name = "messageId")]
      public string MessageId { get; set; }

      [DataMember(Name = "error")]
      public DownloadError Error { get; set; }
   }
}
