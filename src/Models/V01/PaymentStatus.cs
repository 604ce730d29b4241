using System;

namespace SolneNor.Models.V01
{
    /// <summary>
    /// Defines the different states in which a payment can exists during the process from reception to execution
    /// </summary>
    [Flags]
    public enum PaymentStatus
    {
        None = 0,
        /// <summary>
        /// Each state is its own bit, so a filter may combine several, e.g. Rejected | Failed =
        /// 0x30.
        /// </summary>
        Open = 0x01,
        Pending = 0x02,
        Accepted = 0x04,
        Succeeded = 0x08,
        Rejected = 0x10,
        Failed = 0x20,
        NotFound = 0x40,
        /// <summary>
        /// Warning is the highest bit (0x80), so all states together fit in one byte.
        /// </summary>
        Warning = 0x80,

    }
}
