using System.Text.RegularExpressions;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Represents an object that contains a source string.
	/// </summary>
	public interface ICodeContainer
	{
		/// <summary>
		/// Gets the source string.
		/// </summary>
		string SourceString { get; }
	}
	/// <summary>
	/// Represents a regular expression of source code.
	/// </summary>
	public interface ICodeRegex
	{
		/// <summary>
		/// Gets name of the group to match.
		/// </summary>
		string GroupName { get; }
		/// <summary>
		/// Gets the regular expression.
		/// </summary>
		Regex GetRegex();
	}
	/// <summary>
	/// Represents a regular expression of a code directive.
	/// </summary>
	public interface ICodeDirectiveRegex : ICodeRegex
	{
		/// <summary>
		/// Gets name of the directive.
		/// </summary>
		string Name { get; }
		/// <summary>
		/// Gets whether the directive ends with a semicolon.
		/// </summary>
		bool EndsWithSemicolon { get; }
	}
	/// <summary>
	/// Represents a regular expression of CodeVar-s.
	/// </summary>
	public interface ICodeVarRegex : ICodeRegex
	{
		/// <summary>
		/// Gets prefix of CodeVar.
		/// </summary>
		string VarPrefix { get; }
	}
	/// <summary>
	/// Represents a regular expression of CodeVar assignment.
	/// </summary>
	public interface ICodeVarAssignmentRegex : ICodeVarRegex
	{
		/// <summary>
		/// Gets string of the assignment operation.
		/// </summary>
		string OperationString { get; }
		/// <summary>
		/// Gets whether CodeVar-s are matched at both sides of the assignment.
		/// </summary>
		bool BothSides { get; }
	}
}
