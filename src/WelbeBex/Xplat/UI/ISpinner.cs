/*
 * A view with a settable colour that is started and stopped through two calls.
 */
namespace WelbeBex.Xplat.UI
{
    public interface ISpinner : IView
    {
        Colour Colour { get; set; }

        void Start();

        void Stop();
    }
}
