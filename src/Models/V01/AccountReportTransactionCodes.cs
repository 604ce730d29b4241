/*
 * Holds a transaction code split into domain, family and sub-family, plus descriptive text.
 */
using System.Runtime.Serialization;

namespace SolneNor.Models.V01
{
    [DataContract(Name = "accountReportTransactionCodes", Namespace = "http://solnenor.dk/reports/v01")]
    public class AccountReportTransactionCodes
    {
        [DataMember(Name = "domain")]
        public string Domain { get; set; }

        [DataMember(Name = "family")]
        public string Family { get; set; }

        [DataMember(Name = "subFamily")]
        public string SubFamily { get; set; }

        [DataMember(Name = "text")]
        public string Text { get; set; }

        /// <summary>
        /// Joins the three code parts with slashes, leaving out Text; parts A, null and C give
        /// A//C.
        /// </summary>
        public override string ToString()
        {
            return $"{Domain}/{Family}/{SubFamily}";
        }
    }
}
