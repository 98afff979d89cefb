using System;


namespace Ralsavel.Shell
{
	/// <summary>
	/// Ссылка-объект предметной области.
	/// </summary>
	/// <remarks>
	/// Хранит имя объекта KnowledgeDomain и, при необходимости, коллекцию ссылок,
	/// из которой объект <see cref="KnowledgeDomain"/> может быть получен по Link'у.
	/// </remarks>
	public sealed class KnowledgeDomainLink : IEquatable<KnowledgeDomainLink>, IEquatable<string>
	{
		/// <summary>
		/// Получает ссылку на объект KnowledgeDomain.
		/// </summary>
		public string Link { get; private set; }

		/// <summary>
		/// Получает коллекцию ссылок из которой может быть получен объект.
		/// </summary>
		public KnowledgeDomainLinkCollection LinkCollection { get; private set; }
		
		/// <summary>
		/// Неявное преобразование строки в объект KnowledgeDomainLink.
		/// </summary>
		/// <param name="link">Исходная строка ссылки</param>
		public static implicit operator KnowledgeDomainLink(string link)
		{
			// A null string converts to a null link instead of making the constructor throw.
			if (ReferenceEquals(link, null))
				return null;
			return new KnowledgeDomainLink(link);
		}

		/// <summary>
		/// Неявное преобразование объекта KnowledgeDomain в объект ссылки.
		/// </summary>
		/// <param name="item">Исходный объект KnowledgeDomain</param>
		public static implicit operator KnowledgeDomainLink(KnowledgeDomain item)
		{
			if (ReferenceEquals(item, null))
				return null;
			// The link made from a domain keeps only its name and has no collection, so it cannot
			// be turned back into a domain.
			return new KnowledgeDomainLink(item.Name);
		}
		
		/// <summary>
		/// Явное преобразование объекта KnowledgeDomainLink в объект KnowledgeDomain.
		/// </summary>
		/// <param name="item">Исходный объект KnowledgeDomainLink</param>
		public static explicit operator KnowledgeDomain(KnowledgeDomainLink item)
		{
			if (ReferenceEquals(item, null))
				throw new ArgumentNullException("item");

			// A link without a collection cannot be resolved, so the conversion fails instead of
			// looking the name up somewhere else.
			if (ReferenceEquals(item.LinkCollection, null))
				throw new ArgumentException(
					@"Для преобразования объекта KnowledgeDomainLink в KnowledgeDomain " +
					@"требуется указание коллекции ссылок LinkCollection.", "item");
			
			return item.LinkCollection.GetKnowledgeDomain(item.Link);
		}

		#region Конструкторы

		/// <summary>
		/// Link may be empty, but not null; without a collection the link is compared only by its
		/// text.
		/// </summary>
		public KnowledgeDomainLink(string link, KnowledgeDomainLinkCollection linkCollection = null)
		{
			if (link == null)
				throw new ArgumentNullException("link");

			Link = link;
			LinkCollection = linkCollection;
		}
		
		/// <summary>
		/// Создает копию указанной ссылки вместе с ее коллекцией ссылок.
		/// </summary>
		/// <param name="item">Исходная ссылка</param>
		public KnowledgeDomainLink(KnowledgeDomainLink item)
		{
			if (item == null)
				throw new ArgumentNullException("item");

			Link = item.Link;
			// The collection reference is shared with the source link, not copied.
			LinkCollection = item.LinkCollection;
		}
		
		/// <summary>
		/// Создает новый экземпляр класса с указанной ссылкой и коллекцией ссылок.
		/// </summary>
		/// <param name="item">Исходная ссылка</param>
		/// <param name="linkCollection">Коллекция ссылок, привязанная к данному объекту</param>
		public KnowledgeDomainLink(KnowledgeDomainLink item, KnowledgeDomainLinkCollection linkCollection)
		{
			if (item == null)
				throw new ArgumentNullException("item");
			
			Link = item.Link;
			LinkCollection = linkCollection;
		}
		
		#endregion
		
		#region Публичные методы

		/// <summary>
		/// Сравнивает на равенство текущий объект с указанным.
		/// </summary>
		/// <param name="obj">Сравниваемый объект</param>
		public override bool Equals(object obj)
		{
			if (ReferenceEquals(obj, null))
				return false;

			var link = obj as KnowledgeDomainLink;
			if (!ReferenceEquals(link, null))
				return Equals(link);
			
			var stringObj = obj as string;
			// A link is also equal to a plain string with the same text, so Equals(object) is not
			// symmetric with string.Equals.
			return !ReferenceEquals(stringObj, null) && Equals(stringObj);
		}

		public override int GetHashCode()
		{
			// The hash uses only Link, but equality may resolve both links to domains, so links
			// whose text differs could compare equal while hashing differently.
			return Link.GetHashCode();
		}
		
		public override string ToString()
		{
			// With a collection, the domain is looked up on every call and its name is shown; the
			// lookup can fail.
			if (!ReferenceEquals(LinkCollection, null))
				return ((KnowledgeDomain)this).Name;
			
			return Link;
		}
		
		#endregion

		#region Реализация IEquatable<KnowledgeDomainLink>

		/// <summary>
		/// Реализация интерфейса IEquatable относительно типа KnowledgeDomainLink.
		/// </summary>
		public bool Equals(KnowledgeDomainLink other)
		{
			if (ReferenceEquals(other, null))
				return false;

			// When both links have collections, both are resolved and the domains are compared;
			// otherwise only the text is compared, with an ordinal comparison.
			if (!ReferenceEquals(LinkCollection, null) && !ReferenceEquals(other.LinkCollection, null))
			{
				var thisKnowledgeDomain = (KnowledgeDomain)this;
				var otherKnowledgeDomain = (KnowledgeDomain)other;
				return thisKnowledgeDomain.Equals(otherKnowledgeDomain);
			}
			return String.Equals(Link, other.Link);
		}

		#endregion

		#region Реализация IEquatable<string>

		/// <summary>
		/// Реализация интерфейса IEquatable относительно типа string.
		/// </summary>
		public bool Equals(string other)
		{
			return String.Equals(Link, other);
		}

		#endregion
	}
}
