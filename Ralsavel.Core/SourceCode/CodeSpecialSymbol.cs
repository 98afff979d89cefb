using System;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Определяет специальный символ с возможностью его отсутствия.
	/// </summary>
	public sealed class CodeSpecialSymbol
	{
		// Fields
		/// <summary>
		/// Содержит значение текущего экземпляра.
		/// </summary>
		private char value;


		// Properties
		/// <summary>
		/// Возвращает значение, указывающее, присвоено ли текущему экземпляру какое-либо значение.
		/// </summary>
		public bool HasValue { get; private set; }

		/// <summary>
		/// Возвращает значение текущего экземпляра.
		/// </summary>
		public char Value 
		{ 
			// Returns the stored char even when HasValue is false, where it is default(char);
			// callers must test HasValue.
			get 
			{ 
				return value;
			} 
			set
			{ 
				// The setter always marks the instance as having a value; assigning a value cannot
				// clear it, only Set(null) can.
				Set(value);
			} 
		}


		// Operator overloads
		/// <summary>
		/// Неявно выполняет преобразование указанного значения в объект <see cref="CodeSpecialSymbol"/>.
		/// </summary>
		/// <param name="value"><see cref="Nullable&lt;T&gt;"/> типа <see cref="Char"/>, преобразуемый в объект <see cref="CodeSpecialSymbol"/>.</param>
		/// <returns>Объект <see cref="CodeSpecialSymbol"/>, полученный из значения <paramref name="value"/>.</returns>
		public static implicit operator CodeSpecialSymbol(char? value)
		{
			return new CodeSpecialSymbol(value);
		}

		/// <summary>
		/// Неявно выполняет преобразование указанного значения в объект <see cref="CodeSpecialSymbol"/>.
		/// </summary>
		/// <param name="value"><see cref="Char"/>, преобразуемый в объект <see cref="CodeSpecialSymbol"/>.</param>
		/// <returns>Объект <see cref="CodeSpecialSymbol"/>, полученный из значения <paramref name="value"/>.</returns>
		public static implicit operator CodeSpecialSymbol(char value)
		{
			return new CodeSpecialSymbol(value);
		}

		/// <summary>
		/// Неявно выполняет преобразование объекта <see cref="CodeSpecialSymbol"/> в значение.
		/// </summary>
		/// <param name="value"><see cref="CodeSpecialSymbol"/>, преобразуемый в значение.</param>
		/// <returns><see cref="Nullable&lt;T&gt;"/> типа <see cref="Char"/>, полученный из <paramref name="value"/>.</returns>
		public static implicit operator char?(CodeSpecialSymbol value)
		{
			// Throws NullReferenceException on a null reference; an empty instance becomes a null
			// char?.
			return value.HasValue ? (char?)value.Value : null;
		}

		/// <summary>
		/// Выполняет явное преобразование объекта <see cref="CodeSpecialSymbol"/> в значение.
		/// </summary>
		/// <param name="value"><see cref="CodeSpecialSymbol"/>, преобразуемый в значение.</param>
		/// <returns><see cref="Char"/>, полученный из <paramref name="value"/>.</returns>
		/// <exception cref="InvalidCastException">
		/// <paramref name="value"/> не содержит никакого значения, поэтому преобразование невозможно.
		/// </exception>
		public static explicit operator char(CodeSpecialSymbol value)
		{
			// An empty instance cannot become a char; the implicit char? conversion is the
			// non-throwing route.
			if (value.HasValue == false) throw new InvalidCastException("Невозможно преобразовать CodeSpecialSymbol в char.");
			return value.Value;
		}


		// Constructors
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeSpecialSymbol"/> с указанным значением.
		/// </summary>
		/// <param name="value"><see cref="Nullable&lt;T&gt;"/> типа <see cref="Char"/>, представляющее значение экземпляра.</param>
		public CodeSpecialSymbol(char? value)
		{
			Set(value);
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeSpecialSymbol"/> с указанным значением.
		/// </summary>
		/// <param name="value"><see cref="Char"/>, представляющее значение экземпляра.</param>
		public CodeSpecialSymbol(char value)
		{
			Set(value);
		}


		// Methods
		/// <summary>
		/// Присваивает указанное значение текущему экземпляру.
		/// </summary>
		/// <param name="value"><see cref="Nullable&lt;T&gt;"/> типа <see cref="Char"/>, представляющее устанавливаемое значение, или NULL для удаления ранее установленного значения.</param>
		public void Set(char? value)
		{
			// Clearing resets the stored char to default so that an empty instance always holds
			// the same value.
			HasValue = value.HasValue;
			// This goes through the Value setter, which calls Set(char) and sets HasValue to true
			// again.
			if (value.HasValue) Value = value.Value;
			else this.value = default(char);
		}

		/// <summary>
		/// Присваивает указанное значение текущему экземпляру.
		/// </summary>
		/// <param name="value"><see cref="Char"/>, представляющее устанавливаемое значение.</param>
		public void Set(char value)
		{
			this.value = value;
			HasValue = true;
		}


		// Methods - System
		/// <summary>
		/// Возвращает строку, представляющую текущий объект.
		/// </summary>
		/// <returns>Строка, представляющая текущий объект.</returns>
		public override string ToString()
		{
			return HasValue ? Value.ToString() : string.Empty;
		}

		/// <summary>
		/// Определяет, равен ли указанный объект <see cref="Object"/> текущему экземпляру объекта <see cref="CodeSpecialSymbol"/>.
		/// </summary>
		/// <param name="obj">Объект, который необходимо сравнить с текущим объектом.</param>
		/// <returns><c>true</c>, если указанный объект <paramref name="obj"/> определен и равен текущему экземпляру; в противном случае — <c>false</c>.</returns>
		public override bool Equals(object obj)
		{
			// A boxed null char? arrives here as a null reference, so it is never equal even to an
			// empty instance.
			if (Object.ReferenceEquals(obj, null)) return false;
			if (obj is char)
			{
				char charValue = (char)obj;
				// A plain char equals only an instance that has a value; an empty instance never
				// equals any char.
				return HasValue && Value == charValue;
			}
			else if (obj is char?)
			{
				char? charValue = (char?)obj;
				// Two empty values are equal; when both have a value, the chars must match.
				return HasValue == charValue.HasValue &&
					((HasValue && Value == charValue.Value) || (!HasValue));
			}
			else if (obj is CodeSpecialSymbol)
			{
				CodeSpecialSymbol codeValue = (CodeSpecialSymbol)obj;
				return HasValue == codeValue.HasValue &&
					((HasValue && Value == codeValue.Value) || (!HasValue));
			}
			return false;
		}

		/// <summary>
		/// Возвращает хэш-код текущего экземпляра <see cref="CodeSpecialSymbol"/>.
		/// </summary>
		/// <returns>32-разрядное целое со знаком, представляющее хэш-код объекта <see cref="CodeSpecialSymbol"/>.</returns>
		public override int GetHashCode()
		{
			// Empty instances all hash to default(char)'s hash, which agrees with Equals treating
			// them as equal.
			return Value.GetHashCode();
		}
	}
}
