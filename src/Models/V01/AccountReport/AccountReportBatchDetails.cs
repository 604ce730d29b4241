using System.Runtime.Serialization;

namespace SolneNor.Models.V01.AccountReport;

/// <summary>
/// One line of a batch in a full account report entry.
/// </summary>
[DataContract(Name = "accountReportBatchDetails", Namespace = "http://solnenor.dk/reports/v01")]
public class AccountReportBatchDetails
{
}
