/*
 * Contravariant callback that configures a view of any reference type.
 */
namespace WelbeBex.Xplat.UI
{
    public delegate void ViewConfigurationDelegate<in TView>(TView view) where TView : class;
}
