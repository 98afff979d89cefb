using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsavel.Shared;
using Ralsavel.Shared.Rules;


namespace Ralsavel.Shell
{
	/// <summary>
	/// Описывает поведение и контракты (спецификации) различных типов переменных.
	/// </summary>
	public abstract class VariableType : IEquatable<VariableType>
	{
		/// <summary>
		/// Shared by types that add nothing to their base contracts; it is always empty and can be
		/// passed where a sequence must not be null.
		/// </summary>
		public static readonly IEnumerable<VariableTypeContractItem> EmptyContractItems =
			Enumerable.Empty<VariableTypeContractItem>();
		/// <summary>
		/// One shared empty list for every type built without conversions, so those types never
		/// hold null in TypeConversions.
		/// </summary>
		private static readonly ReadOnlyCollection<VariableTypeConversion> emptyTypeConversions =
			new List<VariableTypeConversion>().AsReadOnly();

		/// <summary>
		/// Holds the contract items; Contract and GetFirstContractType are answered from it, so the
		/// items are fixed once the type is built.
		/// </summary>
		private readonly VariableTypeContractManager contractManager;
		
		#region Свойства

		/// <summary>
		/// Строковое имя типа.
		/// </summary>
		public string Name { get; private set; }

		/// <summary>
		/// Полный контракт типа переменных.
		/// </summary>
		/// <remarks>
		/// Представляет собой объединение контрактов из списка ContractItems.
		/// </remarks>
		public VariableTypeContract Contract { get { return contractManager.FullContract; } }

		/// <summary>
		/// Менеджер контрактов типа переменных.
		/// </summary>
		public VariableTypeContractManager ContractManager { get { return contractManager; } }

		/// <summary>
		/// Список конверсий данного типа переменной.
		/// </summary>
		public ReadOnlyCollection<VariableTypeConversion> TypeConversions { get; private set; }

		#endregion

		#region Конструктор

		/// <summary>
		/// Конструктор защищенного (абстрактного) класса.
		/// </summary>
		/// <param name="name">Имя типа переменной</param>
		/// <param name="contractItems">Контракты типа переменной</param>
		/// <param name="conversions">Конверсии типа переменной</param>
		protected VariableType(
			string name, IEnumerable<VariableTypeContractItem> contractItems,
			IEnumerable<VariableTypeConversion> conversions = null)
		{
			// Contract items are required, even if empty, because the contract manager is built
			// from them; conversions alone may be null.
			if (contractItems == null)
			{
				throw new ArgumentNullException("contractItems");
			}
			// The name is checked before anything is stored, so a rejected name leaves no
			// half-built type.
			VariableTypeRules.ValidateName(name);

			Name = name;
			// Equality and hashing rely on Name alone, so two types with the same name are treated
			// as the same type whatever their contracts.
			contractManager = new VariableTypeContractManager(contractItems);

			if (conversions == null)
			{
				TypeConversions = emptyTypeConversions;
			}
			else
			{
				// The given sequence is copied into a new list, so later changes to the caller's
				// collection do not reach TypeConversions.
				TypeConversions =
					new List<VariableTypeConversion>(conversions).AsReadOnly();
			}
		}

		/// <summary>
		/// Lets derived types list conversions inline; an empty params array gives an empty list
		/// rather than the shared empty one.
		/// </summary>
		protected VariableType(
			string name, IEnumerable<VariableTypeContractItem> contractItems,
			params VariableTypeConversion[] conversions) :
			this(name, contractItems, (IEnumerable<VariableTypeConversion>)conversions)
		{}

		#endregion

		#region Публичные методы

		/// <summary>
		/// Возвращает результат бинарной операции над переменными.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Правая переменная</param>
		/// <param name="resultingType">Возвращаемый результатом строковый тип переменой</param>
		/// <returns>Результат</returns>
		public object Add(object obj1, object obj2, out string resultingType)
		{
			// Each public operation only picks the virtual method; null checks and the check of
			// the resulting type name are done in one place.
			return getBinaryOperationResult(
				obj1, obj2, out resultingType, new privateBinaryOperation(addOperation));
		}
		
		/// <summary>
		/// Возвращает результат бинарной операции над переменными.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Правая переменная</param>
		/// <param name="resultingType">Возвращаемый результатом строковый тип переменой</param>
		/// <returns>Результат</returns>
		public object Subtract(object obj1, object obj2, out string resultingType)
		{
			return getBinaryOperationResult(
				obj1, obj2, out resultingType, new privateBinaryOperation(subtractOperation));
		}
		
		/// <summary>
		/// Возвращает результат бинарной операции над переменными.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Правая переменная</param>
		/// <param name="resultingType">Возвращаемый результатом строковый тип переменой</param>
		/// <returns>Результат</returns>
		public object Mult(object obj1, object obj2, out string resultingType)
		{
			return getBinaryOperationResult(
				obj1, obj2, out resultingType, new privateBinaryOperation(multOperation));
		}
		
