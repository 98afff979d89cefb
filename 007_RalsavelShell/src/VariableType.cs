/*
 * Base type of the shell's variable types. Each public operation (Add, Less, Inc, This and the
 * rest) hands its operands to a private helper. The helper normalizes the left or only operand
 * through the subclass's getCheckedObject, then calls a protected virtual operator. Base operators
 * either put an undefined-operation message in resultingType and return null, or validate
 * arguments and return false, so a subclass overrides only what it supports. Conversions sit in a
 * read-only list searched by target type. A contract manager built from contract items supplies
 * the typed operation objects. VariableCustomValue and its subclasses carry a value with its
 * ConfidenceFactor.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text;
using System.Diagnostics.Contracts;

namespace Ralsavel.Shell {
	/// <summary>
	/// Определяет классы, представляющие типы переменных данной оболочки.
	/// </summary>
	public abstract class VariableType : IEquatable<VariableType> {
		/// <summary>
		/// Built once in the constructor from the contract items. The Contract property and the
		/// Get...Operation methods all delegate to it.
		/// </summary>
		readonly VariableTypeContractManager contractManager;

		/// <summary>
		/// A single empty list created by the static constructor. Every instance constructed with
		/// null conversions shares it.
		/// </summary>
		static ReadOnlyCollection<VariableTypeConversion> emptyTypeConversions;
		/// <summary>
		/// An empty array set in the static constructor. GetDefaultContractItems compares a
		/// contract against this reference.
		/// </summary>
		public static readonly IEnumerable<VariableTypeContractItem> EmptyContractItems;
		
		/// <summary>
		/// Wraps an accepted object in the concrete type's value class. GetCustomValue then checks
		/// that the result reports this type.
		/// </summary>
		protected abstract VariableCustomValue getCustomValue(object obj, ConfidenceFactor confidenceFactor);
		/// <summary>
		/// Returns obj in this type's representation, or null when obj does not belong to the type.
		/// Every operation helper relies on that null to detect a rejected operand.
		/// </summary>
		protected abstract object getCheckedObject(object obj);
		/// <summary>
		/// Turns text into a value; Parse checks the result afterwards.
		/// </summary>
		protected abstract object parse(string value);
		/// <summary>
		/// These private delegate shapes match the protected operators, so each public method can
		/// pass its operator as a method group to one shared helper.
		/// </summary>
		delegate object privateBinaryOperation(object obj1, object obj2, ref string resultingType);
		delegate object privateUnaryOperation(object obj, ref string resultingType);
		/// <summary>
		/// The shift count is an int that is passed through without normalization.
		/// </summary>
		delegate object privateShiftOperation(object obj1, int obj2, ref string resultingType);
		/// <summary>
		/// Indexer access receives its index arguments as an array.
		/// </summary>
		delegate object privateThisOperation(object obj, ref string resultingType, object[] indexes);
		delegate bool privateCompareOperation(object obj1, object obj2);
		delegate bool privatePredicateOperation(object obj);

		/// <summary>
		/// Uses the conversion GetTypeConversion finds. An explicit request also accepts
		/// conversions marked implicit.
		/// </summary>
		object convert(VariableType conversionType, object value, bool isExplicit) {
			var conversion = GetTypeConversion(conversionType, isExplicit);
			return conversion.Convert(value);
		}
		/// <summary>
		/// True when TypeConversions holds a conversion to conversionType that the requested kind
		/// allows.
		/// </summary>
		bool canConvert(VariableType conversionType, bool isExplicit) {
			return GetTypeConversion(conversionType, isExplicit) != null;
		}
		void checkResultingType(string resultingType) {
		}
		/// <summary>
		/// Only obj1 is normalized; obj2 reaches the operator as given. If obj1 is rejected,
		/// checkOperationArguments validates obj1 and, when it is non-null, obj2. That check throws
		/// ArgumentException unless an argument's runtime type is exactly VariableType.
		/// </summary>
		object getBinaryOperationResult(object obj1, object obj2, out string resultingType, privateBinaryOperation operation) {
			System.Diagnostics.Contracts.Contract.Requires(operation != null);
			// resultingType starts as null. An operator that does not support the operation
			// replaces it with a message.
			resultingType = null;
			var result = getCheckedObject(obj1);
			if (result != null)
				result = operation(result, obj2, ref resultingType);
			else {
				checkOperationArguments(obj1);
				if (!ReferenceEquals(obj2, null))
					checkOperationArguments(obj2);
				resultingType = Resources.VariableType_UndefinedOperationResultType;
			}
			// The result is returned as produced, so a value of a different type (such as the TimeSpan
			// from DateTime subtraction) is kept.
			return result;
		}
		/// <summary>
		/// Unlike the binary helper, this passes the operator's result through getCheckedObject
		/// again, so the result must belong to this type; a null result stays null. On the decimal
		/// type, Minus on 5m gives -5m, and the re-check returns -5m.
		/// </summary>
		object getUnaryOperationResult(object obj, out string resultingType, privateUnaryOperation operation) {
			System.Diagnostics.Contracts.Contract.Requires(operation != null);
			resultingType = null;
			var result = getCheckedObject(obj);
			if (result != null)
				result = operation(result, ref resultingType);
			else {
				checkOperationArguments(obj);
				resultingType = Resources.VariableType_UndefinedOperationResultType;
			}
			return getCheckedObject(result);
		}
		/// <summary>
		/// The shift count goes to the operator unchanged. On rejection, only obj1 is validated,
		/// through checkShiftOperationArguments.
		/// </summary>
		object getShiftOperationResult(object obj1, int obj2, out string resultingType, privateShiftOperation operation) {
			System.Diagnostics.Contracts.Contract.Requires(operation != null);
			resultingType = null;
			var result = getCheckedObject(obj1);
			if (result != null)
				result = operation(result, obj2, ref resultingType);
			else {
				checkShiftOperationArguments(obj1);
				resultingType = Resources.VariableType_UndefinedOperationResultType;
			}
			return getCheckedObject(result);
		}
		/// <summary>
		/// On rejection, the indexes array must also be non-null, or ArgumentNullException is
		/// thrown. The operator's result is re-checked in the same way as a unary result.
		/// </summary>
		object getThisOperationResult(object obj, out string resultingType, object[] indexes, privateThisOperation operation) {
			System.Diagnostics.Contracts.Contract.Requires(operation != null);
			resultingType = null;
			var result = getCheckedObject(obj);
			if (result != null)
				result = operation(result, ref resultingType, indexes);
			else {
				checkThisOperationArguments(obj, indexes);
				resultingType = Resources.VariableType_UndefinedOperationResultType;
			}
			return getCheckedObject(result);
		}
		/// <summary>
		/// obj1 is normalized and obj2 is passed as given. The operator's boolean comes back boxed
		/// in result and is unboxed on return. On rejection, checkOperationArguments validates both
		/// arguments.
		/// </summary>
		bool getCompareOperationResult(object obj1, object obj2, privateCompareOperation operation) {
			System.Diagnostics.Contracts.Contract.Requires(operation != null);
			var result = getCheckedObject(obj1);
			if (result != null)
				result = operation(result, obj2);
			else
				checkOperationArguments(obj1, obj2);
			return (bool)result;
		}
		/// <summary>
		/// Single-operand form of the comparison helper, used by Neg, True and False.
		/// </summary>
		bool getPredicateOperationResult(object obj, privatePredicateOperation operation) {
			System.Diagnostics.Contracts.Contract.Requires(operation != null);
			var result = getCheckedObject(obj);
			if (result != null)
				result = operation(result);
			else
				checkOperationArguments(obj);
			return (bool)result;
		}
		/// <summary>
		/// Throws ArgumentException naming the first or second argument when that argument is null
		/// or its runtime type is not exactly VariableType. The first argument is checked before
		/// the second.
		/// </summary>
		static void checkOperationArguments(object obj1, object obj2) {
			if (obj1 == null || obj1.GetType() != typeof(VariableType))
				throw new ArgumentException(Resources.VariableType_IncorrectOperationArgumentType("первый"));
			if (obj2 == null || obj2.GetType() != typeof(VariableType))
				throw new ArgumentException(Resources.VariableType_IncorrectOperationArgumentType("второй"));
		}
		static void checkOperationArguments(object obj) {
			if (obj == null || obj.GetType() != typeof(VariableType))
				throw new ArgumentException(Resources.VariableType_IncorrectOperationArgumentType());
		}
		static void checkShiftOperationArguments(object obj1){
			if (obj1 == null || obj1.GetType() != typeof(VariableType))
				throw new ArgumentException(Resources.VariableType_IncorrectOperationArgumentType("первый"));
		}
		/// <summary>
		/// After the object check, the indexes array must also be non-null.
		/// </summary>
		static void checkThisOperationArguments(object obj, object[] indexes) {
			if (obj == null || obj.GetType() != typeof(VariableType))
				throw new ArgumentException(Resources.VariableType_IncorrectOperationArgumentType());
			if(indexes == null)
				throw new ArgumentNullException("индексы");
		}

		/// <summary>
		/// Scans TypeConversions in order and returns the first conversion whose ConvertedType
		/// equals conversionType, or null if none does. An implicit request also needs IsImplicit;
		/// an explicit request takes either kind.
		/// </summary>
		protected VariableTypeConversion GetTypeConversion(VariableType conversionType, bool isExplicit) {
			return TypeConversions.FirstOrDefault(isExplicit ?
				(Func<VariableTypeConversion, bool>)(typeConversion => typeConversion.ConvertedType.Equals(conversionType)) :
				typeConversion => typeConversion.ConvertedType.Equals(conversionType) && typeConversion.IsImplicit);
		}
		
		#region Basic operations

		/// <summary>
		/// Default for every arithmetic and bitwise operator: resultingType becomes a message
		/// naming the operator symbol, and the result is null.
		/// </summary>
		virtual protected object addOperation(object obj1, object obj2, ref string resultingType) {
			resultingType = Resources.VariableType_UndefinedOperationType("+");
			return null;
		}
		virtual protected object subtractOperation(object obj1, object obj2, ref string resultingType) {
			resultingType = Resources.VariableType_UndefinedOperationType("-");
			return null;
		}
		virtual protected object multOperation(object obj1, object obj2, ref string resultingType) {
			resultingType = Resources.VariableType_UndefinedOperationType("*");
			return null;
		}
		virtual protected object divideOperation(object obj1, object obj2, ref string resultingType) {
			resultingType = Resources.VariableType_UndefinedOperationType("/");
			return null;
		}
		virtual protected object modOperation(object obj1, object obj2, ref string resultingType) {
			resultingType = Resources.VariableType_UndefinedOperationType("%");
			return null;
		}
		virtual protected object minusOperation(object obj, ref string resultingType) {
			resultingType = Resources.VariableType_UndefinedOperationType("-");
			return null;
		}
		virtual protected object incOperation(object obj, ref string resultingType) {
			resultingType = Resources.VariableType_UndefinedOperationType("++");
			return null;
		}
		virtual protected object decOperation(object obj, ref string resultingType) {
			resultingType = Resources.VariableType_UndefinedOperationType("--");
			return null;
		}
		virtual protected object andOperation(object obj1, object obj2, ref string resultingType) {
			resultingType = Resources.VariableType_UndefinedOperationType("&");
			return null;
		}
		virtual protected object orOperation(object obj1, object obj2, ref string resultingType) {
			resultingType = Resources.VariableType_UndefinedOperationType("|");
			return null;
		}
		virtual protected object xorOperation(object obj1, object obj2, ref string resultingType) {
			resultingType = Resources.VariableType_UndefinedOperationType("^");
			return null;
		}
		virtual protected object leftShiftOperation(object obj1, int obj2, ref string resultingType) {
			resultingType = Resources.VariableType_UndefinedOperationType("<<");
			return null;
		}
		virtual protected object rightShiftOperation(object obj1, int obj2, ref string resultingType) {
			resultingType = Resources.VariableType_UndefinedOperationType(">>");
			return null;
		}
		virtual protected object complementOperation(object obj, ref string resultingType) {
			resultingType = Resources.VariableType_UndefinedOperationType("~");
			return null;
		}
		/// <summary>
		/// Default predicate and comparison operators validate their arguments with
		/// checkOperationArguments and otherwise answer false. Types that support an operation
		/// override it.
		/// </summary>
		virtual protected bool negOperation(object obj) {
			checkOperationArguments(obj);
			return false;
		}
		virtual protected bool trueOperation(object obj) {
			checkOperationArguments(obj);
			return false;
		}
		virtual protected bool falseOperation(object obj) {
			checkOperationArguments(obj);
			return false;
		}
		virtual protected bool lessOperation(object obj1, object obj2) {
			checkOperationArguments(obj1, obj2);
			return false;
		}
		virtual protected bool aboveOperation(object obj1, object obj2) {
			checkOperationArguments(obj1, obj2);
			return false;
		}
		virtual protected bool lessOrEqualsOperation(object obj1, object obj2) {
			checkOperationArguments(obj1, obj2);
			return false;
		}
		virtual protected bool aboveOrEqualsOperation(object obj1, object obj2) {
			checkOperationArguments(obj1, obj2);
			return false;
		}
		virtual protected bool equalsOperation(object obj1, object obj2) {
			checkOperationArguments(obj1, obj2);
			return false;
		}
		virtual protected bool notEqualsOperation(object obj1, object obj2) {
			checkOperationArguments(obj1, obj2);
			return false;
		}
		/// <summary>
		/// The default indexer puts the literal string undefined in resultingType and returns null.
		/// </summary>
		virtual protected object thisGetOperation(object obj, ref string resultingType, params object[] indexes) {
			resultingType = "undefined";
			return null;
		}

		#endregion

		#region VariableType members

		/// <summary>
		/// Получает наименование типа.
		/// </summary>
		public string Name { get; private set; }
		/// <summary>
		/// Получает контракт типа.
		/// </summary>
		public VariableTypeContract Contract {
			// Read from the contract manager on every access.
			get {
				return contractManager.Contract;
			}
		}
		/// <summary>
		/// Получает менеджер контракта типа.
		/// </summary>
		public VariableTypeContractManager ContractManager {
			get {
				return contractManager;
			}
		}
		/// <summary>
		/// Получает список конверторов данного типа.
		/// </summary>
		public ReadOnlyCollection<VariableTypeConversion> TypeConversions { get; private set; }

		/// <summary>
		/// Conversions are copied into an array, so later changes to the passed sequence do not
		/// reach TypeConversions. A null sequence selects the shared empty list.
		/// </summary>
		protected VariableType(string name, IEnumerable<VariableTypeContractItem> contractItems, IEnumerable<VariableTypeConversion> conversions = null) {
			Name = name;
			contractManager = new VariableTypeContractManager(contractItems);
			TypeConversions = conversions != null ? new ReadOnlyCollection<VariableTypeConversion>(conversions.ToArray()) : emptyTypeConversions;
		}
		/// <summary>
		/// Params form: the conversions array itself is the sequence. An empty array here gives a
		/// new empty list rather than the shared one.
		/// </summary>
		protected VariableType(string name, IEnumerable<VariableTypeContractItem> contractItems, params VariableTypeConversion[] conversions)
			: this(name, contractItems, (IEnumerable<VariableTypeConversion>)conversions) { }

		/// <summary>
		/// Add(2m, 3m) on the decimal type gives 5m. resultingType stays null because the decimal
		/// operator does not set it.
		/// </summary>
		public object Add(object obj1, object obj2, out string resultingType) {
			return getBinaryOperationResult(obj1, obj2, out resultingType, addOperation);
		}
		public object Subtract(object obj1, object obj2, out string resultingType) {
			return getBinaryOperationResult(obj1, obj2, out resultingType, subtractOperation);
		}
		public object Mult(object obj1, object obj2, out string resultingType) {
			return getBinaryOperationResult(obj1, obj2, out resultingType, multOperation);
		}
		public object Divide(object obj1, object obj2, out string resultingType) {
			return getBinaryOperationResult(obj1, obj2, out resultingType, divideOperation);
		}
		public object Mod(object obj1, object obj2, out string resultingType) {
			return getBinaryOperationResult(obj1, obj2, out resultingType, modOperation);
		}
		public object Minus(object obj, out string resultingType) {
			return getUnaryOperationResult(obj, out resultingType, minusOperation);
		}
		public object Inc(object obj, out string resultingType) {
			return getUnaryOperationResult(obj, out resultingType, incOperation);
		}
		public object Dec(object obj, out string resultingType) {
			return getUnaryOperationResult(obj, out resultingType, decOperation);
		}
		public object And(object obj1, object obj2, out string resultingType) {
			return getBinaryOperationResult(obj1, obj2, out resultingType, andOperation);
		}
		public object Or(object obj1, object obj2, out string resultingType) {
			return getBinaryOperationResult(obj1, obj2, out resultingType, orOperation);
		}
		public object Xor(object obj1, object obj2, out string resultingType) {
			return getBinaryOperationResult(obj1, obj2, out resultingType, xorOperation);
		}
		/// <summary>
		/// The shift count is a plain int, not an operand of this type.
		/// </summary>
		public object LeftShift(object obj1, int obj2, out string resultingType) {
			return getShiftOperationResult(obj1, obj2, out resultingType, leftShiftOperation);
		}
		public object RightShift(object obj1, int obj2, out string resultingType) {
			return getShiftOperationResult(obj1, obj2, out resultingType, rightShiftOperation);
		}
		public object Complement(object obj, out string resultingType) {
			return getUnaryOperationResult(obj, out resultingType, complementOperation);
		}
		/// <summary>
		/// Neg, True and False return the predicate operator's answer. The base operators either
		/// give false or throw from the argument check.
		/// </summary>
		public bool Neg(object obj) {
			return getPredicateOperationResult(obj, negOperation);
		}
		public bool True(object obj) {
			return getPredicateOperationResult(obj, trueOperation);
		}
		public bool False(object obj) {
			return getPredicateOperationResult(obj, falseOperation);
		}
		/// <summary>
		/// On the decimal type, Less(1, 2m) works like this: getCheckedObject turns 1 into 1m, then
		/// lessOperation widens both operands and returns true.
		/// </summary>
		public bool Less(object obj1, object obj2) {
			return getCompareOperationResult(obj1, obj2, lessOperation);
		}
		public bool Above(object obj1, object obj2) {
			return getCompareOperationResult(obj1, obj2, aboveOperation);
		}
		public bool LessOrEquals(object obj1, object obj2) {
			return getCompareOperationResult(obj1, obj2, lessOrEqualsOperation);
		}
		public bool AboveOrEquals(object obj1, object obj2) {
			return getCompareOperationResult(obj1, obj2, aboveOrEqualsOperation);
		}
		/// <summary>
		/// This two-argument Equals is the comparison operation, not object equality. Type identity
		/// is handled by the Equals overrides further down.
		/// </summary>
		public bool Equals(object obj1, object obj2) {
			return getCompareOperationResult(obj1, obj2, equalsOperation);
		}
		public bool NotEquals(object obj1, object obj2) {
			return getCompareOperationResult(obj1, obj2, notEqualsOperation);
		}
		/// <summary>
		/// If the object is rejected, indexes may be empty but must not be null.
		/// </summary>
		public object This(object obj, out string resultingType, params object[] indexes) {
			return getThisOperationResult(obj, out resultingType, indexes, thisGetOperation);
		}
		/// <summary>
		/// The instance forms forward to the static ones. Those ask this type's contract manager
		/// for the operation that matches typeContract.
		/// </summary>
		public VariableTypeBinaryOperation GetBinaryOperation(VariableTypeContract typeContract) {
			return GetBinaryOperation(this, typeContract);
		}
		public VariableTypeCompareOperation GetCompareOperation(VariableTypeContract typeContract) {
			return GetCompareOperation(this, typeContract);
		}
		public VariableTypeShiftOperation GetShiftOperation(VariableTypeContract typeContract) {
			return GetShiftOperation(this, typeContract);
		}
		public VariableTypeUnaryOperation GetUnaryOperation(VariableTypeContract typeContract) {
			return GetUnaryOperation(this, typeContract);
		}
		public VariableTypePredicateOperation GetPredicateOperation(VariableTypeContract typeContract) {
			return GetPredicateOperation(this, typeContract);
		}
		/// <summary>
		/// Both directions go through convert and the first matching entry in TypeConversions.
		/// </summary>
		public object ExplicitConvert(VariableType conversionType, object value) {
			return convert(conversionType, value, true);
		}
		public object ImplicitConvert(VariableType conversionType, object value) {
			return convert(conversionType, value, false);
		}
		public bool CanExplicitConvert(VariableType conversionType) {
			return canConvert(conversionType, true);
		}
		public bool CanImplicitConvert(VariableType conversionType) {
			return canConvert(conversionType, false);
		}
		/// <summary>
		/// Throws a plain Exception naming the target type when CanExplicitConvert is false.
		/// </summary>
		public void CheckExplicitConversion(VariableType conversionType) {
			if (!CanExplicitConvert(conversionType))
				throw new Exception(Resources.VariableType_ExplicitConversionError(conversionType));
		}
		public void CheckImplicitConversion(VariableType conversionType) {
			if (!CanImplicitConvert(conversionType))
				throw new Exception(Resources.VariableType_ImplicitConversionError(conversionType));
		}
		/// <summary>
		/// A null contract passes. Any other contract must be the very same object as this type's
		/// Contract; the test is reference equality, not Equals.
		/// </summary>
		public void CheckContract(VariableTypeContract typeContract) {
			if (typeContract != null && !ReferenceEquals(typeContract, Contract))
				throw new Exception(Resources.VariableType_ContractError(typeContract));
		}
		/// <summary>
		/// Null stays null. A non-null object the type rejects throws here, whereas
		/// getCheckedObject would return null.
		/// </summary>
		public object GetCheckedObject(object obj) {
			if (obj == null)
				return null;
			var result = getCheckedObject(obj);
			if (result != null)
				return result;
			throw new Exception(Resources.VariableType_CheckObjectError);
		}
		/// <summary>
		/// A null from parse becomes a FormatException. A non-null result the type rejects throws
		/// the check's Exception instead.
		/// </summary>
		public object Parse(string value) {
			var result = parse(value);
			if (GetCheckedObject(result) == null)
				throw new FormatException(Resources.VariableType_ParseError(value));
			return result;
		}
		/// <summary>
		/// The created value must report a type equal to this one under Equals(VariableType), which
		/// compares Name.
		/// </summary>
		public VariableCustomValue GetCustomValue(object obj, ConfidenceFactor confidenceFactor) {
			var result = getCustomValue(obj, confidenceFactor);
			if (!result.GetVariableType().Equals(this))
				throw new Exception(Resources.VariableType_GetCustomValueError);
			return result;
		}
		/// <summary>
		/// After the contract check, returns a function that computes r = intersectionFunc(left,
		/// right) and then returns aggregationFunc(r, r).
		/// </summary>
		public ConfidenceFunction GetIntersectionFunc(VariableTypeContract typeContract, ConfidenceFunction intersectionFunc, ConfidenceFunction aggregationFunc) {
			CheckContract(typeContract);
			return (left, right) => {
				var result = intersectionFunc(left, right);
				return aggregationFunc(result, result);
			};
		}
		/// <summary>
		/// Object equality needs the same runtime type and the same Name. GetHashCode uses Name
		/// alone, which stays consistent because equal objects share a Name.
		/// </summary>
		public override bool Equals(object obj) {
			if (obj == null || obj.GetType() != GetType())
				return false;
			return Name.Equals(((VariableType)obj).Name);
		}
		public override int GetHashCode() {
			return Name.GetHashCode();
		}
		#region VariableType IEquatable<VariableType> members

		/// <summary>
		/// The typed overload compares Name only and ignores the runtime type that Equals(object)
		/// checks. A null argument gives false.
		/// </summary>
		public bool Equals(VariableType other) {
			if (other == null)
				return false;
			return Name.Equals(other.Name);
		}

		#endregion

		#endregion

		#region Static VariableType members

		/// <summary>
		/// If contract is the EmptyContractItems reference, the result has one item per base
		/// variable type. If the contract does not include all, it has the contract's included
		/// types minus its excluded ones. Otherwise it has all base types minus the excluded ones.
		/// For base types A, B, C with IncludeAll set and C excluded, items come out for A and B.
		/// The results are deferred LINQ queries, so each enumeration creates new items.
		/// </summary>
		public static IEnumerable<VariableTypeContractItem> GetDefaultContractItems(VariableTypeContract contract) {
			var variableTypes = SystemInfo.Shared.BaseVariableTypes;
			if (contract == EmptyContractItems)
				return from variableType in variableTypes select new VariableTypeContractItem(variableType);
			if (!contract.IncludeAll)
				return from includedVariableType in contract.IncludedVariableTypes
					   where !contract.ExcludedVariableTypes.Contains(includedVariableType)
					   select new VariableTypeContractItem(includedVariableType);
			return from variableType in variableTypes
				   where !contract.ExcludedVariableTypes.Contains(variableType)
				   select new VariableTypeContractItem(variableType);
		}
		public static VariableTypeBinaryOperation GetBinaryOperation(VariableType variableType, VariableTypeContract typeContract) {
			return variableType.contractManager.GetBinaryOperation(typeContract);
		}
		public static VariableTypeCompareOperation GetCompareOperation(VariableType variableType, VariableTypeContract typeContract) {
			return variableType.contractManager.GetCompareOperation(typeContract);
		}
		public static VariableTypeShiftOperation GetShiftOperation(VariableType variableType, VariableTypeContract typeContract) {
			return variableType.contractManager.GetShiftOperation(typeContract);
		}
		public static VariableTypeUnaryOperation GetUnaryOperation(VariableType variableType, VariableTypeContract typeContract) {
			return variableType.contractManager.GetUnaryOperation(typeContract);
		}
		public static VariableTypePredicateOperation GetPredicateOperation(VariableType variableType, VariableTypeContract typeContract) {
			return variableType.contractManager.GetPredicateOperation(typeContract);
		}
		/// <summary>
		/// Runs before any instance is created or any static member is used, so the shared empty
		/// collections are ready for constructors and comparisons.
		/// </summary>
		static VariableType() {
			emptyTypeConversions = new ReadOnlyCollection<VariableTypeConversion>(new VariableTypeConversion[0]);
			EmptyContractItems = new VariableTypeContractItem[0];
		}

		#endregion
	}
	/// <summary>
	/// Определяет пользовательский тип переменной, предоставляющей уровень достоверности своего значения.
	/// </summary>
	public abstract class VariableCustomValue {
		protected abstract VariableType getVariableType();
		protected abstract object getValue();
		protected VariableCustomValue() {}
		/// <summary>
		/// A value that does not override this reports ExtremeConfidence.
		/// </summary>
		protected virtual ConfidenceFactor getConfidenceFactor() {
			return ConfidenceFactor.ExtremeConfidence;
		}
		/// <summary>
		/// The public accessors forward to the protected template methods.
		/// </summary>
		public VariableType GetVariableType(){
			return getVariableType();
		}
		public object GetValue() {
			return getValue();
		}
		public ConfidenceFactor GetConfidenceFactor() {
			return getConfidenceFactor();
		}
	}
	/// <summary>
	/// Класс, предоставляющий значение с уровнем достоверности.
	/// </summary>
	public abstract class VariableConfidenceValue : VariableCustomValue {
		/// <summary>
		/// Value and confidence remain mutable through the properties after construction.
		/// </summary>
		object value;
		ConfidenceFactor confidenceFactor;

		public object Value {
			get { return value; }
			set { this.value = value; }
		}
		public ConfidenceFactor ConfidenceFactor {
			get { return confidenceFactor; }
			set { confidenceFactor = value; }
		}
		public VariableType VariableType { get; private set; }
		
		protected VariableConfidenceValue(VariableType variableType, object value, ConfidenceFactor confidenceFactor) {
			VariableType = variableType;
			this.value = value;
			this.confidenceFactor = confidenceFactor;
		}
		/// <summary>
		/// This constructor fills in ExtremeConfidence as the confidence.
		/// </summary>
		protected VariableConfidenceValue(VariableType variableType, object value)
			: this(variableType, value, ConfidenceFactor.ExtremeConfidence) { }

		protected override object getValue() {
			return value;
		}
		protected override ConfidenceFactor getConfidenceFactor() {
			return confidenceFactor;
		}
		protected override VariableType getVariableType() {
			return VariableType;
		}
	}
	public class VariableDecimalValue : VariableConfidenceValue {
		/// <summary>
		/// Hides the base Value with a typed view. The getter unboxes, so it throws
		/// InvalidCastException if the base Value holds a non-decimal; the setter boxes.
		/// </summary>
		public new decimal Value {
			get { return (decimal)base.Value; }
			set { base.Value = value; }
		}
		
		/// <summary>
		/// Built with a null VariableType and ExtremeConfidence.
		/// </summary>
		public VariableDecimalValue(decimal value)
			: base(null, value) { }

		/// <summary>
		/// Lets a plain decimal be used wherever a VariableDecimalValue is expected, creating a new
		/// wrapper each time.
		/// </summary>
		public static implicit operator VariableDecimalValue(decimal value) {
			var result = new VariableDecimalValue(value);
			return result;
		}
	}
	public class VariableDateTimeValue : VariableConfidenceValue {
		/// <summary>
		/// Typed view over the base Value; the getter throws InvalidCastException if the base Value
		/// holds anything other than a DateTime.
		/// </summary>
		public new DateTime Value {
			get { return (DateTime)base.Value; }
			set { base.Value = value; }
		}

		public VariableDateTimeValue(DateTime value)
			: base(null, value) { }

		public static implicit operator VariableDateTimeValue(DateTime value) {
			var result = new VariableDateTimeValue(value);
			return result;
		}
	}
	public class VariableTimeSpanValue : VariableConfidenceValue {
		/// <summary>
		/// Typed view over the base Value; the getter throws InvalidCastException if the base Value
		/// holds anything other than a TimeSpan.
		/// </summary>
		public new TimeSpan Value {
			get { return (TimeSpan)base.Value; }
			set { base.Value = value; }
		}

		public VariableTimeSpanValue(TimeSpan value)
			: base(null, value) { }

		/// <summary>
		/// Wraps a TimeSpan in a new value with a null VariableType and ExtremeConfidence.
		/// </summary>
		public static implicit operator VariableTimeSpanValue(TimeSpan value) {
			var result = new VariableTimeSpanValue(value);
			return result;
		}
	}
}
