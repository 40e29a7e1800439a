/*
 * Log levels numbered zero to five, where a higher value asks for more detailed output.
 */
namespace DigitalOpus.MB.Core
{
    public enum MB2_LogLevel
    {
        none = 0,
        error = 1,
        warn = 2,
        info = 3,
        debug = 4,
        trace = 5,
    }
}