		/// <summary>
		/// Возвращает результат бинарной операции над переменными.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Правая переменная</param>
		/// <param name="resultingType">Возвращаемый результатом строковый тип переменой</param>
		/// <returns>Результат</returns>
		public object Divide(object obj1, object obj2, out string resultingType)
		{
			return getBinaryOperationResult(
				obj1, obj2, out resultingType, new privateBinaryOperation(divideOperation));
		}
		
		/// <summary>
		/// Возвращает результат бинарной операции над переменными.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Правая переменная</param>
		/// <param name="resultingType">Возвращаемый результатом строковый тип переменой</param>
		/// <returns>Результат</returns>
		public object Mod(object obj1, object obj2, out string resultingType)
		{
			return getBinaryOperationResult(
				obj1, obj2, out resultingType, new privateBinaryOperation(modOperation));
		}

		/// <summary>
		/// Возвращает результат унарной операции над переменной.
		/// </summary>
		/// <param name="obj">Переменная</param>
		/// <param name="resultingType">Возвращаемый результатом строковый тип переменой</param>
		/// <returns>Результат</returns>
		public object Minus(object obj, out string resultingType)
		{
			// Unary operations start with the type's own name as the resulting type and keep it
			// unless the override replaces it.
			return getUnaryOperationResult(obj, out resultingType, new privateUnaryOperation(minusOperation));
		}

		/// <summary>
		/// Возвращает результат унарной операции над переменной.
		/// </summary>
		/// <param name="obj">Переменная</param>
		/// <param name="resultingType">Возвращаемый результатом строковый тип переменой</param>
		/// <returns>Результат</returns>
		public object Inc(object obj, out string resultingType)
		{
			return getUnaryOperationResult(obj, out resultingType, new privateUnaryOperation(incOperation));
		}

		/// <summary>
		/// Возвращает результат унарной операции над переменной.
		/// </summary>
		/// <param name="obj">Переменная</param>
		/// <param name="resultingType">Возвращаемый результатом строковый тип переменой</param>
		/// <returns>Результат</returns>
		public object Dec(object obj, out string resultingType)
		{
			return getUnaryOperationResult(obj, out resultingType, new privateUnaryOperation(decOperation));
		}

		/// <summary>
		/// Возвращает результат бинарной операции над переменными.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Правая переменная</param>
		/// <param name="resultingType">Возвращаемый результатом строковый тип переменой</param>
		/// <returns>Результат</returns>
		public object And(object obj1, object obj2, out string resultingType)
		{
			return getBinaryOperationResult(obj1, obj2, out resultingType, new privateBinaryOperation(andOperation));
		}
		
		/// <summary>
		/// Возвращает результат бинарной операции над переменными.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Правая переменная</param>
		/// <param name="resultingType">Возвращаемый результатом строковый тип переменой</param>
		/// <returns>Результат</returns>
		public object Or(object obj1, object obj2, out string resultingType)
		{
			return getBinaryOperationResult(obj1, obj2, out resultingType, new privateBinaryOperation(orOperation));
		}
		
		/// <summary>
		/// Возвращает результат бинарной операции над переменными.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Правая переменная</param>
		/// <param name="resultingType">Возвращаемый результатом строковый тип переменой</param>
		/// <returns>Результат</returns>
		public object Xor(object obj1, object obj2, out string resultingType)
		{
			return getBinaryOperationResult(obj1, obj2, out resultingType, new privateBinaryOperation(xorOperation));
		}
		
		/// <summary>
		/// Возвращает результат LEFT SHIFT операции над переменной.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Количество сдвигов</param>
		/// <param name="resultingType">Возвращаемый результатом строковый тип переменой</param>
		/// <returns>Результат</returns>
		public object LeftShift(object obj1, int obj2, out string resultingType)
		{
			// The shift count is a plain int and is not null-checked; only the shifted value must
			// be non-null.
			return getShiftOperationResult(obj1, obj2, out resultingType, new privateShiftOperation(leftShiftOperation));
		}
		
		/// <summary>
		/// Возвращает результат RIGHT SHIFT операции над переменной.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Количество сдвигов</param>
		/// <param name="resultingType">Возвращаемый результатом строковый тип переменой</param>
		/// <returns>Результат</returns>
		public object RightShift(object obj1, int obj2, out string resultingType)
		{
			return getShiftOperationResult(obj1, obj2, out resultingType, new privateShiftOperation(rightShiftOperation));
		}

		/// <summary>
		/// Возвращает результат унарной операции над переменной.
		/// </summary>
		/// <param name="obj">Переменная</param>
		/// <param name="resultingType">Возвращаемый результатом строковый тип переменой</param>
		/// <returns>Результат</returns>
		public object Complement(object obj, out string resultingType)
		{
			return getUnaryOperationResult(obj, out resultingType, new privateUnaryOperation(complementOperation));
		}
		
		/// <summary>
		/// Возвращает результат предикатной операции над переменной.
		/// </summary>
		/// <param name="obj">Переменная</param>
		/// <returns>Результат</returns>
		public bool Neg(object obj)
		{
			// Predicates return bool directly, so there is no resulting type to check.
			return getPredicateOperationResult(obj, new privatePredicateOperation(negOperation));
		}
		
