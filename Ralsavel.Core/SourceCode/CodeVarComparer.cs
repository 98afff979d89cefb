using System;
using System.Collections.Generic;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Предоставляет объект для сравнения экземпляров типа <see cref="CodeVar"/> для определения равенства.
	/// </summary>
	public sealed class CodeVarComparer : IEqualityComparer<CodeVar>
	{
		/// <summary>
		/// Значение, указывающее на использоание при сравнении только значения Name у объектов <see cref="CodeVar"/>.
		/// </summary>
		public bool UseNameOnly { get; private set; }
		
		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="CodeVarComparer"/>, используя указанное значение, показывающее, что при сравнении экземпляров типа <see cref="CodeVar"/> для определения равенства, определяется равенство только по наименованию <see cref="CodeVar.Name">Name</see> у соответствующих объектов.
		/// </summary>
		/// <param name="useNameOnly">Значение, указывающее на использоание при сравнении только значения Name у объектов <see cref="CodeVar"/>.</param>
		public CodeVarComparer(bool useNameOnly = false)
		{
			UseNameOnly = useNameOnly;
		}

		/// <summary>
		/// Определяет, равны ли два объекта типа <see cref="CodeVar"/>.
		/// </summary>
		/// <param name="x">Первый сравниваемый объект типа <see cref="CodeVar"/>.</param>
		/// <param name="y">Второй сравниваемый объект типа <see cref="CodeVar"/>.</param>
		/// <returns><see langword="true">Истинно</see>, если указанные объекты равны, в противном случае &#8212; значение <see langword="false"/>.</returns>
		/// <seealso cref="UseNameOnly"/>
		public bool Equals(CodeVar x, CodeVar y)
		{
			// Если ссылки одинаковы, объекты равны
			if (ReferenceEquals(x, y))
				return true;
			// Чтобы при сравнении не обнаружилась ошибка; и для того, чтобы два объекта не одновременно null
			if (x == null || y == null)
				return false;

			// Name is always compared. In full mode, Index and VarPrefix must also match, so the
			// same name at two different positions counts as two different vars.
			return x.Name.Equals(y.Name) && (UseNameOnly || (x.Index == y.Index && x.VarPrefix.Equals(y.VarPrefix)));
		}

		/// <summary>
		/// Возвращает хеш-код для указанного объекта.
		/// </summary>
		/// <param name="obj">Объект <see cref="CodeVar"/>, для которого возвращается хэш-код.</param>
		/// <returns>Хэш-код указанного объекта.</returns>
		public int GetHashCode(CodeVar obj)
		{
			// The hash uses exactly the same fields as Equals in each mode, which keeps equal
			// objects hashing equally. Null hashes to 0, consistent with Equals treating two nulls
			// as equal.
			if (obj == null)
				return 0;
			else if (!UseNameOnly)
				return obj.Name.GetHashCode() ^ obj.VarPrefix.GetHashCode() ^ obj.Index.GetHashCode();
			else
				return obj.Name.GetHashCode();
		}
	}
}
