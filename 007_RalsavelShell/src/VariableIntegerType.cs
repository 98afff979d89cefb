using Ralsavel.Shell.Rules.Operators;
using Ralsavel.Shell.Properties;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Определяет целочисленный тип переменной.
	/// </summary>
	public class VariableIntegerType : VariableType
	{
		/// <summary>
		/// Содержит имя типа Integer.
		/// </summary>
		public const string TypeName = "Integer";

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
		/// Выполняет операцию сравнения: первое значение выше второго.
		/// </summary>
		/// <param name="obj1">Первое значение.</param>
		/// <param name="obj2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		protected override bool aboveOperation(object obj1, object obj2)
		{
			return false;
		}

		/// <summary>
		/// Выполняет операцию сравнения: одно значение выше или равно ему.
		/// </summary>
		/// <param name="obj1">Первое значение.</param>
		/// <param name="obj2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		protected override bool aboveOrEqualsOperation(object obj1, object obj2)
		{
			return false;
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
		/// Выполняет операцию логического И.
		/// </summary>
		/// <param name="obj1">Первый операнд.</param>
		/// <param name="obj2">Второй операнд.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <returns>Объект, полученный в результате операции.</returns>
		protected override object andOperation(object obj1, object obj2, ref string resultingType)
		{
			return null;
		}

		/// <summary>
		/// Выполняет операцию логического дополнения (инверсии).
		/// </summary>
		/// <param name="obj">Операнд.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <returns>Объект, полученный в результате операции.</returns>
		protected override object complementOperation(object obj, ref string resultingType)
		{
			return null;
		}

		/// <summary>
		/// Выполняет операцию уменьшения исходного объекта на единицу.
		/// </summary>
		/// <param name="obj">Исходный объект.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <returns>Объект, полученный в результате операции.</returns>
		protected override object decOperation(object obj, ref string resultingType)
		{
			return null;
		}

		/// <summary>
		/// Выполняет операцию деления в типах, поддерживающих деление.
		/// </summary>
		/// <param name="obj1">Первый операнд.</param>
		/// <param name="obj2">Второй операнд.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <returns>Объект, полученный в результате операции.</returns>
		protected override object divideOperation(object obj1, object obj2, ref string resultingType)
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
		/// Выполняет операцию увеличения исходного объекта на единицу.
		/// </summary>
		/// <param name="obj">Исходный объект.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <returns>Объект, полученный в результате операции.</returns>
		protected override object incOperation(object obj, ref string resultingType)
		{
			return null;
		}

		/// <summary>
		/// Выполняет операцию логического сдвига влево в типах, поддерживающих логический сдвиг влево.
		/// </summary>
		/// <param name="obj1">Первый операнд.</param>
		/// <param name="obj2">Второй операнд.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <returns>Объект, полученный в результате операции.</returns>
		protected override object leftShiftOperation(object obj1, int obj2, ref string resultingType)
		{
			return null;
		}

		/// <summary>
		/// Выполняет операцию сравнения: одно значение ниже второго.
		/// </summary>
		/// <param name="obj1">Первое значение.</param>
		/// <param name="obj2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		protected override bool lessOperation(object obj1, object obj2)
		{
			return false;
		}

		/// <summary>
		/// Выполняет операцию сравнения: одно значение ниже или равно второму.
		/// </summary>
		/// <param name="obj1">Первое значение.</param>
		/// <param name="obj2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		protected override bool lessOrEqualsOperation(object obj1, object obj2)
		{
			return false;
		}

		/// <summary>
		/// Выполняет операцию изменения знака на противоположный.
		/// </summary>
		/// <param name="obj">Исходный объект.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <returns>Объект, полученный в результате операции.</returns>
		protected override object minusOperation(object obj, ref string resultingType)
		{
			return null;
		}

		/// <summary>
		/// Выполняет операцию получения остатка от деления.
		/// </summary>
		/// <param name="obj1">Первый операнд.</param>
		/// <param name="obj2">Второй операнд.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <returns>Объект, полученный в результате операции.</returns>
		protected override object modOperation(object obj1, object obj2, ref string resultingType)
		{
			return null;
		}

		/// <summary>
		/// Выполняет операцию умножения двух объектов.
		/// </summary>
		/// <param name="obj1">Первый операнд.</param>
		/// <param name="obj2">Второй операнд.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <returns>Объект, полученный в результате операции.</returns>
		protected override object multOperation(object obj1, object obj2, ref string resultingType)
		{
			return null;
		}

		/// <summary>
		/// Выполняет операцию сравнения: одно значение не равно второму.
		/// </summary>
		/// <param name="obj1">Первое значение.</param>
		/// <param name="obj2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		protected override bool notEqualsOperation(object obj1, object obj2)
		{
			return false;
		}

		/// <summary>
		/// Выполняет операцию логического ИЛИ.
		/// </summary>
		/// <param name="obj1">Первый операнд.</param>
		/// <param name="obj2">Второй операнд.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <returns>Объект, полученный в результате операции.</returns>
		protected override object orOperation(object obj1, object obj2, ref string resultingType)
		{
			return null;
		}

		/// <summary>
		/// Выполняет операцию логического сдвига вправо в типах, поддерживающих логический сдвиг вправо.
		/// </summary>
		/// <param name="obj1">Первый операнд.</param>
		/// <param name="obj2">Второй операнд.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <returns>Объект, полученный в результате операции.</returns>
		protected override object rightShiftOperation(object obj1, int obj2, ref string resultingType)
		{
			return null;
		}

		/// <summary>
		/// Выполняет операцию вычитания второго объекта из первого.
		/// </summary>
		/// <param name="obj1">Первый операнд.</param>
		/// <param name="obj2">Второй операнд.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <returns>Объект, полученный в результате операции.</returns>
		protected override object subtractOperation(object obj1, object obj2, ref string resultingType)
		{
			return null;
		}

		/// <summary>
		/// Выполняет операцию исключающего ИЛИ.
		/// </summary>
		/// <param name="obj1">Первый операнд.</param>
		/// <param name="obj2">Второй операнд.</param>
		/// <param name="resultingType">Возвращаемый тип переменной, полученной как результат операции.</param>
		/// <returns>Объект, полученный в результате операции.</returns>
		protected override object xorOperation(object obj1, object obj2, ref string resultingType)
		{
			return null;
		}

		/// <summary>
		/// Преобразует заданный объект к объекту соответствующего типа.
		/// </summary>
		/// <param name="obj">Объект для преобразования.</param>
		/// <returns>Объект соответствующего типа.</returns>
		public static long? GetConvertedObject(object obj)
		{
			return null;
		}

		/// <summary>
		/// Преобразует заданный объект в действительное число.
		/// </summary>
		/// <param name="obj">Объект для преобразования.</param>
		/// <returns>Действительное число.</returns>
		static object toDouble(object obj)
		{
			// A null result from GetConvertedObject makes .Value throw InvalidOperationException.
			// Converting long to double can round once the magnitude exceeds 2^53. For example,
			// 9007199254740993 becomes 9007199254740992.
			return (double)GetConvertedObject(obj).Value;
		}

		/// <summary>
		/// Преобразует заданный объект в десятичное число.
		/// </summary>
		/// <param name="obj">Объект для преобразования.</param>
		/// <returns>Десятичное число.</returns>
		static object toDecimal(object obj)
		{
			return (decimal)GetConvertedObject(obj).Value;
		}
	}
}
