/*
 * A sort and hash key made of an Offset and an Index, compared by Offset first and then by Index.
 */
using System;

namespace NtfsRecovery
{
	internal struct LocationKey : IComparable
	{
		public ulong Offset;

		public int Index;

		public int CompareTo(object target)
		{
			// Unboxing throws for null or for any other type. Equal offsets are settled by Index
			// alone, so (8, 2) sorts after (8, 1).
			LocationKey other = (LocationKey)target;
			if (this.Offset == other.Offset)
			{
				if (this.Index == other.Index)
				{
					return 0;
				}
				if (this.Index > other.Index)
				{
					return 1;
				}
				if (this.Index < other.Index)
				{
					return -1;
				}
			}
			if (this.Offset > other.Offset)
			{
				return 1;
			}
			if (this.Offset >= other.Offset)
			{
				return -1;
			}
			return -1;
		}

		private bool SameAs(LocationKey other)
		{
			return other.Offset == this.Offset && other.Index == this.Index;
		}

		public override bool Equals(object obj)
		{
			return !ReferenceEquals(null, obj) && obj.GetType() == typeof(LocationKey) && this.SameAs((LocationKey)obj);
		}

		public override int GetHashCode()
		{
			// Multiplication binds tighter than XOR, so the Offset hash is scaled by 397 before
			// the Index hash is mixed in.
			return this.Offset.GetHashCode() * 397 ^ this.Index.GetHashCode();
		}
	}
}
