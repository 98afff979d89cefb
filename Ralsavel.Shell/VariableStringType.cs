using System;
using System.Collections.Generic;
using System.Linq;


namespace Ralsavel.Shell
{
	/// <summary>
	/// Реализует поведение типа переменных "String".
	/// </summary>
	public class VariableStringType : VariableType
	{
		/// <summary>
		/// The parameterless constructor writes the name as a literal instead of using this
		/// constant, so the two must be kept equal.
		/// </summary>
		public const string TypeName = @"String";
		
		#region Конструкторы

		/// <summary>
		/// Базовый защищенный конструктор для создания пользовательских строковых типов замещения.
		/// </summary>
		/// <param name="name">Имя строкового типа переменной</param>
		/// <param name="extraContractItems">Дополнительные контракты (по сравнению
		/// со строковыми)</param>
		/// <param name="extraConversions">Конверсии типа переменной, в том числе и пользовательские</param>
		protected VariableStringType(
			string name, IEnumerable<VariableTypeContractItem> extraContractItems,
			IEnumerable<VariableTypeConversion> extraConversions) :
			base(name,
			     VariableType.GetDefaultContractItems(
			     	VariableTypeContract.Add | VariableTypeContract.Equals |
			     	VariableTypeContract.NotEquals | VariableTypeContract.This).Concat(extraContractItems),
			     extraConversions) {}

		/// <summary>
		/// Стандартный конструктор, инициализирующий значения наследуемых полей по умолчанию.
		/// Идентификатор типа - "String"
		/// </summary>
		public VariableStringType() : this(@"String", EmptyContractItems, null) {}

		#endregion
		
		#region Защищенные методы
		
		/// <summary>
		/// Вычисляет пользовательское значение переменной, если таковое имеется. Если нет -
		/// возвращает null.
		/// </summary>
		/// <param name="obj">Переменная, над которой производится операция</param>
		/// <param name="confidenceFactor">Фактор уверенности свойства</param>
		protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor)
		{
			// The cast accepts only strings or null; any other object makes it throw
			// InvalidCastException.
			return new VariableStringValue((string)obj, confidenceFactor);
		}
		
		/// <summary>
		/// Возвращает объект, соответствующий данному типу, из упакованного в объект
		/// аргумента. В случае неудачи генерируется оболочечное исключение RalsavelShellException.
		/// </summary>
		/// <param name="obj">Упакованный в объект аргумент</param>
		/// <returns>Непосредственный объект</returns>
		protected override object getCheckedObject(object obj)
		{
			// Anything that is not a string becomes null here instead of throwing an error.
			return GetConvertedObject(obj);
		}
		
		/// <summary>
		/// Парсит значения присвоения и возвращает объект.
		/// В случае неудачи генерируется оболочечное исключение RalsavelShellException.
		/// </summary>
		/// <param name="value">Текстовое значение, которое необходимо интерпретировать</param>
		protected override object parse(string value)
		{
			// Any text, including an empty string, is accepted as it is; there is no unquoting or
			// trimming.
			return value;
		}

		protected override object addOperation(object obj1, object obj2, ref string resultingType)
		{
			// Concatenation treats a null operand as empty; the wrapper has already rejected null
			// arguments.
			return (string)obj1 + (string)obj2;
		}
		
		protected override bool equalsOperation(object obj1, object obj2)
		{
			// String == compares by value and is ordinal and case-sensitive.
			return (string)obj1 == (string)obj2;
		}

		protected override bool notEqualsOperation(object obj1, object obj2)
		{
			return (string)obj1 != (string)obj2;
		}

		protected override object thisGetOperation(object obj, ref string resultingType, params object[] objs)
		{
			// Strings take exactly one index; more than one index throws an error.
			if (objs.Length != 1)
				throw new ArgumentException();

			// The index must be a boxed int; a boxed long or short makes the unboxing throw
			// InvalidCastException.
			var index = (int)objs[0];

			var str = (string)obj;
			// An index past the end gives an empty string rather than an error; for "abc", index 5
			// gives "". A negative index is not handled here, so str[index] throws.
			if (index >= str.Length)
			{
				return String.Empty;
			}
			return str[index].ToString();
		}
		
        #endregion
		
		#region Статические методы
		
		public static string GetConvertedObject(object obj)
		{
			return obj as string;
		}
		
		#endregion
	}
}