		/// <summary>
		/// Возвращает результат предикатной операции над переменной.
		/// </summary>
		/// <param name="obj">Переменная</param>
		/// <returns>Результат</returns>
		public bool True(object obj)
		{
			return getPredicateOperationResult(obj, new privatePredicateOperation(trueOperation));
		}
		
		/// <summary>
		/// Возвращает результат предикатной операции над переменной.
		/// </summary>
		/// <param name="obj">Переменная</param>
		/// <returns>Результат</returns>
		public bool False(object obj)
		{
			return getPredicateOperationResult(obj, new privatePredicateOperation(falseOperation));
		}

		/// <summary>
		/// Возвращает результат бинарной операции над переменными.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Правая переменная</param>
		/// <returns>Результат</returns>
		public bool Less(object obj1, object obj2)
		{
			// Comparisons return bool and report no resulting type; both operands must be
			// non-null.
			return getCompareOperationResult(
				obj1, obj2, new privateCompareOperation(lessOperation));
		}
		
		/// <summary>
		/// Возвращает результат бинарной операции над переменными.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Правая переменная</param>
		/// <returns>Результат</returns>
		public bool Above(object obj1, object obj2)
		{
			return getCompareOperationResult(
				obj1, obj2, new privateCompareOperation(aboveOperation));
		}
		
		/// <summary>
		/// Возвращает результат бинарной операции над переменными.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Правая переменная</param>
		/// <returns>Результат</returns>
		public bool LessOrEquals(object obj1, object obj2)
		{
			return getCompareOperationResult(
				obj1, obj2, new privateCompareOperation(lessOrEqualsOperation));
		}
		
		/// <summary>
		/// Возвращает результат бинарной операции над переменными.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Правая переменная</param>
		/// <returns>Результат</returns>
		public bool AboveOrEquals(object obj1, object obj2)
		{
			return getCompareOperationResult(
				obj1, obj2, new privateCompareOperation(aboveOrEqualsOperation));
		}
		
		/// <summary>
		/// Возвращает результат бинарной операции над переменными.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Правая переменная</param>
		/// <returns>Результат</returns>
		public bool Equals(object obj1, object obj2)
		{
			return getCompareOperationResult(
				obj1, obj2, new privateCompareOperation(equalsOperation));
		}
		
		/// <summary>
		/// Возвращает результат бинарной операции над переменными.
		/// </summary>
		/// <param name="obj1">Левая переменная</param>
		/// <param name="obj2">Правая переменная</param>
		/// <returns>Результат</returns>
		public bool NotEquals(object obj1, object obj2)
		{
			return getCompareOperationResult(
				obj1, obj2, new privateCompareOperation(notEqualsOperation));
		}

		/// <summary>
		/// Возвращает результат индексируемой операции над переменными.
		/// </summary>
		/// <param name="obj">Оперируемая переменная</param>
		/// <param name="indexes">Произвольное количество индексов</param>
		/// <returns>Результат</returns>
		public object This(object obj, out string resultingType, params object[] indexes)
		{
			// At least one index is required; the check throws on a null or empty index array
			// before the override runs.
			return getThisOperationResult(obj, out resultingType, indexes, new privateThisOperation(thisGetOperation));
		}
		
		/// <summary>
		/// Возвращает метод бинарного оператора, связанный с указанным контрактом.
		/// Метод содержит делегат виртульного метода, если данный тип переменного поддерживает
		/// указанный контракт.
		/// </summary>
		/// <param name="typeContract">Контракт типа переменной</param>
		public VariableTypeBinaryOperation GetBinaryOperation(VariableTypeContract typeContract)
		{
			// Only binary contracts map here; any other contract, including a combined flag value,
			// gives null rather than an error.
			switch (typeContract)
			{
				case VariableTypeContract.Add:
					// A method group is returned, so the delegate calls the public wrapper and
					// keeps its argument checks.
					return Add;
				case VariableTypeContract.And:
					return And;
				case VariableTypeContract.Divide:
					return Divide;
				case VariableTypeContract.Mod:
					return Mod;
				case VariableTypeContract.Mult:
					return Mult;
				case VariableTypeContract.Or:
					return Or;
				case VariableTypeContract.Subtract:
					return Subtract;
				case VariableTypeContract.Xor:
					return Xor;
				default:
					return null;
			}
		}

		/// <summary>
		/// Возвращает метод оператора сравнения, связанный с указанным контрактом.
		/// Метод содержит делегат виртульного метода, если данный тип переменного поддерживает
		/// указанный контракт.
		/// </summary>
		/// <param name="typeContract">Контракт типа переменной</param>
		public VariableTypeCompareOperation GetCompareOperation(VariableTypeContract typeContract)
		{
			// The compare contracts map to the public compare methods; other values give null.
			switch (typeContract)
			{
				case VariableTypeContract.Above:
					return Above;
				case VariableTypeContract.AboveOrEquals:
					return AboveOrEquals;
				case VariableTypeContract.Equals:
					// This is the two-argument Equals that compares values, not the override of
					// object.Equals.
					return Equals;
				case VariableTypeContract.Less:
					return Less;
				case VariableTypeContract.LessOrEquals:
					return LessOrEquals;
				case VariableTypeContract.NotEquals:
					return NotEquals;
				default:
					return null;
			}
		}
		
