/*
 * Holds four integer insets for a rectangle, with value equality over all four sides, totals per
 * axis and a zero constant.
 */
namespace WelbeBex.Xplat.UI
{
	using System;

	/// <summary>
	/// Represents the inset distances from each edge (left, top, right and bottom) of a rectangle.
	/// </summary>
	public struct EdgeInsets
	{
		#region Constructors

		public EdgeInsets(int left, int top, int right, int bottom)
		{
			this.Left = left;
			this.Top = top;
			this.Right = right;
			this.Bottom = bottom;
		}

		#endregion

		#region Static members

		/// <summary>
		/// Each access builds a new zero value, so changing one copy of this mutable struct never
		/// affects another.
		/// </summary>
		public static EdgeInsets None => new EdgeInsets(0, 0, 0, 0);

		#endregion

		#region Properties

		public int Top { get; set; }

		public int Left { get; set; }

		public int Bottom { get; set; }

		public int Right { get; set; }

		/// <summary>
		/// Sums both sides, so left 8 and right 12 give 20; Vertical does the same for top and
		/// bottom.
		/// </summary>
		public int Horizontal => this.Left + this.Right;

		public int Vertical => this.Top + this.Bottom;

		#endregion

		#region Object overrides

		public override string ToString()
		{
			return $"[EdgeInsets: Top={Top}, Left={Left}, Bottom={Bottom}, Right={Right}]";
		}

		public override bool Equals(object obj)
		{
			if (!(obj is EdgeInsets)) return false;

			EdgeInsets other = (EdgeInsets)obj;
			return other.Top == Top && other.Left == Left && other.Bottom == Bottom && other.Right == Right;
		}

		public override int GetHashCode()
		{
			// Mixes all four sides with multiplier 31, so equal insets hash equally and the same
			// numbers on different sides usually hash apart.
			int hash = 23;
			hash = hash * 31 + Top.GetHashCode();
			hash = hash * 31 + Left.GetHashCode();
			hash = hash * 31 + Bottom.GetHashCode();
			hash = hash * 31 + Right.GetHashCode();
			return hash;
		}

		#endregion

		#region Operator overrides

		/// <summary>
		/// Both operators defer to Equals, so they agree with it for every value.
		/// </summary>
		public static bool operator ==(EdgeInsets insets1, EdgeInsets insets2)
		{
			return insets1.Equals(insets2);
		}

		public static bool operator !=(EdgeInsets insets1, EdgeInsets insets2)
		{
			return !insets1.Equals(insets2);
		}

		#endregion
	}
}
