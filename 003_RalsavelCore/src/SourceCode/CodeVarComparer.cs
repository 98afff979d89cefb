using System;
using System.Collections.Generic;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Represents a method that perform equal and hash-codes comparison between <see cref="CodeVar"/> instances.
	/// </summary>
	public sealed class CodeVarComparer : IEqualityComparer<CodeVar>
	{
		/// <summary>
		/// When true, Equals and GetHashCode look at Name only, and Index, Length and Offset are
		/// ignored.
		/// </summary>
		public bool UseNameOnly { get; private set; }

		public CodeVarComparer(bool useNameOnly = false)
		{ this.UseNameOnly = useNameOnly; }

		/// <summary>
		/// Compares two names or prefixes as Equals compares names, which is the same in both
		/// modes, so a null comparer gives the same result.
		/// </summary>
		public static bool Compare(string x, string y, CodeVarComparer comparer)
		{
			return x == y;
		}

		/// <summary>
		/// Returns true if both CodeVar's Name property is matched,
		/// if both CodeVar's Index property is matched and is not equal to -1,
		/// and if both Length and Offset properties is matched.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <returns></returns>
		public bool Equals(CodeVar x, CodeVar y)
		{
			// A null on either side is never equal, even when both are null.
			if (x == null || y == null)
				return false;

			// Outside name-only mode the positions must match as well, and a var with Index -1
			// never equals anything, not even an identical var.
			return (x.Name == y.Name) && (this.UseNameOnly || (x.Index == y.Index && x.Index != -1 && x.Length == y.Length && x.Offset == y.Offset));
		}

		/// <summary>
		/// Returns unique hash code of CodeVar if it was found,
		/// else returns XOR-ed hashes of Name, Length, Index and Offset properties.
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public int GetHashCode(CodeVar obj)
		{
			if (obj == null)
				return 0;

			// In name-only mode only Name is hashed, so vars with equal names share a hash. A null
			// Name throws NullReferenceException below.
			if (obj.Index != -1 && !this.UseNameOnly)
				return obj.GetHashCode();
			return (this.UseNameOnly ? 0 : (obj.Length.GetHashCode() ^ obj.Index.GetHashCode() ^ obj.Offset.GetHashCode()))^ obj.Name.GetHashCode();
		}
	}
}
