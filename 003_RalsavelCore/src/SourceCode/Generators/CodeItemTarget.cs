using System;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Represents a target for a code object that are used in the source-code generator.
	/// </summary>
	[Flags]
	public enum CodeItemTarget
	{
		/// <summary>
		/// Represents completely no target.
		/// </summary>
		None,

		/// <summary>
		/// Represents a code class as the target for a code object.
		/// </summary>
		Class = 1,

		/// <summary>
		/// Represents a code namespace as the target for a code object.
		/// </summary>
		Namespace = 2,

		/// <summary>
		/// Represents an enumeration type as the target for a code object.
		/// </summary>
		Enum = 4,

		/// <summary>
		/// Represents a code interface as the target for a code object.
		/// </summary>
		Interface = 8,

		/// <summary>
		/// These are distinct single-bit flags: 1 | 2 | 4 | 8 = 15. None (0) is not included, and a
		/// new target value must be added here too.
		/// </summary>
		All = Class | Namespace | Enum | Interface,
	}
}
