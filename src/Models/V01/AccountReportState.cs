using System;

namespace SolneNor.Models.V01
{
    [Flags()]
    public enum AccountReportState
    {
        None = 0,
        /// <summary>
        /// Gets all unread account reports.
        /// </summary>
        New = 0x01,
        /// <summary>
        /// Gets all unread account reports but don't mark them as read.
        /// </summary>
        DontMarkeAsFetched = 0x01 << 8
    }
}