		/// <summary>
		/// Возвращает метод бинарного оператора сдвига, связанный с указанным контрактом.
		/// Метод содержит делегат виртульного метода, если данный тип переменного поддерживает
		/// указанный контракт.
		/// </summary>
		/// <param name="typeContract">Контракт типа переменной</param>
		public VariableTypeShiftOperation GetShiftOperation(VariableTypeContract typeContract)
		{
			// Only the two shift contracts map here; any other value gives null.
			switch (typeContract)
			{
				case VariableTypeContract.LeftShift:
					return LeftShift;
				case VariableTypeContract.RightShift:
					return RightShift;
				default:
					return null;
			}
		}

		/// <summary>
		/// Возвращает метод унарного оператора, связанный с указанным контрактом.
		/// Метод содержит делегат виртульного метода, если данный тип переменного поддерживает
		/// указанный контракт.
		/// </summary>
		/// <param name="typeContract">Контракт типа переменной</param>
		public VariableTypeUnaryOperation GetUnaryOperation(VariableTypeContract typeContract)
		{
			// Only the four unary contracts map here; any other value gives null.
			switch (typeContract)
			{
				case VariableTypeContract.Complement:
					return Complement;
				case VariableTypeContract.Dec:
					return Dec;
				case VariableTypeContract.Inc:
					return Inc;
				case VariableTypeContract.Minus:
					return Minus;
				default:
					return null;
			}
		}

		/// <summary>
		/// Возвращает метод предикатного оператора, связанный с указанным контрактом.
		/// Метод содержит делегат виртульного метода, если данный тип переменного поддерживает
		/// указанный контракт.
		/// </summary>
		/// <param name="typeContract">Контракт типа переменной</param>
		public VariableTypePredicateOperation GetPredicateOperation(VariableTypeContract typeContract)
		{
			// Only the three predicate contracts map here; any other value gives null.
			switch (typeContract)
			{
				case VariableTypeContract.Neg:
					return Neg;
				case VariableTypeContract.True:
					return True;
				case VariableTypeContract.False:
					return False;
				default:
					return null;
			}
		}
		
		/// <summary>
		/// Возвращает объект, полученный путем явного преобразования переменной из типа данного
		/// типа переменной в указанный. Если преобразования или конверсии из заданного типа переменной
		/// в исходный не существует или оно не является явным, возвращается null.
		/// </summary>
		/// <param name="conversionType">Тип переменной, в который осуществляет преобразование</param>
		public object ExplicitConvert(VariableType conversionType, object value)
		{
			// Gives null, not an exception, when no matching conversion exists; a value converted
			// to its own type comes back unchanged.
			return convert(conversionType, value, true);
		}
		
		/// <summary>
		/// Возвращает объект, полученный путем неявного преобразования переменной из типа данного
		/// типа переменной в указанный. Если преобразования или конверсии из заданного типа переменной
		/// в исходный не существует или оно не является неявным, возвращается null.
		/// </summary>
		/// <param name="conversionType">Тип переменной, в который осуществляет преобразование</param>
		public object ImplicitConvert(VariableType conversionType, object value)
		{
			// Implicit conversion finds only conversions marked IsImplicit; explicit conversion
			// accepts any conversion to the target type.
			return convert(conversionType, value, false);
		}
		
		/// <summary>
		/// Показывает, можно ли совершить явное преобразование переменной в указанный тип.
		/// </summary>
		/// <param name="conversionType">Тип, в который производится преобразование</param>
		public bool CanExplicitConvert(VariableType conversionType)
		{
			return canConvert(conversionType, true);
		}
		
		/// <summary>
		/// Показывает, можно ли совершить неявное преобразование переменной в указанный тип.
		/// </summary>
		/// <param name="conversionType">Тип, в который производится преобразование</param>
		public bool CanImplicitConvert(VariableType conversionType)
		{
			return canConvert(conversionType, false);
		}
		
		/// <summary>
		/// Проверяет явное преобразование текущего объекта в указанный тип. Если преобразовать
		/// в указанный тип невозможно, генерируется оболочечное исключение RalsavelShellException.
		/// </summary>
		/// <param name="conversionType">Тип, в который производится преобразование</param>
		public void CheckExplicitConversion(VariableType conversionType)
		{
			// This throws if conversionType is null, because canConvert checks for it; the message
			// below is reached only for a non-null type.
			if (!CanExplicitConvert(conversionType))
			{
				throw new RalsavelShellException(
					@"InvalidTypeExplicitConversion",
					String.Format(@"Невозможно явно преобразовать тип переменной из ""{0}"" в ""{1}"".",
					Name, conversionType.Name));
			}
		}
		
