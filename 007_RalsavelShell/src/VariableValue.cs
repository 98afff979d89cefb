using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using Ralsavel.Shell.Properties;
using Ralsavel.Shell.Tests;
using Ralsavel.Shell.Rules;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Описывает значение логической переменной.
	/// </summary>
	public sealed class VariableValue: IEquatable<VariableValue>, ICloneable, IResettable
	{
		/// <summary>
		/// Сообщение об ошибке о том, что значение не определено.
		/// </summary>
		const string valueEmptyMessage = "Невозможно произвести операцию над значением с отсутствующими версиями.";

		/// <summary>
		/// Тип переменной, с которым связано значение.
		/// </summary>
		VariableType variableType;

		/// <summary>
		/// Возвращает или задает переменную, с которой связано значение.
		/// </summary>
		public Variable LinkedVariable { get; private set; }

		/// <summary>
		/// Возвращает тип переменной, с которым связано значение.
		/// </summary>
		public VariableType VariableType
		{
			get { return variableType; }
		}

		/// <summary>
		/// Возвращает синтетическую версию значения, полученную по версиям в зависимости от коэффициентов уверенности.
		/// </summary>
		public VariableVersion BestVersion
		{
			get {
				return default(VariableVersion);
			}
		}

		/// <summary>
		/// Возвращает версии значения.
		/// </summary>
		public VariableVersionCollection Versions { get; private set; }

		/// <summary>
		/// Возвращает наилучший коэффициент уверенности в версиях.
		/// </summary>
		public ConfidenceFactor BestConfidenceFactor
		{
			get {
				return default(ConfidenceFactor);
			}
		}

		/// <summary>
		/// Возвращает наилучший коэффициент уверенности в версиях.
		/// </summary>
		public ConfidenceFactor CF
		{
			// CF is a short alias for BestConfidenceFactor, so both always return the same factor.
			get { return BestConfidenceFactor; }
		}

		/// <summary>
		/// Возвращает наилучшее значение версий (из значений, которые имеют наилучший коэффициент уверенности) в низкоуровневом представлении.
		/// </summary>
		public object BestValue
		{
			get {
				return null;
			}
		}

		/// <summary>
		/// Добавляет значения в версии.
		/// </summary>
		/// <param name="value">Присоединяемое значение.</param>
		/// <param name="doTransaction">Выполняет транзакции.</param>
		internal void AddVersionsInternal(VariableValue value, bool doTransaction)
		{
			// Without transactions, the other value's versions are appended as they are, and
			// duplicates are kept. With transactions, each version goes through Include one at a
			// time in the source order. A null value throws in either branch when its Versions is
			// read.
			if (!doTransaction)
				Versions.AddRange (value.Versions);
			else
				foreach (var version in value.Versions)
					Include(version);
		}

		/// <summary>
		/// Запускает процесс обработки транзакций.
		/// </summary>
		void processVersionsTransaction()
		{

		}
		#region Conversions
		/// <summary>
		/// Добавляет версии заданного значения к данному.
		/// </summary>
		/// <param name="value">Добавляемое значение.</param>
		void addVersions(VariableValue value)
		{

		}

		/// <summary>
		/// Возвращает коэффициент уверенности, определяемый точностью хранимых в значениях данных.
		/// </summary>
		/// <returns>Алгебраическийй коэффициент, определяющий точность хранимых в значениях данных, охватываемых диапазоном от 0 до 1. Если данные абсолютно точные, коэффициент уверенности равен 1.</returns>
		ConfidenceFactor getFullPrecisionFactor()
		{
			return default(ConfidenceFactor);
		}

		/// <summary>
		/// Получает корректное значение.
		/// </summary>
		/// <param name="value">Исходное значение.</param>
		/// <returns>Корректное значение.</returns>
		object getCorrectValue(object value)
		{
			return null;
		}

		/// <summary>
		/// Возвращает первую версию с заданным значением к переменной.
		/// </summary>
		/// <param name="value">Значение версии.</param>
		/// <returns>Найденная версия.</returns>
		VariableVersion getFirstVersion(object value)
		{
			return default(VariableVersion);
		}

		/// <summary>
		/// Получает корректный коэффициент уверенности.
		/// </summary>
		/// <param name="confidenceFactor">Исходный коэффициент уверенности.</param>
		/// <returns>Корректный коэффициент уверенности.</returns>
		ConfidenceFactor getCorrectConfidenceFactor(ConfidenceFactor confidenceFactor)
		{
			return default(ConfidenceFactor);
		}

		/// <summary>
		/// Объединяет коэффициенты уверенности заданных версий.
		/// </summary>
		/// <param name="versions">Версии.</param>
		/// <returns>Объединенный коэффициент уверенности.</returns>
		static ConfidenceFactor aggregateConfidenceFactors(IEnumerable<VariableVersion> versions)
		{
			return default(ConfidenceFactor);
		}
		#endregion

		#region Construction
		/// <summary>
		/// Инициализирует значение заданными версиями.
		/// </summary>
		/// <param name="versions">Версии.</param>
		void construct(IEnumerable<VariableVersion> versions)
		{
		}

		/// <summary>
		/// Инициализирует значение заданной переменной и версиями.
		/// </summary>
		/// <param name="linkedVariable">Варианты определения типа.</param>
		/// <param name="versions">Версии.</param>
		void construct(Variable linkedVariable, IEnumerable<VariableVersion> versions)
		{
		}

		/// <summary>
		/// Инициализирует значение заданным типом и версиями.
		/// </summary>
		/// <param name="variableType">Тип значения.</param>
		/// <param name="versions">Версии.</param>
		void construct(VariableType variableType, IEnumerable<VariableVersion> versions)
		{
		}

		/// <summary>
		/// Инициализирует значение как копию заданного и устанавливает переменную.
		/// </summary>
		/// <param name="value">Значение, копия которого используется.</param>
		/// <param name="linkedVariable">Варианты определения типа.</param>
		void construct(VariableValue value, Variable linkedVariable)
		{
		}

		/// <summary>
		/// Инициализирует значение переменной заданным типом и версиями.
		/// </summary>
		/// <param name="variableType">Тип значения.</param>
		/// <param name="versions">Версии.</param>
		internal VariableValue(VariableType variableType, IEnumerable<VariableVersion> versions = null)
		{

		}

		/// <summary>
		/// Инициализирует значение переменной заданной переменной определения типа и версиями.
		/// </summary>
		/// <param name="linkedVariable">Варианты определения типа.</param>
		/// <param name="versions">Версии.</param>
		internal VariableValue(Variable linkedVariable, IEnumerable<VariableVersion> versions = null)
		{

		}

		/// <summary>
		/// Инициализирует значение с заданным типом и версиями.
		/// </summary>
		/// <param name="variableType">Тип.</param>
		/// <param name="versions">Версии переменной.</param>
		internal VariableValue(VariableType variableType, params VariableVersion[] versions)
			: this(variableType, (IEnumerable<VariableVersion>)versions)
		{
		}

		/// <summary>
		/// Инициализирует значение переменной заданной переменной определения типа и массивом версий.
		/// </summary>
		/// <param name="linkedVariable">Варианты определения типа.</param>
		/// <param name="versions">Версии.</param>
		internal VariableValue(Variable linkedVariable, params VariableVersion[] versions)
			: this(linkedVariable, (IEnumerable<VariableVersion>)versions)
		{
		}

		/// <summary>
		/// Инициализирует значение как копию заданного и устанавливает переменную.
		/// </summary>
		/// <param name="value">Значение, копия которого используется.</param>
		/// <param name="linkedVariable">Варианты определения типа.</param>
		internal VariableValue(VariableValue value, Variable linkedVariable)
		{
		}

		/// <summary>
		/// Инициализирует значение копией исходного.
		/// </summary>
		/// <param name="value">Исходное значение.</param>
		public VariableValue(VariableValue value)
		{
		}

		/// <summary>
		/// Создает значение заданного типа с определенным коэффициентом уверенности.
		/// </summary>
		/// <param name="variableType">Устанавливаемый тип.</param>
		/// <param name="obj">Устанавливаемое значение.</param>
		/// <param name="confidenceFactor">Коэффициент уверенности.</param>
		/// <returns>Созданное значение.</returns>
		public static VariableValue Create(VariableType variableType, object obj, ConfidenceFactor confidenceFactor)
		{
			return null;
		}

		/// <summary>
		/// Создает значение заданного типа с определенностью в единицу.
		/// </summary>
		/// <param name="variableType">Устанавливаемый тип.</param>
		/// <param name="obj">Устанавливаемое значение.</param>
		/// <returns>Созданное значение.</returns>
		public static VariableValue Create(VariableType variableType, object obj)
		{
			return null;
		}

		/// <summary>
		/// Проверяет возможность явного приведения типа данного значения к заданному.
		/// </summary>
		/// <param name="variableType">Тип для приведения.</param>
		void checkExplicitConversion(VariableType variableType)
		{
			// This delegates to this value's own type, with the target type as the argument. Its
			// signature matches checkConversionAction, so it can be passed to convertValue.
			VariableType.CheckExplicitConversion(variableType);
		}

		/// <summary>
		/// Явно приводит заданный объект от типа данного значения к заданному типу.
		/// </summary>
		/// <param name="variableType">Тип для приведения.</param>
		/// <param name="value">Исходный объект.</param>
		/// <returns>Приведенный объект.</returns>
		object explicitConvert(VariableType variableType, object value)
		{
			// The conversion is performed by this value's type rather than by the target type. The
			// signature matches convertAction.
			return VariableType.ExplicitConvert(variableType, value);
		}

		/// <summary>
		/// Проверяет возможность неявного приведения типа данного значения к заданному.
		/// </summary>
		/// <param name="variableType">Тип для приведения.</param>
		void checkImplicitConversion(VariableType variableType)
		{
			// This is the implicit counterpart of checkExplicitConversion and also matches
			// checkConversionAction.
			VariableType.CheckImplicitConversion(variableType);
		}

		/// <summary>
		/// Неявно приводит заданный объект от типа данного значения к заданному типу.
		/// </summary>
		/// <param name="variableType">Тип для приведения.</param>
		/// <param name="value">Исходный объект.</param>
		/// <returns>Приведенный объект.</returns>
		object implicitConvert(VariableType variableType, object value)
		{
			// This is the implicit counterpart of explicitConvert and also matches convertAction.
			return VariableType.ImplicitConvert(variableType, value);
		}

		/// <summary>
		/// Определяет, можно ли конвертировать один тип в другой с заданным методом.
		/// </summary>
		/// <param name="typeFrom">Исходный тип.</param>
		/// <param name="typeTo">Конечный тип.</param>
		/// <param name="useImplicitConversion">Использует неявное преобразование, если это верно, явное преобразование иначе.</param>
		/// <returns>Верно, если можно преобразовывать, неверно иначе.</returns>
		static bool canConvert(VariableType typeFrom, VariableType typeTo, bool useImplicitConversion)
		{
			return false;
		}

		/// <summary>
		/// Проверяет корректость между двумя типами.
		/// </summary>
		/// <param name="typeFrom">Исходный тип.</param>
		/// <param name="typeTo">Конечный тип.</param>
		/// <param name="useImplicitConversion">Использует неявное преобразование, если это верно, явное преобразование иначе.</param>
		static void checkConvert(VariableType typeFrom, VariableType typeTo, bool useImplicitConversion)
		{

		}

		/// <summary>
		/// Преобразывает значения в соответствии с заданным методом преобразования.
		/// </summary>
		/// <param name="valueFrom">Исходное значение.</param>
		/// <param name="typeTo">Конечное значение.</param>
		/// <param name="useImplicitConversion">Использует неявное преобразование, если это верно, явное преобразование иначе.</param>
		/// <returns>Новое значение.</returns>
		static VariableValue convert(VariableValue valueFrom, VariableType typeTo, bool useImplicitConversion)
		{
			return null;
		}

		/// <summary>
		/// Преобразывает значение в соответствии с заданным типом.
		/// </summary>
		/// <param name="conversionType">Тип для приведения.</param>
		/// <param name="checkConversion">Метод проверки возможности приведения.</param>
		/// <param name="convert">Метод приведения объекта.</param>
		/// <returns>Новое значение.</returns>
		VariableValue convertValue(VariableType conversionType, checkConversionAction checkConversion, convertAction convert)
		{
			return null;
		}

		/// <summary>
		/// Преобразывает значения в единый тип. При возникновении конфликтов приоритетом является первый тип.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <param name="newValue1">Новое первое значение.</param>
		/// <param name="newValue2">Новое второе значение.</param>
		/// <param name="useImplicitConversion">Использует неявное преобразование, если это верно, явное преобразование иначе.</param>
		public static void ConvertValues(VariableValue value1, VariableValue value2, out VariableValue newValue1, out VariableValue newValue2, bool useImplicitConversion = true)
		{
			newValue1 = null;
			newValue2 = null;
		}
		#endregion

		#region Operations
		/// <summary>
		/// Объединяет версии с двух операндов.
		/// </summary>
		/// <typeparam name="T1">Тип первого операнда.</typeparam>
		/// <typeparam name="T2">Тип второго операнда.</typeparam>
		/// <typeparam name="TResult">Тип результата.</typeparam>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <param name="getResult">Метод, вычисляющий результат.</param>
		/// <param name="variableType">Возвращает тип переменной.</param>
		/// <param name="typeContract">Возвращает контракт типов.</param>
		/// <returns>Версии из объединенных наборов версий.</returns>
		public static IEnumerable<VariableVersion> CombineVersions<T1, T2, TResult>(VariableValue value1, VariableValue value2, BinaryOperation<T1, T2, TResult> getResult, VariableType variableType, VariableTypeContract typeContract, out VariableType resultingVariableType)
		{
			resultingVariableType = null;
			return null;
		}

		/// <summary>
		/// Возвращает тип результата операции.
		/// </summary>
		/// <typeparam name="TResult">Тип результата.</typeparam>
		/// <param name="itemVariableType">Тип переменной операнда.</param>
		/// <returns>Тип переменной результата.</returns>
		public static VariableType GetResultType<TResult>(VariableType itemVariableType)
		{
			return null;
		}

		/// <summary>
		/// Возвращает результат бинарной операции над двумя значениями.
		/// </summary>
		/// <typeparam name="T1">Тип первого операнда.</typeparam>
		/// <typeparam name="T2">Тип второго операнда.</typeparam>
		/// <typeparam name="TResult">Тип результата.</typeparam>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <param name="getResultOperation">Функция получения операции.</param>
		/// <param name="typeContract">Контракт типов.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue GetBinaryOperatorResult<T1, T2, TResult>(VariableValue value1, VariableValue value2, Func<VariableType, VariableTypeContract, BinaryOperation<T1, T2, TResult>> getResultOperation, VariableTypeContract typeContract)
		{
			return null;
		}

		/// <summary>
		/// Возвращает результат унарной операции над значением.
		/// </summary>
		/// <typeparam name="T">Тип операнда.</typeparam>
		/// <typeparam name="TResult">Тип результата.</typeparam>
		/// <param name="value">Исходное значение.</param>
		/// <param name="getResultOperation">Функция получения операции.</param>
		/// <param name="typeContract">Контракт типов.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue GetUnaryOperatorResult<T, TResult>(VariableValue value, Func<VariableType, VariableTypeContract, UnaryOperation<T, TResult>> getResultOperation, VariableTypeContract typeContract)
		{
			// Both preconditions are checked before any operation is looked up. The value must not
			// be null, and it must have at least one version, because a unary result is built from
			// existing versions.
			Contract.Requires<ArgumentNullException>(!ReferenceEquals(value, null));
			// An empty Versions collection is rejected with ArgumentException, which is separate
			// from the null check above.
			Contract.Requires<ArgumentException>(value.Versions.Count != 0);

			return null;
		}
		#endregion

		#region Public members
		/// <summary>
		/// Возвращает лучшее значение в типизированном виде.
		/// </summary>
		/// <typeparam name="T">Тип возвращаемого значения.</typeparam>
		/// <returns>Лучшее значение в типизированном виде.</returns>
		public T GetBestValue<T>()
		{
			return default(T);
		}

		/// <summary>
		/// Возвращает значение переменной с заданными индексами.
		/// </summary>
		public VariableValue this[params object[] indexes]
		{
			get {
				return null;
			}
		}

		/// <summary>
		/// Явно приводит тип данного значения к заданному.
		/// </summary>
		/// <param name="conversionType">Тип для приведения.</param>
		/// <returns>Приведенное значение.</returns>
		public VariableValue ExplicitConvert(VariableType conversionType)
		{
			return null;
		}

		/// <summary>
		/// Приводит тип данного значения к заданному.
		/// </summary>
		/// <param name="conversionType">Тип для приведения.</param>
		/// <returns>Приведенное значение.</returns>
		public VariableValue ExplicitConvert(string conversionType)
		{
			return null;
		}

		/// <summary>
		/// Неявно приводит тип данного значения к заданному.
		/// </summary>
		/// <param name="conversionType">Тип для приведения.</param>
		/// <returns>Приведенное значение.</returns>
		public VariableValue ImplicitConvert(VariableType conversionType)
		{
			return null;
		}

		/// <summary>
		/// Приводит тип данного значения к заданному.
		/// </summary>
		/// <param name="conversionType">Тип для приведения.</param>
		/// <returns>Приведенное значение.</returns>
		public VariableValue ImplicitConvert(string conversionType)
		{
			return null;
		}

		/// <summary>
		/// Очищает все данные данного значения.
		/// </summary>
		public void Clear()
		{

		}

		/// <summary>
		/// Заменяет название переменной версиями с заданным значением при помощи транзакций.
		/// </summary>
		/// <param name="value">Заменяемое значение.</param>
		public void Set(VariableValue value)
		{

		}

		/// <summary>
		/// Присоединяет значение заданной версии к значению.
		/// </summary>
		/// <param name="version">Версия для присоединения.</param>
		public void Include(VariableVersion version)
		{

		}

		/// <summary>
		/// Присоединяет значение заданной версии с заданным коэффициентом уверенности к значению.
		/// </summary>
		/// <param name="value">Включаемое значение.</param>
		/// <param name="confidenceFactor">Включаемый коэффициент уверенности.</param>
		public void Include(object value, ConfidenceFactor confidenceFactor)
		{

		}

		/// <summary>
		/// Присоединяет значение заданной версии с заданным коэффициентом уверенности к переменной.
		/// </summary>
		/// <param name="value">Включаемое значение.</param>
		public void Include(VariableCustomValue value) 
		{

		}

		/// <summary>
		/// Присоединяет значение заданной версии к значению.
		/// </summary>
		/// <param name="value">Значение для присоединения.</param>
		public void Include(VariableValue value) 
		{

		}

		/// <summary>
		/// Исключает неважные версии.
		/// </summary>
		/// <param name="value">Значение для проверки.</param>
		/// <returns>Верно, если найденное значение было удалено, неверно иначе.</returns>
		public bool Exclude(object value) 
		{
			return false;
		}

		/// <summary>
		/// Исключает неважные версии.
		/// </summary>
		/// <param name="value">Значение для проверки.</param>
		/// <param name="confidenceFactor">Коэффициент уверенности.</param>
		/// <returns>Верно, если найденное значение было удалено, неверно иначе.</returns>
		public bool Exclude(object value, ConfidenceFactor confidenceFactor) 
		{
			return false;
		}

		/// <summary>
		/// Исключает неважные версии.
		/// </summary>
		/// <param name="value">Значение для проверки.</param>
		/// <returns>Верно, если найденное значение было удалено, неверно иначе.</returns>
		public bool Exclude(VariableCustomValue value) 
		{
			return false;
		}

		/// <summary>
		/// Удаляет первую версию с заданным значением и коэффициентом уверенности к переменной.
		/// </summary>
		/// <param name="value">Значение удаляемой версии.</param>
		/// <param name="confidenceFactor">Уверенность удаляемой версии.</param>
		/// <returns>Верно, если версия удалена, неверно иначе.</returns>
		public bool Remove(object value, ConfidenceFactor confidenceFactor) 
		{
			return false;
		}

		/// <summary>
		/// Удаляет первую версию с заданным значением и коэффициентом уверенности к переменной.
		/// </summary>
		/// <param name="value">Удаляемое значение.</param>
		/// <returns>Верно, если версия удалена, неверно иначе.</returns>
		public bool Remove(VariableCustomValue value) 
		{
			return false;
		}

		/// <summary>
		/// Обновляет заданную переменную.
		/// </summary>
		public void Update() 
		{

		}

		/// <summary>
		/// Объединяет версии с одинаковыми значениями.
		/// </summary>
		public void AggregateVersions() 
		{

		}

		/// <summary>
		/// Возвращает значение, указывающее, установлена ли переменная.
		/// </summary>
		public bool IsKnown() 
		{
			return false;
		}

		/// <summary>
		/// Сбрасывает значение переменных.
		/// </summary>
		public void Reset() 
		{

		}

		/// <summary>
		/// Создает новый объект, являющийся копией текущего экземпляра.
		/// </summary>
		/// <returns>Новый объект, являющийся копией тукущего экземпляра.</returns>
		public VariableValue Clone() 
		{
			return null;
		}

		/// <summary>
		/// Создает новый объект, являющийся копией текущего экземпляра.
		/// </summary>
		/// <returns>Новый объект, являющийся копией тукущего экземпляра.</returns>
		object ICloneable.Clone() 
		{
			return null;
		}

		/// <summary>
		/// Определяет, равен ли заданный объект VariableValue данному.
		/// </summary>
		/// <param name="other">Объект, с которым выполняется сравнение.</param>
		/// <returns>Верно, если второй параметр равен данному, иначе неверно.</returns>
		public bool Equals(VariableValue other) 
		{
			return false;
		}

		/// <summary>
		/// Определяет, равен ли заданный объект данному.
		/// </summary>
		/// <param name="obj">Объект, с которым выполняется сравнение.</param>
		/// <returns>Верно, если второй параметр равен данному, иначе неверно.</returns>
		public override bool Equals(object obj) 
		{
			return false;
		}

		/// <summary>
		/// Возвращает значение хэш функции данного объекта.
		/// </summary>
		/// <returns>Хэш число данного объекта.</returns>
		public override int GetHashCode() 
		{
			return 0;
		}
		#endregion

		#region Operators
		/// <summary>
		/// Приводит значение заданного типа к типу VariableValue.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static implicit operator VariableValue(long obj) 
		{
			return null;
		}

		/// <summary>
		/// Приводит значение заданного типа к типу VariableValue.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static implicit operator VariableValue(double obj) 
		{
			return null;
		}

		/// <summary>
		/// Приводит значение заданного типа к типу VariableValue.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static implicit operator VariableValue(string obj) 
		{
			return null;
		}

		/// <summary>
		/// Приводит значение заданного типа к типу VariableValue.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static implicit operator VariableValue(bool obj) 
		{
			return null;
		}

		/// <summary>
		/// Приводит значение заданного типа к типу VariableValue.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static implicit operator VariableValue(decimal obj) 
		{
			return null;
		}

		/// <summary>
		/// Приводит значение заданного типа к типу VariableValue.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static implicit operator VariableValue(DateTime obj) 
		{
			return null;
		}

		/// <summary>
		/// Приводит значение заданного типа к типу VariableValue.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static implicit operator VariableValue(TimeSpan obj) 
		{
			return null;
		}

		/// <summary>
		/// Приводит данное значение к заданному типу.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static explicit operator long(VariableValue obj) 
		{
			return 0L;
		}

		/// <summary>
		/// Приводит данное значение к заданному типу.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static explicit operator double(VariableValue obj) 
		{
			return 0.0;
		}

		/// <summary>
		/// Приводит данное значение к заданному типу.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static explicit operator string(VariableValue obj) 
		{
			return null;
		}

		/// <summary>
		/// Приводит данное значение к заданному типу.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static explicit operator bool(VariableValue obj) 
		{
			return false;
		}

		/// <summary>
		/// Приводит данное значение к заданному типу.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static explicit operator decimal(VariableValue obj) 
		{
			return 0m;
		}

		/// <summary>
		/// Приводит данное значение к заданному типу.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static explicit operator DateTime(VariableValue obj) 
		{
			return default(DateTime);
		}

		/// <summary>
		/// Приводит данное значение к заданному типу.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static explicit operator TimeSpan(VariableValue obj) 
		{
			return default(TimeSpan);
		}

		/// <summary>
		/// Приводит значение заданного типа к типу VariableValue.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static implicit operator VariableValue(VariableCustomValue obj) 
		{
			return null;
		}

		/// <summary>
		/// Приводит данное значение к заданному типу.
		/// </summary>
		/// <param name="obj">Исходное значение.</param>
		/// <returns>Приведенное значение.</returns>
		public static explicit operator VariableCustomValue(VariableValue obj) 
		{
			return default(VariableCustomValue);
		}

		/// <summary>
		/// Производит операцию суммы двух логических значений.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Сумма значений.</returns>
		public static VariableValue operator +(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию логического И (конъюнкции) двух логических значений.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Сумма значений.</returns>
		public static VariableValue operator &(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию деления двух логических значений.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Сумма значений.</returns>
		public static VariableValue operator /(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию получения остатка двух логических значений.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Остаток от деления двух значений.</returns>
		public static VariableValue operator %(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию умножения двух логических значений.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Сумма значений.</returns>
		public static VariableValue operator *(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию логического ИЛИ (дизъюнкции) двух логических значений.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Сумма значений.</returns>
		public static VariableValue operator |(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию разницы двух логических значений.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Разница между значениями.</returns>
		public static VariableValue operator -(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию исключающего ИЛИ двух логических значений.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Сумма значений.</returns>
		public static VariableValue operator ^(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию сравнения: выше.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue operator >(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию сравнения: выше или равно.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue operator >=(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию сравнения: равно.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue operator ==(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию сравнения: ниже.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue operator <(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию сравнения: ниже или равно.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue operator <=(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию сравнения: не равно.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue operator !=(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию логического сдвига влево двух логических значений.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue operator <<(VariableValue value1, int value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию логического сдвига вправо двух логических значений.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue operator >>(VariableValue value1, int value2)
		{
			return null;
		}

		/// <summary>
		/// Производит обратную операцию данного значения.
		/// </summary>
		/// <param name="value">Исходное значение.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue operator ~(VariableValue value)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию декремента данного значения.
		/// </summary>
		/// <param name="value">Исходное значение.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue operator --(VariableValue value)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию инкремента данного значения.
		/// </summary>
		/// <param name="value">Исходное значение.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue operator ++(VariableValue value)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию инвертирования знака данного значения.
		/// </summary>
		/// <param name="value">Исходное значение.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue operator -(VariableValue value)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию оценки ложности.
		/// </summary>
		/// <param name="value">Исходное значение.</param>
		/// <returns>Результат операции.</returns>
		public static bool operator false(VariableValue value)
		{
			return false;
		}

		/// <summary>
		/// Производит операцию логического дополнения данного значения.
		/// </summary>
		/// <param name="value">Исходное значение.</param>
		/// <returns>Результат операции.</returns>
		public static VariableValue operator !(VariableValue value)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию оценки истинности.
		/// </summary>
		/// <param name="value">Исходное значение.</param>
		/// <returns>Результат операции.</returns>
		public static bool operator true(VariableValue value)
		{
			return false;
		}
		#endregion

		#region Static
		/// <summary>
		/// Производит операцию оценки истинности.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		public static bool And(VariableValue value1, VariableValue value2)
		{
			return false;
		}
		/// <summary>
		/// Производит операцию оценки истинности.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		static VariableValue and(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию оценки истинности.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		public static bool Or(VariableValue value1, VariableValue value2)
		{
			return false;
		}
		/// <summary>
		/// Производит операцию оценки истинности.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		static VariableValue or(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Производит операцию оценки истинности.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		public static bool Xor(VariableValue value1, VariableValue value2)
		{
			return false;
		}
		/// <summary>
		/// Производит операцию оценки истинности.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <returns>Результат операции.</returns>
		static VariableValue xor(VariableValue value1, VariableValue value2)
		{
			return null;
		}

		/// <summary>
		/// Возвращает значения, создаваемого его операцией сравнения двух значений.
		/// </summary>
		/// <param name="value1">Первое значение.</param>
		/// <param name="value2">Второе значение.</param>
		/// <param name="isEquals">Определяет равентво двух значений.</param>
		/// <returns>Результат риовертирования.</returns>
		static VariableValue getEqualsResultValue(VariableValue value1, VariableValue value2, bool isEquals)
		{
			return null;
		}

		/// <summary>
		/// Возвращает тип переменной по заданному имени типа переменной.
		/// </summary>
		/// <param name="variableTypeName">Имя типа переменной.</param>
		/// <returns>Тип переменной с заданным именем типа переменной.</returns>
		static VariableType getVariableType(string variableTypeName)
		{
			return null;
		}

		static VariableValue getBooleanValueWithAggregatedCF(VariableValue value, bool boolValue)
		{
			return null;
		}

		/// <summary>
		/// Бинарный оператор для выполнения операции над двумя операндами с заданным вычислением версий.
		/// </summary>
		/// <typeparam name="T1">Первый операнд.</typeparam>
		/// <typeparam name="T2">Второй операнд.</typeparam>
		/// <typeparam name="TResult">Результат операции.</typeparam>
		/// <param name="obj1">Первый операнд.</param>
		/// <param name="obj2">Второй операнд.</param>
		/// <param name="variableType">Тип переменной, полученной по результату выполнения операции.</param>
		/// <returns>Результат выполнения операции.</returns>
		public delegate TResult BinaryOperation<in T1, in T2, out TResult>(T1 obj1, T2 obj2, out string variableType);

		/// <summary>
		/// Унарный оператор для выполнения операции над значением с заданным вычислением версий.
		/// </summary>
		/// <typeparam name="T">Операнд.</typeparam>
		/// <typeparam name="TResult">Результат операции.</typeparam>
		/// <param name="obj">Операнд.</param>
		/// <param name="variableType">Тип переменной, полученной по результату выполнения операции.</param>
		/// <returns>Результат выполнения операции.</returns>
		public delegate TResult UnaryOperation<in T, out TResult>(T obj, out string variableType);

		/// <summary>
		/// Метод проверки возможности приведения к заданному типу.
		/// </summary>
		/// <param name="conversionType">Тип для приведения.</param>
		delegate void checkConversionAction(VariableType conversionType);

		/// <summary>
		/// Метод приведения объекта к заданному типу.
		/// </summary>
		/// <param name="conversionType">Тип для приведения.</param>
		/// <param name="value">Исходный объект.</param>
		/// <returns>Приведенный объект.</returns>
		delegate object convertAction(VariableType conversionType, object value);

		/// <summary>
		/// Возвращает бинарную операцию сравнения параметров.
		/// </summary>
		/// <param name="variableType">Тип переменной проверки.</param>
		/// <param name="typeContract">Контракт типов проверки.</param>
		/// <returns>Возвращает функцию проврки бинарного результата проведения сравнения параметров.</returns>
		public static BinaryOperation<object, object, bool> GetCompareOperation(VariableType variableType, VariableTypeContract typeContract)
		{

			// variableType is dereferenced both here and inside the returned lambda, so a null
			// type must be rejected before the lookup.
			Contract.Requires(variableType != null);

			// The compare operation is resolved once by type name when this factory runs. It is
			// not resolved again on each call of the returned delegate.
			VariableTypeCompareOperation operation = typeContract(variableType.Name);

			return (object obj1, object obj2, out string resultingType) =>
			{
				// The reported resulting type is the operand type's name, not a boolean type, even
				// though the operation returns bool.
				resultingType = variableType.Name;
				return operation(obj1, obj2);
			};
		}

		/// <summary>
		/// Возвращает бинарную операцию вычисления параметров.
		/// </summary>
		/// <param name="variableType">Тип переменной проверки.</param>
		/// <param name="typeContract">Контракт типов проверки.</param>
		/// <returns>Возвращает функцию проверки бинарного результата вычисления параметров.</returns>
		public static BinaryOperation<object, object, object> GetBinaryOperation(VariableType variableType, VariableTypeContract typeContract)
		{

			// The same non-null requirement applies as in GetCompareOperation.
			Contract.Requires(variableType != null);

			// The operation is resolved once and captured by the returned delegate.
			VariableTypeBinaryOperation operation = typeContract(variableType.Name);

			// Unlike the compare variant, the resulting type comes from the type's own operation,
			// so for example an operation on two Integer operands may report a different type
			// name.
			return (object obj1, object obj2, out string resultingType) => operation(obj1, obj2, out resultingType);
		}

		/// <summary>
		/// Возвращает унарную операцию вычисления параметра.
		/// </summary>
		/// <param name="variableType">Тип переменной проверки.</param>
		/// <param name="typeContract">Контракт типов проверки.</param>
		/// <returns>Возвращает функцию проврки унарного результата вычисления параметра.</returns>
		public static UnaryOperation<object, object> GetUnaryOperation(VariableType variableType, VariableTypeContract typeContract)
		{

			// variableType.Name is read straight away, so a null type would fail before any
			// delegate is built.
			Contract.Requires(variableType != null);

			// The operation is looked up once per factory call and reused by every invocation of
			// the returned delegate.
			VariableTypeUnaryOperation operation = typeContract(variableType.Name);

			return (object obj, out string resultingType) => operation(obj, out resultingType);
		}

		/// <summary>
		/// Возвращает бинарную предикатную операцию вычисления параметра.
		/// </summary>
		/// <param name="variableType">Тип переменной проверки.</param>
		/// <param name="typeContract">Контракт типов проверки.</param>
		/// <returns>Возвращает функцию проверки бинарного результата вычисления параметра.</returns>
		public static UnaryOperation<object, bool> GetPredicateOperation(VariableType variableType, VariableTypeContract typeContract)
		{

			Contract.Requires(variableType != null);

			// The predicate operation is resolved once by type name.
			VariableTypePredicateOperation operation = typeContract(variableType.Name);

			return (object obj, out string resultingType) =>
			{
				// As with compare, the reported type is the operand type's name, not the type of
				// the bool result.
				resultingType = variableType.Name;
				return operation(obj);
			};
		}

		/// <summary>
		/// Возвращает получения функции бинарного сдвига.
		/// </summary>
		/// <param name="shiftValue">Значение для сдвига.</param>
		/// <returns>Создает функцию осуществления операции бинарного сдвога.</returns>
		public static Func<VariableType, VariableTypeContract, UnaryOperation<object, object>> GetShiftOperationFunc(int shiftValue)
		{

			// The lookup is deferred. The shift amount is fixed now, but the type-specific
			// operation is resolved only when the outer function receives a type and contract.
			return (variableType, typeContract) => {

				VariableTypeShiftOperation operation = typeContract(variableType.Name);

				// shiftValue is captured from the enclosing call, so every delegate produced here
				// shifts by the same amount. For example, GetShiftOperationFunc(3) always shifts
				// by 3.
				return (object obj, out string resultingType) => operation(obj, shiftValue, out resultingType);
			};
		}

		/// <summary>
		/// Возвращает получения функции унарного получения локальной вложенности.
		/// </summary>
		/// <param name="indexes">Значения переменной индексации.</param>
		/// <returns>Создает функцию осуществления операции унарной локальной вложенности.</returns>
		public static Func<VariableType, VariableTypeContract, UnaryOperation<object, object>> GetThisGetOperationFunc(params object[] indexes)
		{

			// Like the shift factory, the index operation is resolved only when a type and
			// contract are supplied.
			return (variableType, typeContract) => {

				VariableTypeThisGetOperation operation = typeContract(variableType.Name);

				// The indexes array is captured by reference. Changes the caller makes to it after
				// this call are seen by later invocations.
				return (object obj, out string resultingType) => operation(obj, out resultingType, indexes);
			};

		}
		#endregion
	}
}
