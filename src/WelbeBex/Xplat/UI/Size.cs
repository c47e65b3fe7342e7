namespace WelbeBex.Xplat.UI
{
	using System;

	/// <summary>
	/// Represents the width and height of an area
	/// </summary>
	public struct Size
	{
		#region Properties

		/// <summary>
		/// Gets or sets the width area
		/// </summary>
		/// <value>The width.</value>
		public int Width { get; set; }

		/// <summary>
		/// Gets or sets the height area
		/// </summary>
		/// <value>The height.</value>
		public int Height { get; set; }
		#endregion
    
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="T:WelbeBex.Xplat.UI.Size"/> struct.
		/// </summary>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		public Size(int width, int height)
		{
			this.Width = width;
			this.Height = height;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:WelbeBex.Xplat.UI.Size"/> struct.
		/// </summary>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		public Size(float width, float height)
		{
			// Fractional sizes round up so the content always fits. For example, 10.1 by 4.0
			// becomes 11 by 4.
			this.Width = (int)Math.Ceiling(width);
			this.Height = (int)Math.Ceiling(height);
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Only a zero width or height counts as empty; a negative dimension does not.
		/// </summary>
		public bool IsEmpty => this.Width == 0 || this.Height == 0;

		#endregion

		#region object overrides

		public override bool Equals(object obj)
		{
			if (!(obj is Size)) return false;

			Size other = (Size)obj;
			return other.Width == this.Width && other.Height == this.Height;
		}

		public override int GetHashCode()
		{
			// XOR makes swapped sizes such as 3×5 and 5×3 hash the same, and every square size
			// hashes to 0.
			return this.Width ^ this.Height;
		}

		public override string ToString()
		{
			return string.Format("[Size: Width={0}, Height={1}]", this.Width, this.Height);
		}

		#endregion

		#region == and != overrides

		/// <summary>
		/// Both arguments are boxed separately, so ReferenceEquals is always false and the null
		/// checks never match. Equality comes down to the field comparison.
		/// </summary>
		public static bool operator ==(Size a, Size b)
		{
			if (Object.ReferenceEquals(a, b))
			{
				return true;
			}

			if (((object)a == null) || ((object)b == null))
			{
				return false;
			}

			// Return true if the fields match:
			return a.Width == b.Width && a.Height == b.Height;
		}

		public static bool operator !=(Size a, Size b)
		{
			return !(a == b);
		}

		#endregion
	}
}
