/*
 * Holds a section and row pair, with -1 marking an unset value. Validity checks only Row, so new
 * Position(2) is invalid.
 */
namespace Priralin.PumpController.Models
{
    public class Position
    {
        public bool IsValid    {
            get
            {
                return Row != -1;
            }
        }

        public int Row { get; set; } = -1;
        public int Section { get; set; } = -1;

        public Position(int section = -1, int row = -1)
        {
            Section = section;
            Row = row;
        }
    }
}
