/*
 * A contract that a collection view uses to pull its content: section and row counts, binding of
 * rows and headers, the item type for each row, an instance for each type, and row actions.
 */
using Priralin.PumpController.Models;

namespace Priralin.PumpController.Views
{
	public interface ICollectionViewBinder
	{
		int GetRowCount( int section );
		int GetSectionCount( );
		bool DisplaySectionHeaders( );
		void BindRow( Position position, ICollectionViewItem item );
		void BindSectionHeader( int section, ICollectionViewItem item );
		void OnRowActioned( Position position );
		string GetMessageForNoData( );
		int GetItemTypeForRow( Position position );

		CollectionViewItem GetInstanceForItemType( int itemType );
		CollectionViewItem GetInstanceForHeader( );
	}
}
