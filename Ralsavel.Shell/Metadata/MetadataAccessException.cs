using System;

namespace Ralsavel.Shell.Metadata
{
	/// <summary>
	/// Представляет исключение, возникающее при попытке нарушения прав доступа к коллекциям или отдельным элементам метаданных.
	/// </summary>
	[Serializable()]
	public sealed class MetadataAccessException : RalsavelShellException
	{
		/// <summary>
		/// Key under which the access type is kept in Exception.Data, so the value travels with the
		/// exception's data dictionary, including through serialization.
		/// </summary>
		private const string
		    accessExceptionTypeKey = "AccessExceptionType";
		/// <summary>
		/// Recognised access types. Each has a matching case in GetMessage, and any new constant
		/// needs one there too, or its message comes out empty.
		/// </summary>
		public const string
			MetadataCannotInsertItem = "MetadataCannotInsertItem",
			MetadataCollectionForbiddenReadAccess = "MetadataCollectionForbiddenReadAccess",
			MetadataCollectionForbiddenWriteAccess = "MetadataCollectionForbiddenWriteAccess",
			MetadataItemForbiddenReadAccess = "MetadataItemForbiddenReadAccess",
			MetadataItemForbiddenWriteAccess = "MetadataItemForbiddenWriteAccess";
        /// <summary>
        /// Выполняет инициализацию нового экземпляра класса <see cref="MetadataAccessException"/>.
        /// </summary>
        /// <param name="accessExceptionType">Имя свойства, содержащего сообщение об исключении, связанном с обращением.</param>
        private void construct(string accessExceptionType)
        {
            // Constructors that take an explicit message skip GetMessage, so a null type is caught
            // only here. In the others GetMessage has already thrown before the base constructor
            // ran.
            if (object.ReferenceEquals(accessExceptionType, null))
            {
                throw new ArgumentNullException("accessExceptionType");
            }
            this.AccessExceptionType = accessExceptionType;
        }

		/// <summary>
		/// Получает имя свойства, содержащего сообщение об исключении, связанном с обращением.
		/// </summary>
		/// <value>Типовое имя свойства, которое содержит сообщение об исключении, связанном с обращением.</value>
		public string AccessExceptionType {
			get {
				// Reads back whatever Data holds under the key. This is null if the entry was
				// removed or never set.
				return (string)this.Data[accessExceptionTypeKey];
			}
			private set {
				this.Data[accessExceptionTypeKey] = value;
			}
		}

		/// <summary>
		/// Выполняет инициализацию нового экземпляра класса <see cref="MetadataAccessException"/> с указанным сообщением об ошибке.
		/// </summary>
		/// <param name="accessExceptionType">Имя свойства, содержащего сообщение об исключении, связанном с обращением.</param>
		public MetadataAccessException(string accessExceptionType) : 
			base("MetadataAccessError", GetMessage(accessExceptionType)) {
			this.construct(accessExceptionType);
		}
		/// <summary>
		/// Выполняет инициализацию нового экземпляра класса <see cref="MetadataAccessException"/> с указанным сообщением об ошибке.
		/// </summary>
		/// <param name="accessExceptionType">Имя свойства, содержащего сообщение об исключении, связанном с обращением.</param>
		/// <param name="message">Сообщение, описывающее ошибку.</param>
		public MetadataAccessException(string accessExceptionType, string message) : 
			base("MetadataAccessError", message) {
			this.construct(accessExceptionType);
		}
		/// <summary>
		/// Выполняет инициализацию нового экземпляра класса <see cref="MetadataAccessException"/> с указанным сообщением об ошибке и ссылкой на внутреннее исключение, вызвавшее данное.
		/// </summary>
		/// <param name="accessExceptionType">Имя свойства, содержащего сообщение об исключении, связанном с обращением.</param>
		/// <param name="innerException">Исключение, ставшее причиной текущего.</param>
		public MetadataAccessException(string accessExceptionType, Exception innerException) : 
			base("MetadataAccessError", GetMessage(accessExceptionType), innerException) {
			this.construct(accessExceptionType);
		}
		/// <summary>
		/// Выполняет инициализацию нового экземпляра класса <see cref="MetadataAccessException"/> с указанным сообщением об ошибке и ссылкой на внутреннее исключение, вызвавшее данное.
		/// </summary>
		/// <param name="accessExceptionType">Имя свойства, содержащего сообщение об исключении, связанном с обращением.</param>
		/// <param name="message">Сообщение, описывающее ошибку.</param>
		/// <param name="innerException">Исключение, ставшее причиной текущего.</param>
		public MetadataAccessException(string accessExceptionType, string message, Exception innerException) : 
			base("MetadataAccessError", message, innerException) {
			this.construct(accessExceptionType);
		}
		/// <summary>
		/// Required for a Serializable exception. AccessExceptionType comes back through the base
		/// class restoring Data, not through a field of its own.
		/// </summary>
		private MetadataAccessException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : 
			base(info, context) {
		}

		/// <summary>
		/// Получает сообщение об исключении по типу исключения.
		/// </summary>
		/// <param name="accessExceptionType">Тип исключения, для которого нужно получить сообщение.</param>
		/// <returns>Сообщение, связанное с указанным типом исключения.</returns>
		public static string GetMessage(string accessExceptionType) {
			if (object.ReferenceEquals(accessExceptionType, null)) {
				throw new ArgumentNullException("accessExceptionType");
			}
			// Ordinal, case-sensitive match on the constant values.
			switch (accessExceptionType) {
				case MetadataCannotInsertItem:
					return "Невозможно добавить метаданные, которые не получают права доступа от текущей коллекции метаданных.";
				case MetadataCollectionForbiddenReadAccess:
					return "Невозможно получить метаданные из коллекции, к которой отсутствует доступ.";
				case MetadataCollectionForbiddenWriteAccess:
					return "Невозможно изменить метаданные в коллекции, к которой отсутствует доступ.";
				case MetadataItemForbiddenReadAccess:
					return "Невозможно получить метаданные, к которым отсутствует доступ.";
				case MetadataItemForbiddenWriteAccess:
					return "Невозможно изменить метаданные, к которым отсутствует доступ.";
				// An unknown type is not rejected. The exception is still built, with an empty
				// message.
				default:
					return string.Empty;
			}
		}
	}
}
