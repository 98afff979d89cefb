/*
 * Holds the string names of variable types; Real and Integer, unlike the other names, are not .NET
 * type names.
 */
using System;

namespace Ralsavel.Shared
{
    public static class VariableTypeNames
    {
        public const String Boolean = "Boolean";
        public const String String = "String";
        public const String Real = "Real";
        public const String Integer = "Integer";
        public const String Decimal = "Decimal";
        public const String DateTime = "DateTime";
        public const String TimeSpan = "TimeSpan";
    }
}
