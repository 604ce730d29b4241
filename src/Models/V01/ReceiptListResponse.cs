using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

/// <summary>
/// Returned response. Can be filled with a number of ReceptListItem / File
/// </summary>
[DataContract(Name = "receiptListResponse", Namespace = "http://solnenor.dk/receipts/v01")]
public class ReceiptListResponse
{
    /// <summary>
    /// Echoes request ID to make response/request traceability easier for requestor
    /// </summary>
    [DataMember(Name = "requestId")]
    public string RequestId { get; set; }

    /// <summary>
    /// Account number over which request for list of files was made.
    /// </summary>
    [DataMember(Name = "account")]
    public string Account { get; set; }

    /// <summary>
    /// Files returned as list items for the request over the requested period (all files shown if no dates are given).
    /// </summary>
    [DataMember(Name = "files")]
    public IEnumerable<ReceiptListItem> Files { get; set; }
}