		/// <summary>
		/// Проверяет неявное преобразование текущего объекта в указанный тип. Если преобразовать
		/// в указанный тип невозможно, генерируется оболочечное исключение RalsavelShellException.
		/// </summary>
		/// <param name="conversionType">Тип, в который производится преобразование</param>
		public void CheckImplicitConversion(VariableType conversionType)
		{
			if (!CanImplicitConvert(conversionType))
			{
				throw new RalsavelShellException(
					@"InvalidTypeImplicitConversion",
					String.Format(@"Невозможно неявно преобразовать тип переменной из ""{0}"" в ""{1}"".",
					Name, conversionType.Name));
			}
		}

		/// <summary>
		/// Проверяет контракт типа переменной. Если проверка не проходит, генерируется оболочечное
		/// исключение RalsavelShellException.
		/// </summary>
		/// <param name="typeContract">Тестируемый контракт типа переменной.</param>
		public void CheckContract(VariableTypeContract typeContract)
		{
			// The check passes if any flag of typeContract is in the type's contract, so a value
			// with several flags passes when only one of them is supported.
			if ((Contract & typeContract) == VariableTypeContract.None)
			{
				throw new RalsavelShellException(
					@"InvalidTypeContract",
					String.Format(@"Тип переменной ""{0}"" не поддерживает контракт ""{1}"".",
					Name, typeContract));
			}
		}
		
		/// <summary>
		/// Возвращает объект, соответствующий данному типу, из упакованного в объект
		/// аргумента. В случае неудачи генерируется оболочечное исключение RalsavelShellException.
		/// </summary>
		/// <param name="obj">Упакованный в объект аргумент</param>
		/// <returns>Непосредственный объект</returns>
		public object GetCheckedObject(object obj)
		{
			// Null passes through as null without reaching the derived check, so overrides of
			// getCheckedObject never see null.
			if (obj == null)
				return null;
			return getCheckedObject(obj);
		}
		
		/// <summary>
		/// Парсит значения присвоения и возвращает объект.
		/// В случае неудачи генерируется оболочечное исключение RalsavelShellException.
		/// </summary>
		/// <param name="value">Текстовое значение, которое необходимо интерпретировать</param>
		public object Parse(string value)
		{
			// Empty strings reach parse; only null is rejected here.
			if (value == null)
				throw new ArgumentNullException("value");
			return parse(value);
		}
		
		/// <summary>
		/// Вычисляет пользовательское значение переменной, если таковое имеется. Если нет -
		/// возвращает null.
		/// </summary>
		/// <param name="obj">Переменная, над которой производится операция</param>
		/// <param name="confidenceFactor">Фактор уверенности свойства</param>
		public VariableCustomValue GetCustomValue(object obj, ConfidenceFactor confidenceFactor)
		{
			// Unlike GetCheckedObject, null is rejected here, because getCustomValue needs a
			// value.
			if (obj == null)
				throw new ArgumentNullException("obj");

			// The factor is normalised before it reaches the override, so derived types work only
			// with a factor already made valid by Knowledge.
			var confidenceFactor_ = Knowledge.GetValidConfidenceFactor(confidenceFactor);

			// The object goes through the public GetCheckedObject; an object the type does not
			// accept may come out as null, for example for the string type.
			object checkedObj = GetCheckedObject(obj);
			return getCustomValue(checkedObj, confidenceFactor_);
		}

		/// <summary>
		/// Возвращает одну из стандартных агрегирующих функций для указанного типа контракта:
		/// <see cref="intersectionFunc"/> или <see cref="aggregationFunc"/>.
		/// В случае обработки XOR контракта генерируется и возвращается тернарная функция:
		/// комбинация <see cref="intersectionFunc"/> и <see cref="aggregationFunc"/>. 
		/// </summary>
		/// <remarks>
		/// Этот метод предназначен для получения стандартных, общепринятых функций
		/// пересечения и объединения независимых событий, которые используются при
		/// логическом выводе переменных. Запрашиваемая пользователем функция может содержать
		/// в себе любые произвольные действия, однако в большинстве случаев используются
		/// именно эти, стандартные функции, как наиболее простые.
		/// </remarks>
		/// <param name="typeContract">Контракт типа переменной, для указанного типа
		/// в котором необходимо получить функцию пересечения и объединения</param>
		/// <param name="intersectionFunc">Функция пересечения</param>
		/// <param name="aggregationFunc">Функция объединения</param>
		public ConfidenceFunction GetIntersectionFunc(
			VariableTypeContract typeContract,
			ConfidenceFunction intersectionFunc, ConfidenceFunction aggregationFunc)
		{
			// None has no contract type to look up, so it is rejected at once rather than falling
			// through to a null result.
			if (typeContract == VariableTypeContract.None)
			{
				throw new ArgumentException(
					@"Контракт типа переменной должен быть отличным от None " +
					@"для передачи в метод GetIntersectionFunc.",
					"typeContract");
			}
			if (intersectionFunc == null)
			{
				throw new ArgumentNullException("intersectionFunc");
			}
			if (aggregationFunc == null)
			{
				throw new ArgumentNullException("aggregationFunc");
			}

			// When the contract is not found, the enum's default value is used, so the switch
			// below still runs; the result for that case depends on which member the enum's
			// default is.
			var type = ContractManager.GetFirstContractType(typeContract) ?? default(VariableTypeContractType);
			switch (type)
			{
				case VariableTypeContractType.DefaultContract:
					return intersectionFunc;
				case VariableTypeContractType.OrContract:
					return aggregationFunc;
				case VariableTypeContractType.XorContract:
					// XOR first combines the two factors by intersection, then aggregates that
					// result with itself; for example, with intersection as a product, 0.5 and 0.4
					// give k = 0.2, then aggregation(0.2, 0.2).
					return delegate(ConfidenceFactor confidenceFactor1, ConfidenceFactor confidenceFactor2)
					{
						ConfidenceFactor k = intersectionFunc(confidenceFactor1, confidenceFactor2);
						return aggregationFunc(k, k);
					};
				// Any contract type without a case gives null; callers must allow for a missing
				// function.
				default:
					return null;
			}
		}

