/*
 * An options contract for status requests that declares no data members.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01;

[DataContract(Name = "statusRequestOptions", Namespace = "http://solnenor.dk/payments/v01")]
public class StatusRequestOptions
{
}
