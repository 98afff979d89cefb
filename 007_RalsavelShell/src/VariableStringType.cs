using System;
using Ralsavel.Shell.Rules.Operators;
using Ralsavel.Shell.Properties;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Определяет тип переменной со значением, представленным строкой символов.
	/// </summary>
	public class VariableStringType : VariableType
	{
		/// <summary>
		/// Содержит имя типа String.
		/// </summary>
		public const string TypeName = "String";

		/// <summary>
		/// Возвращает пользовательское значение выбранной оценки.
		/// </summary>
		/// <param name="obj">Исходный объект.</param>
		/// <param name="confidenceFactor">Оценка, выбранная оператором.</param>
		/// <returns>Пользовательское значение выбранной оценки.</returns>
		protected override VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor)
		{
			return default(VariableCustomValue);
		}

		/// <summary>
		/// Производит проверку исходного значения и возвращает его.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Допустимое значение.</returns>
		protected override object getCheckedObject(object obj)
		{
			return null;
		}

		/// <summary>
		/// Возвращает объект, получаемый в результате парсинга исходной строки.
		/// </summary>
		/// <param name="value">Исходная строка.</param>
		/// <returns>Объект, получаемый в результате парсинга исходной строки.</returns>
		protected override object parse(string value)
		{
			return null;
		}

		/// <summary>
		/// Выполняет операцию сложения двух объектов данного типа.
		/// </summary>
		/// <param name="obj1">Первый операнд.</param>
		/// <param name="obj2">Второй операнд.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <returns>Объект, полученный в результате операции.</returns>
		protected override object addOperation(object obj1, object obj2, ref string resultingType)
		{
			return null;
		}

		/// <summary>
		/// Выполняет операцию сравнения: равно ли первое значение второму.
		/// </summary>
		/// <param name="obj1">Первое значение.</param>
		/// <param name="obj2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		protected override bool equalsOperation(object obj1, object obj2)
		{
			return false;
		}

		/// <summary>
		/// Выполняет операцию сравнения: не равно ли первое значение второму.
		/// </summary>
		/// <param name="obj1">Первое значение.</param>
		/// <param name="obj2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		protected override bool notEqualsOperation(object obj1, object obj2)
		{
			return false;
		}

		/// <summary>
		/// Производит операцию извлечения значения вложенной локальной переменной в типах, поддерживающих неглобальные вложенные локальные переменные.
		/// </summary>
		/// <param name="obj">Исходный объект.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <param name="objs">Индексы для извлечения вложенной локальной переменной.</param>
		/// <returns>Значение изменения.</returns>
		protected override object thisGetOperation(object obj, ref string resultingType, params object[] objs)
		{
			return null;
		}

		/// <summary>
		/// Преобразует заданный объект к объекту соответствующего типа.
		/// </summary>
		/// <param name="obj">Объект для преобразования.</param>
		/// <returns>Объект соответствующего типа.</returns>
		public static string GetConvertedObject(object obj)
		{
			return null;
		}
	}
}
