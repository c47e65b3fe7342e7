/*
 * A view showing a float progress, settable directly or with animation.
 */
namespace WelbeBex.Xplat.UI
{
    public interface IProgressBar : IView
    {
        float Progress { get; set; }

        void SetProgress(float progress, bool animated);
    }
}
