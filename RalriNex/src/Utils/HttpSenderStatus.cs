/*
 * Lifecycle states that an upload reports through its status events.
 */
namespace RalriNex.Utils
{
    public enum HttpSenderStatus
    {
        ReadyForSend = 0,
        Sending = 1,
        Error = 2,
        Stopped = 3,
        End = 4
    }
}
