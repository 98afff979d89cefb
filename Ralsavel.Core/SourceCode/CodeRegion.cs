using System;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Представляет объект, описывающий границу региона в строковом источнике.
	/// </summary>
	public class CodeRegion
	{
		private int regionStart;
		private int regionEnd;

		/// <summary>
		/// Keeps the rule regionStart &lt;= regionEnd after either bound is set alone; setting
		/// RegionStart 10 when RegionEnd is 5 gives 5..10.
		/// </summary>
		private void exchangeIfNecessary()
		{
			if (this.regionStart > this.regionEnd)
			{
				int i = this.regionStart;
				this.regionStart = this.regionEnd;
				this.regionEnd = i;
			}
		}

		/// <summary>
		/// Only negatives are rejected; there is no upper bound, so a region may point past the end
		/// of the text.
		/// </summary>
		private void checkRegion(int value, string valueName)
		{
			if (value < 0)
				throw new ArgumentException("Граница региона не может быть отрицательным значением", valueName);
		}

		private void checkLength(int value)
		{
			// Zero is rejected because the end is inclusive and a length of 0 would put regionEnd
			// before regionStart.
			if (value <= 0)
				throw new ArgumentException("Длина региона должна быть строго положительным числом.", "Length");
		}

		/// <summary>
		/// Возвращает значение, указывающее что данный объект инициализируется в конструкторе или в методе Setup.
		/// <para>Это нужно для возможной записи в поля объекта при объявлении объекта как IsReadOnly = true.</para>
		/// </summary>
		protected bool IsInitializing { get; set; }

		/// <summary>
		/// Создаёт исключение, если данный объект имеет статус для чтения.
		/// </summary>
		protected void CheckReadOnly()
		{
			// The constructors set IsInitializing so Setup may write even when the object is
			// marked read-only.
			if (IsReadOnly && !IsInitializing)
			{
				throw RalsavelCoreException.CreateObjectIsReadOnly("CodeRegion");
			}
		}

		/// <summary>
		/// При переопределении в производном классе возвращает копию данного объекта, установленную в состояние для чтения.
		/// </summary>
		/// <returns></returns>
		protected virtual CodeRegion asReadOnly()
		{
			return new CodeRegion(this, true);
		}

		/// <summary>
		/// Возвращает значение, указывающее, является ли данный объект объектом для чтения.
		/// </summary>
		public bool IsReadOnly { get; private set; }

		/// <summary>
		/// Возвращает или задаёт позицию начала области определённого кода.
		/// </summary>
		/// <exception cref="InvalidOperationException">Объект имеет значение <see cref="IsReadOnly"/>, равное <see langword="true"/>.</exception>
		/// <exception cref="ArgumentException"><paramref name="value"/> является отрицательным значением.</exception>
		public int RegionStart
		{
			get
			{
				return this.regionStart;
			}
			set
			{
				this.CheckReadOnly();
				this.checkRegion(value, "RegionStart");
				this.regionStart = value;
				this.exchangeIfNecessary();
			}
		}

		/// <summary>
		/// Возвращает или задаёт позицию окончания области определённого кода.
		/// </summary>
		/// <exception cref="InvalidOperationException">Объект имеет значение <see cref="IsReadOnly"/>, равное <see langword="true"/>.</exception>
		/// <exception cref="ArgumentException"><paramref name="value"/> является отрицательным значением.</exception>
		public int RegionEnd
		{
			get
			{
				return this.regionEnd;
			}
			set
			{
				this.CheckReadOnly();
				this.checkRegion(value, "RegionEnd");
				this.regionEnd = value;
				this.exchangeIfNecessary();
			}
		}

		/// <summary>
		/// Возвращает или задаёт позицию во входной строке, где начинается область определённого кода.
		/// </summary>
		/// <value>Позиция символа во входной строке. По умолчанию - 0.</value>
		/// <exception cref="InvalidOperationException">Объект имеет значение <see cref="IsReadOnly"/>, равное <see langword="true"/>.</exception>
		/// <exception cref="ArgumentException"><paramref name="value"/> является отрицательным значением.</exception>
		public int StartIndex
		{
			get
			{
				return this.regionStart;
			}
			set
			{
				this.RegionStart = value;
			}
		}

		/// <summary>
		/// Возвращает или задаёт длину области кода, соответствующей текущему регулярному выражению.
		/// </summary>
		/// <value>Количество кодируемых символов.</value>
		/// <exception cref="InvalidOperationException">Объект имеет значение <see cref="IsReadOnly"/>, равное <see langword="true"/>.</exception>
		/// <exception cref="ArgumentException"><paramref name="value"/> является нулём или отрицательным значением.</exception>
		public int Length
		{
			get
			{
				// Both bounds are inclusive, so 3..7 has length 5 and a single point 4..4 has
				// length 1.
				return this.regionEnd - this.regionStart + 1;
			}
			set
			{
				this.CheckReadOnly();
				this.checkLength(value);
				// Length keeps the start and moves the end; start 3 with length 5 gives end 7. No
				// swap is needed since the length is positive.
				this.regionEnd = this.regionStart + value - 1;
			}
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса.
		/// </summary>
		/// <param name="regionStart">Позиция начала области определённого кода.</param>
		/// <param name="regionEnd">Позиция окончания области определённого кода.</param>
		/// <param name="isReadOnly">Значение, указывающее, является ли данный объект объектом для чтения. По умолчанию - <see langword="false"/>.</param>
		/// <exception cref="ArgumentException"><paramref name="regionStart"/> или <paramref name="regionEnd"/> является отрицательным значением.</exception>
		public CodeRegion(int regionStart, int regionEnd, bool isReadOnly = false)
		{
			// IsReadOnly is assigned after Setup, so the initial values are written before the
			// object can be locked.
			this.IsInitializing = true;
			this.Setup(regionStart, regionEnd);
			// The read-only flag is set only in the constructors; a mutable copy is made with
			// isReadOnly false.
			this.IsReadOnly = isReadOnly;
			this.IsInitializing = false;
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса.
		/// </summary>
		/// <param name="regionIndex">Позиция начала и окончания области определённого кода.</param>
		/// <param name="isReadOnly">Значение, указывающее, является ли данный объект объектом для чтения. По умолчанию - <see langword="false"/>.</param>
		/// <exception cref="ArgumentException"><paramref name="regionIndex"/> является отрицательным значением.</exception>
		public CodeRegion(int regionIndex, bool isReadOnly = false)
			: this(regionIndex, regionIndex, isReadOnly)
		{
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса.
		/// </summary>
		/// <param name="region">Другой регион для копирования значений позиции.</param>
		/// <param name="isReadOnly">Значение, указывающее, является ли данный объект объектом для чтения. По умолчанию - <see langword="false"/>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="region"/> является пустой ссылкой.</exception>
		public CodeRegion(CodeRegion region, bool isReadOnly = false)
		{
			this.IsInitializing = true;
			this.Setup(region);
			this.IsReadOnly = isReadOnly;
			this.IsInitializing = false;
		}

		/// <summary>
		/// Возвращает данный объект, установленный в состояние для чтения.
		/// </summary>
		/// <returns></returns>
		public CodeRegion AsReadOnly()
		{
			return this.asReadOnly();
		}

		/// <summary>
		/// Устанавливает позицию начала и окончания области определённого кода.
		/// </summary>
		/// <param name="regionStart">Позиция начала области кода.</param>
		/// <param name="regionEnd">Позиция окончания области кода.</param>
		/// <exception cref="ArgumentException"><paramref name="regionStart"/> или <paramref name="regionEnd"/> является отрицательным значением.</exception>
		public void Setup(int regionStart, int regionEnd)
		{
			this.CheckReadOnly();
			this.checkRegion(regionStart, "regionStart");
			this.checkRegion(regionEnd, "regionEnd");

			/* Проверяем, не перепутаны ли местами начало и конец области кода.
			 * Затем инициализируем объект. */
			if (regionStart <= regionEnd)
			{
				this.regionStart = regionStart;
				this.regionEnd = regionEnd;
			}
			else
			{
				// Reversed bounds are swapped rather than rejected, so Setup(7, 3) gives 3..7.
				this.regionStart = regionEnd;
				this.regionEnd = regionStart;
			}
		}

		/// <summary>
		/// Устанавливает позицию начала и окончания области определённого кода, одинаковую для обоих случаев.
		/// </summary>
		/// <param name="regionIndex">Позиция начала и окончания области кода.</param>
		/// <exception cref="ArgumentException"><paramref name="regionIndex"/> является отрицательным значением.</exception>
		public void Setup(int regionIndex)
		{
			this.Setup(regionIndex, regionIndex);
		}

		/// <summary>
		/// Копирует позиции начала и окончания области определённого кода из другого региона.
		/// </summary>
		/// <param name="region">Другой регион для копирования значений позиции.</param>
		/// <exception cref="ArgumentNullException"><paramref name="region"/> является пустой ссылкой.</exception>
		public void Setup(CodeRegion region)
		{
			if (region == null)
				throw new ArgumentNullException("region");

			this.Setup(region.RegionStart, region.RegionEnd);
		}

		/// <summary>
		/// Получает подстроку, на которую ссылается данный специальный объект.
		/// </summary>
		/// <param name="sourceString">Исходная строка.</param>
		/// <returns>Подстрока, соответствующая текущему объекту.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="sourceString"/> является пустой ссылкой.</exception>
		public string GetSubstring(string sourceString)
		{
			if (sourceString == null)
				throw new ArgumentNullException("sourceString");

			// Substring throws ArgumentOutOfRangeException when the region lies beyond the end of
			// sourceString.
			return sourceString.Substring(this.StartIndex, this.Length);
		}

		/// <summary>
		/// Получает значение, указывающее, попадает ли указанная позиция <paramref name="position"/> в данный регион.
		/// </summary>
		/// <param name="position">Позиция для проверки входа в данный регион.</param>
		/// <returns></returns>
		public bool IsInsideRegion(int position)
		{
			// Inclusive at both ends, consistent with Length.
			return position >= this.RegionStart && position <= this.RegionEnd;
		}
	}
}
