/*
 * Enumerations naming the reset actions and card states used by the reader calls.
 */
using System.IO.Ports;

namespace SOLTATRO
{
    enum MTKF31ResetAction
    {
        NoAction,
        Eject,
        Retain
    };
    enum MTKF31Status
    {
        Unknown,
        NoCardPresent,
        CardAtExitSlot,
        CardAtReadPos
    };
}
