/*
 * Holds one flag, set in the constructor, saying whether the parent view is disappearing.
 */
namespace Priralin.PumpController
{
    public class ParentViewDisappearingArgs
    {

        public ParentViewDisappearingArgs(bool isDisappearing)
        {
            IsDisappearing = isDisappearing;
        }


        public bool IsDisappearing { get; private set; }
    }
}