		/// <summary>
		/// Сравнивает на равенство текущий тип переменной с указанным объектом.
		/// </summary>
		/// <param name="obj">Сравниваемый объект</param>
		public override bool Equals(object obj)
		{
			// Only VariableType instances can be equal; other objects, and null, give false.
			if (ReferenceEquals(obj, null))
				return false;

			var variableType = obj as VariableType;
			return !ReferenceEquals(variableType, null)
			    && Equals(variableType);
		}
		
		/// <summary>
		/// Возвращает хэш (идентифицирующее значение) объекта.
		/// </summary>
		public override int GetHashCode()
		{
			// Must stay consistent with Equals, which compares only Name.
			return Name.GetHashCode();
		}

		/// <summary>
		/// Сравнивает на равенство текущий тип переменной с указанным типом переменной.
		/// </summary>
		/// <param name="other">Сравниваемый тип переменной</param>
		public bool Equals(VariableType other)
		{
			// Name comparison is ordinal and case-sensitive, so types named "String" and "string"
			// are different.
			return !ReferenceEquals(other, null) && Name.Equals(other.Name);
		}

		#endregion

		#region Статические методы

		/// <summary>
		/// Обобщенный метод, который возвращает набор контрактных элементов, содержащих в
		/// себе взятый контракт с типом "По умолчанию".
		/// </summary>
		/// <param name="contract">Взятый контракт</param>
		public static IEnumerable<VariableTypeContractItem> GetDefaultContractItems(VariableTypeContract contract)
		{
			// Wraps the whole contract flag value in a single item of the default contract type.
			return Enumerable.Repeat(new VariableTypeContractItem(contract, VariableTypeContractType.DefaultContract), 1);
		}

		/// <summary>
		/// Возвращает метод бинарного оператора, связанный с указанным контрактом.
		/// Метод содержит делегат виртульного метода, если данный тип переменного поддерживает
		/// указанный контракт.
		/// </summary>
		/// <param name="variableType">Тип переменной</param>
		/// <param name="typeContract">Контракт типа переменной</param>
		public static VariableTypeBinaryOperation GetBinaryOperation(VariableType variableType, VariableTypeContract typeContract)
		{
			// The static forms only add a null check on the type and then defer to the instance
			// methods.
			if (variableType == null)
				throw new ArgumentNullException("variableType");

			return variableType.GetBinaryOperation(typeContract);
		}

		/// <summary>
		/// Возвращает метод оператора сравнения, связанный с указанным контрактом.
		/// Метод содержит делегат виртульного метода, если данный тип переменного поддерживает
		/// указанный контракт.
		/// </summary>
		/// <param name="variableType">Тип переменной</param>
		/// <param name="typeContract">Контракт типа переменной</param>
		public static VariableTypeCompareOperation GetCompareOperation(VariableType variableType, VariableTypeContract typeContract)
		{
			if (variableType == null)
				throw new ArgumentNullException("variableType");

			return variableType.GetCompareOperation(typeContract);               	
		}
		
		/// <summary>
		/// Возвращает метод бинарного оператора сдвига, связанный с указанным контрактом.
		/// Метод содержит делегат виртульного метода, если данный тип переменного поддерживает
		/// указанный контракт.
		/// </summary>
		/// <param name="variableType">Тип переменной</param>
		/// <param name="typeContract">Контракт типа переменной</param>
		public static VariableTypeShiftOperation GetShiftOperation(VariableType variableType, VariableTypeContract typeContract)
		{
			if (variableType == null)
				throw new ArgumentNullException("variableType");

			return variableType.GetShiftOperation(typeContract);
		}
		
		/// <summary>
		/// Возвращает метод унарного оператора, связанный с указанным контрактом.
		/// Метод содержит делегат виртульного метода, если данный тип переменного поддерживает
		/// указанный контракт.
		/// </summary>
		/// <param name="variableType">Тип переменной</param>
		/// <param name="typeContract">Контракт типа переменной</param>
		public static VariableTypeUnaryOperation GetUnaryOperation(VariableType variableType, VariableTypeContract typeContract)
		{
			if (variableType == null)
				throw new ArgumentNullException("variableType");

			return variableType.GetUnaryOperation(typeContract);       	
		}

