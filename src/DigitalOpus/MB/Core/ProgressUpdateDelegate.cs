/*
 * Progress callback that receives a status message and a float progress value.
 */
namespace DigitalOpus.MB.Core
{
    public delegate void ProgressUpdateDelegate(string msg, float progress);
}
