namespace WelbeBex.Xplat.UI
{
	/// <summary>
	/// Represents the location of a row within an IListView using its section and row indexes.
	/// </summary>
	public struct RowPath
	{
		public RowPath(int section, int row)
		{
			this.Section = section;
			this.Row = row;
		}

		public int Section { get; set; }
		public int Row { get; set; }

		public static RowPath Empty => new RowPath(-1, -1);

		#region object overrides

		public override bool Equals(object obj)
		{
			if (!(obj is RowPath)) return false;

			RowPath other = (RowPath)obj;
			return other.Section == this.Section && other.Row == this.Row;
		}

		public override int GetHashCode()
		{
			// XOR makes mirrored paths such as (1,2) and (2,1) collide, and every path where the
			// section equals the row hashes to 0.
			return this.Row ^ this.Section;
		}

		public override string ToString()
		{
			return string.Format("[RowPath: Section={0}, Row={1}]", this.Section, this.Row);
		}

		#endregion

		#region == and != overrides

		/// <summary>
		/// RowPath is a struct, so each side is boxed separately: ReferenceEquals is always false
		/// and the null checks never match. Equality always comes down to the field comparison.
		/// </summary>
		public static bool operator ==(RowPath a, RowPath b)
		{
			if (ReferenceEquals(a, b))
			{
				return true;
			}

			if ((object)a == null || (object)b == null)
			{
				return false;
			}

			// Return true if the fields match:
			return a.Section == b.Section && a.Row == b.Row;
		}

		public static bool operator !=(RowPath a, RowPath b)
		{
			return !(a == b);
		}

		#endregion
	}
}
