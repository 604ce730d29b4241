/*
 * Holds the code and message of a download error.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// No Name is given, so the contract is named after the class, under the dated namespace.
    /// </summary>
    [DataContract(Namespace = "http://solnenor.dk/reports/2022/08/01")]
    public class AccountDownloadError
    {
        /// <summary>
        /// Error code
        /// </summary>
        [DataMember(Name = "code")]
        public string Code { get; set; }

        /// <summary>
        /// Error message
        /// </summary>
        [DataMember(Name = "message")]
        public string Message { get; set; }
    }
}
