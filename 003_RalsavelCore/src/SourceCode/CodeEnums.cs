using System;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Specifies mode of a code block check.
	/// </summary>
	public enum CodeBlockCheckMode
	{
		/// <summary>
		/// CheckScopesAndRemoveComments is 0 and is therefore the default value.
		/// </summary>
		CheckScopesAndRemoveComments = 0,
		CheckScopes = 1,
		RemoveComments = 2,
	}
	/// <summary>
	/// Specifies type of a char found by a code checker.
	/// </summary>
	public enum CodeCheckerCharType
	{
		None = 0,
		Scope = 1,
		Quote = 2,
	}
	/// <summary>
	/// Specifies mode of a region fix of a code checker.
	/// </summary>
	public enum CodeCheckerRegionFixMode
	{
		None = 0,
		FixLineEndings = 1,
		FixLineEndingsAndSpaces = 2,
	}
	/// <summary>
	/// Specifies type of comment comparison.
	/// </summary>
	public enum CodeCommentEqualsType
	{
		Normal = 0,
		DoNotRollBack = 1,
	}
	/// <summary>
	/// Specifies type of a code region fix.
	/// </summary>
	public enum CodeRegionFixType
	{
		/// <summary>
		/// Here 0 is All, while CodeRegionType uses 0 for None. The other values match
		/// CodeRegionType one for one.
		/// </summary>
		All = 0,
		Scope = 1,
		Quote = 2,
		SingleLineComment = 3,
		MultiLineComment = 4,
	}
	/// <summary>
	/// Specifies type of a code region.
	/// </summary>
	public enum CodeRegionType
	{
		None = 0,
		Scope = 1,
		Quote = 2,
		SingleLineComment = 3,
		MultiLineComment = 4,
	}
	/// <summary>
	/// Specifies which scopes are compared.
	/// </summary>
	public enum CodeScopeCompareType
	{
		BothScopes = 0,
		LeftScope = 1,
		RightScope = 2,
		AnyScope = 3,
	}
	/// <summary>
	/// Specifies type of a code scope.
	/// </summary>
	public enum CodeScopeType
	{
		Normal = 0,
		EndOfLineSensitive = 1,
		MultiLineSensitive = 2,
	}
	/// <summary>
	/// Specifies flags of a CodeVar assignment.
	/// </summary>
	[Flags]
	public enum CodeVarAssignmentFlags
	{
		/// <summary>
		/// None must stay 0 so that an unset value means no flags.
		/// </summary>
		None = 0,
		BothSides = 1,
		/// <summary>
		/// These are bit flags: BothSides | PrefixForm is 3.
		/// </summary>
		PrefixForm = 2,
	}
	/// <summary>
	/// Specifies how search results of a CodeVarFinder contain a CodeVar.
	/// </summary>
	public enum CodeVarFinderContainsType
	{
		/// <summary>
		/// AssignedOrUsed is 0, the default value, and is matched by CodeVarFinderResults.Contains
		/// like the other values.
		/// </summary>
		AssignedOrUsed = 0,
		Assigned = 1,
		Used = 2,
		AssignedAndUsed = 3,
		AssignedOnly = 4,
		UsedOnly = 5,
	}
}
