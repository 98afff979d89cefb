using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell
{
    /// <summary>This class provides a variable type conversion.</summary>
    public sealed class VariableTypeConversion
    {
        /// <summary>Gets a type into which a variable can be converted.</summary>
        public VariableType ConvertedType { get; private set; }

        /// <summary>Gets an delegate that converts variable type into another type.</summary>
        public VariableTypeConverter Converter { get; private set; }

        /// <summary>Gets a sign of implicit type conversion.</summary>
        public Boolean IsImplicit { get; private set; }

        /// <summary>Creates an instance of a variable type conversion settings with specifying a name of 
        /// a target type, conversion procedure and a sign of implicit conversion.</summary>
        /// <param name="convertedType">A type into which a variable can be converted.</param>
        /// <param name="converter">A conversion procedure.</param>
        /// <param name="isImplicit">A sign of implicit type conversion.</param>
        public VariableTypeConversion(VariableType convertedType, VariableTypeConverter converter, Boolean isImplicit)
        {
            // A null target type raises VariableTypeException, not ArgumentNullException.
            Contract.Requires<VariableTypeException>(convertedType != null);
            Contract.Requires<ArgumentNullException>(converter != null, "converter");
            ConvertedType = convertedType;
            Converter = converter;
            IsImplicit = isImplicit;
        }
    }
}
