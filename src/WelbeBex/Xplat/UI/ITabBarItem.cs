/*
 * A bar item that also carries a badge string.
 */
namespace WelbeBex.Xplat.UI
{
    public interface ITabBarItem : IBarItem
    {
        string BadgeValue { get; set; }
    }
}