		/// <summary>
		/// Возвращает метод предикатного оператора, связанный с указанным контрактом.
		/// Метод содержит делегат виртульного метода, если данный тип переменного поддерживает
		/// указанный контракт.
		/// </summary>
		/// <param name="variableType">Тип переменной</param>
		/// <param name="typeContract">Контракт типа переменной</param>
		public static VariableTypePredicateOperation GetPredicateOperation(VariableType variableType, VariableTypeContract typeContract)
		{
			if (variableType == null)
				throw new ArgumentNullException("variableType");

			return variableType.GetPredicateOperation(typeContract);         	
		}

		#endregion
		
		#region Приватные методы
		
		object convert(VariableType conversionType, object value, bool isExplicit)
		{
			// Converting to the same type, judged by name, returns the value as it is, without a
			// conversion entry.
			if (Equals(conversionType))
				return value;

			VariableTypeConversion conversion = GetTypeConversion(conversionType, isExplicit);

			if (!ReferenceEquals(conversion, null))
			{
				// The converter's result is returned as is; a converter that returns null cannot
				// be told apart from a missing conversion.
				return conversion.Converter(value);
			}

			return null;
		}
		
		bool canConvert(VariableType conversionType, bool isExplicit)
		{
			if (ReferenceEquals(conversionType, null))
			{
				throw new ArgumentNullException("conversionType");
			}
			
			// Same-name types always count as convertible, in line with convert returning the
			// value unchanged.
			return Equals(conversionType) || !ReferenceEquals(GetTypeConversion(conversionType, isExplicit), null);
		}

		void checkResultingType(string resultingType)
		{
			// An override that sets resultingType to null or empty is reported as an error in this
			// type, naming the type.
			if (String.IsNullOrEmpty(resultingType))
			{
				throw new RalsavelShellException(
					@"InvalidVariableResultingType",
					String.Format(@"Возвращаемый операцией тип resultingType был неверно установлен. " +
					              @"Это ошибка в методах типа ""{0}"".",
					              Name));
			}
		}
		
		object getBinaryOperationResult(
			object obj1, object obj2, out string resultingType, privateBinaryOperation operation)
		{
			checkOperationArguments(obj1, obj2);
			// The resulting type starts as this type's name, so overrides change it only when the
			// result has another type.
			string resultingType_ = Name;
			object result = operation(obj1, obj2, ref resultingType_);
			checkResultingType(resultingType_);
			// The out parameter is set only after the check, so a caller never receives an empty
			// type name.
			resultingType = resultingType_;
			return result;
		}
		
		object getUnaryOperationResult(
			object obj, out string resultingType, privateUnaryOperation operation)
		{
			checkOperationArguments(obj);
			string resultingType_ = Name;
			object result = operation(obj, ref resultingType_);
			checkResultingType(resultingType_);
			resultingType = resultingType_;
			return result;
		}
		
		object getShiftOperationResult(
			object obj1, int obj2, out string resultingType, privateShiftOperation operation)
		{
			checkShiftOperationArguments(obj1);
			string resultingType_ = Name;
			object result = operation(obj1, obj2, ref resultingType_);
			checkResultingType(resultingType_);
			resultingType = resultingType_;
			return result;
		}

		object getThisOperationResult(
			object obj, out string resultingType, object[] indexes, privateThisOperation operation)
		{
			checkThisOperationArguments(obj, indexes);
			string resultingType_ = Name;
			object result = operation(obj, ref resultingType_, indexes);
			checkResultingType(resultingType_);
			resultingType = resultingType_;
			return result;
		}

		bool getCompareOperationResult(
			object obj1, object obj2, privateCompareOperation operation)
		{
			checkOperationArguments(obj1, obj2);
			return operation(obj1, obj2);
		}
		
		bool getPredicateOperationResult(
			object obj, privatePredicateOperation operation)
		{
			checkOperationArguments(obj);
			return operation(obj);
		}

		/// <summary>
		/// Both operands are checked before any override runs, so overrides may cast without null
		/// checks.
		/// </summary>
		private static void checkOperationArguments(object obj1, object obj2)
		{
			if (obj1 == null)
				throw new ArgumentNullException("obj1");
			if (obj2 == null)
				throw new ArgumentNullException("obj2");
		}

		static void checkOperationArguments(object obj)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");
		}
		
		static void checkShiftOperationArguments(object obj1)
		{
			if (obj1 == null)
				throw new ArgumentNullException("obj1");
		}

		static void checkThisOperationArguments(object obj, object[] indexes)
		{
			if (obj == null)
				throw new ArgumentNullException("obj");
			if (indexes == null)
				throw new ArgumentNullException("indexes");
			// An empty index array is rejected here, so indexers never need to handle zero
			// indexes.
			if (indexes.Length == 0)
				throw new ArgumentException(
					@"Операции индексирования должен передаваться как минимум один индекс.",
					"indexes");
		}
		
