using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
/// Payloads for mail body
/// </summary>
[DataContract(Name = "receiptMailBody", Namespace = "http://solnenor.dk/receipts/v01")]
public class ReceiptMailBody
{
    /// <summary>
    ///     Html body of email
    /// </summary>
    [DataMember(Name = "html")]
    public string Html { get; set; }

    /// <summary>
    ///     Text body of email
    /// </summary>
    [DataMember(Name = "text")]
    public string Text { get; set; }
}
