/*
 * Thread priority levels stored as short. Background is short.MinValue, which is −32768.
 */
namespace WelbeBex.Xplat
{
    public enum BackgroundThreadPriority : short
    {
        High = 2,
        Default = 0,
        Low = -2,
        Background = -32768
    }
}
