/*
 * Receives the CollectionView each time it reports a scroll.
 */
namespace Priralin.PumpController.Views
{
	public interface ICollectionViewScrollDelegate
	{
		void Scrolled( CollectionView collectionView );
	}
}
