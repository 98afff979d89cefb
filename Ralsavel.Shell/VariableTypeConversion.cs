/*
 * Describes one conversion to a target variable type: the converter that performs it and whether
 * it may be applied implicitly. The constructor rejects a null type or converter, and only the
 * constructor sets the properties.
 */
using System;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Описывает преобразование типа переменной.
	/// </summary>
	public sealed class VariableTypeConversion
	{
		public VariableType ConvertedType { get; private set; }
		public VariableTypeConverter Converter { get; private set; }
		public bool IsImplicit { get; private set; }

		public VariableTypeConversion(VariableType convertedType, VariableTypeConverter converter, bool isImplicit)
		{
			if (ReferenceEquals(convertedType, null))
			{
				throw new ArgumentNullException("convertedType");
			}

			if (ReferenceEquals(converter, null))
			{
				throw new ArgumentNullException("converter");
			}

			this.ConvertedType = convertedType;
			this.Converter = converter;
			this.IsImplicit = isImplicit;
		}
	}
}