        #endregion
		
        #region Защищенные методы
		
		/// <summary>
		/// Возвращает конверсию типа из текущего в указанный, если она есть и
		/// если она соответствует типу конверсии.
		/// Возвращает null, если конверсия не существует или не соответствует типу конверсии.
		/// </summary>
		/// <param name="conversionType">Тип, в который производится конверсия</param>
		/// <param name="isExplicit">Указывает, является ли преобразование явным</param>
		protected VariableTypeConversion GetTypeConversion(
			VariableType conversionType, bool isExplicit)
		{
			if (ReferenceEquals(conversionType, null))
			{
				throw new ArgumentNullException("conversionType");
			}

			// The first matching conversion wins, so list order matters when the same target type
			// appears more than once.
			return isExplicit ?
			       TypeConversions.FirstOrDefault(typeConversion => typeConversion.ConvertedType.Equals(conversionType)) :
			       TypeConversions.FirstOrDefault(
			       	typeConversion => typeConversion.ConvertedType.Equals(conversionType) && typeConversion.IsImplicit);
		}

		protected abstract VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor);
		protected abstract object getCheckedObject(object obj);
		protected abstract object parse(string value);
		/// <summary>
		/// Operations a type does not override throw NotImplementedException; callers should check
		/// the contract first with CheckContract.
		/// </summary>
		protected virtual object addOperation(object obj1, object obj2, ref string resultingType)
		{
			throw new NotImplementedException();
		}
		
		protected virtual object subtractOperation(object obj1, object obj2, ref string resultingType)
		{
			throw new NotImplementedException();
		}
		
		protected virtual object multOperation(object obj1, object obj2, ref string resultingType)
		{
			throw new NotImplementedException();
		}
		
		protected virtual object divideOperation(object obj1, object obj2, ref string resultingType)
		{
			throw new NotImplementedException();
		}
		
		protected virtual object modOperation(object obj1, object obj2, ref string resultingType)
		{
			throw new NotImplementedException();
		}

		protected virtual object minusOperation(object obj, ref string resultingType)
		{
			throw new NotImplementedException();
		}

		protected virtual object incOperation(object obj, ref string resultingType)
		{
			throw new NotImplementedException();
		}

		protected virtual object decOperation(object obj, ref string resultingType)
		{
			throw new NotImplementedException();
		}
		
		protected virtual object andOperation(object obj1, object obj2, ref string resultingType)
		{
			throw new NotImplementedException();
		}
		
		protected virtual object orOperation(object obj1, object obj2, ref string resultingType)
		{
			throw new NotImplementedException();
		}
		
		protected virtual object xorOperation(object obj1, object obj2, ref string resultingType)
		{
			throw new NotImplementedException();
		}

		protected virtual object leftShiftOperation(object obj1, int obj2, ref string resultingType)
		{
			throw new NotImplementedException();
		}

		protected virtual object rightShiftOperation(object obj1, int obj2, ref string resultingType)
		{
			throw new NotImplementedException();
		}
		
		protected virtual object complementOperation(object obj, ref string resultingType)
		{
			throw new NotImplementedException();
		}
		
		protected virtual bool negOperation(object obj)
		{
			throw new NotImplementedException();
		}

		protected virtual bool trueOperation(object obj)
		{
			throw new NotImplementedException();
		}

		protected virtual bool falseOperation(object obj)
		{
			throw new NotImplementedException();
		}

		protected virtual bool lessOperation(object obj1, object obj2)
		{
			throw new NotImplementedException();
		}

		protected virtual bool aboveOperation(object obj1, object obj2)
		{
			throw new NotImplementedException();
		}

		protected virtual bool lessOrEqualsOperation(object obj1, object obj2)
		{
			throw new NotImplementedException();
		}

		protected virtual bool aboveOrEqualsOperation(object obj1, object obj2)
		{
			throw new NotImplementedException();
		}

		protected virtual bool equalsOperation(object obj1, object obj2)
		{
			throw new NotImplementedException();
		}

		protected virtual bool notEqualsOperation(object obj1, object obj2)
		{
			throw new NotImplementedException();
		}

		protected virtual object thisGetOperation(object obj, ref string resultingType, params object[] indexes)
		{
			throw new NotImplementedException();
		}
		
		#endregion

		#region Приватные делегаты

		/// <summary>
		/// The ref resultingType parameter lets an override change the reported type while the
		/// wrapper keeps its default.
		/// </summary>
		delegate object privateBinaryOperation(object obj1, object obj2, ref string resultingType);
		delegate object privateUnaryOperation(object obj, ref string resultingType);
		delegate object privateShiftOperation(object obj1, int obj2, ref string resultingType);
		delegate bool privateCompareOperation(object obj1, object obj2);
		delegate bool privatePredicateOperation(object obj);
		delegate object privateThisOperation(object obj, ref string resultingType, object[] indexes);
		
        #endregion
	}
}
