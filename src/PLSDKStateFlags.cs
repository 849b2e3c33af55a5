/*
 * Byte-sized bit flags describing the SDK's activity state.
 */
using System;

namespace CyreLin
{
    [Flags]
    public enum PLSDKStateFlags : byte
    {
        /// <summary>
        /// This is zero, so it equals no bits set and HasFlag(PL_STATE_EXITING) is always true.
        /// </summary>
        PL_STATE_EXITING = 0x00,
        PL_STATE_BUSY = 0x01,
        PL_STATE_BLOCKING = 0x02,
        PL_STATE_PROGRESSING = 0x04,
        PL_STATE_WAITING = 0x08,
        PL_STATE_PERCENT = 0x10,
        PL_STATE_PERCENT_MULTI = 0x20,
        PL_STATE_DESCRIPTION = 0x40,
        PL_STATE_NON_ABORTABLE = 0x80
    }
}
