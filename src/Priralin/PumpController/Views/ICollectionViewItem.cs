/*
 * An item view that holds its bound Data and Position, with steps to configure and unbind it.
 */
using Priralin.PumpController.Models;

namespace Priralin.PumpController.Views
{
	public interface ICollectionViewItem
	{
		object Data { get; set; }
		Position Position { get; set; }
		void Configure( );
		void Unbind( );
	}
}
