/*
 * String constants naming variable value types; Real and Integer, unlike the rest, are not .NET
 * type names.
 */
namespace Ralsavel.Shared
{
	public static class VariableTypeNames
	{
		public const string Boolean = "Boolean";
		public const string String = "String";
		public const string Real = "Real";
		public const string Integer = "Integer";
		public const string Decimal = "Decimal";
		public const string DateTime = "DateTime";
		public const string TimeSpan = "TimeSpan";
	}
}
