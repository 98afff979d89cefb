using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет собой исключение, выбрасываемое при ошибке в идентификаторе.
	/// </summary>
	[Serializable]
	public sealed class IdentifierException : RalsavelException
	{
		#region Static members

		/// <summary>
		/// Id lives in Exception.Data under this key, so base serialization carries it and no
		/// separate field is needed.
		/// </summary>
		private const string idKey = "Id";
		/// <summary>
		/// Key under which ExceptionType is serialized, stored as the enum member name rather than
		/// its number.
		/// </summary>
		private const string exceptionTypeKey = "ExceptionType";

		#endregion

		#region Dynamic members

		/// <summary>
		/// Инициализирует члены экземпляра.
		/// </summary>
		/// <param name="id">Идентификатор.</param>
		/// <param name="exceptionType">Тип исключения.</param>
		private void construct(string id, IdentifierExceptionType exceptionType)
		{
			// The Id setter rejects null, so both public constructors throw ArgumentNullException
			// for a null id after the base constructor has run.
			Id = id;
			this.exceptionType = exceptionType;
		}

		private IdentifierExceptionType exceptionType;
		
		/// <summary>
		/// Получает тип исключения.
		/// </summary>
		public IdentifierExceptionType ExceptionType
		{
			get { return exceptionType; }
		}

		/// <summary>
		/// Получает идентификатор.
		/// </summary>
		public string Id
		{
			get { return (string/*!*/)Data[idKey]; }
			private set
			{
				if(value == null)
					throw new ArgumentNullException(idKey);
				Data[idKey] = value;
			}
		}

		#endregion

		#region Construction and destruction

		/// <summary>
		/// Инициализирует новый экземпляр класса с заданными параметрами.
		/// </summary>
		/// <param name="id">Идентификатор.</param>
		/// <param name="exceptionType">Тип исключения.</param>
		/// <param name="message">Сообщение об ошибке.</param>
		public IdentifierException(string id, IdentifierExceptionType exceptionType, string message)
			: base(message)
		{
			construct(id, exceptionType);
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса с заданными параметрами.
		/// </summary>
		/// <param name="id">Идентификатор.</param>
		/// <param name="exceptionType">Тип исключения.</param>
		/// <param name="message">Сообщение об ошибке.</param>
		/// <param name="innerException">Внутреннее исключение.</param>
		public IdentifierException(string id, IdentifierExceptionType exceptionType, string message, Exception innerException)
			: base(message, innerException)
		{
			construct(id, exceptionType);
		}

		/// <summary>
		/// Корректно инициализирует новый экземпляр класса с сериализованными данными.
		/// Исключение генерируется, когда адрес переданного объекта является null или когда адрес объекта Exception Class равен null.
		/// </summary>
		/// <param name="info">Объект SerializationInfo, содержащий сериализованные данные объекта, который выбрасывает это исключение.</param>
		/// <param name="context">Объект StreamingContext, содержащий контекстную информацию об источнике или назначении.</param>
		private IdentifierException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// Enum.Parse throws for a name it does not know, so renaming an
			// IdentifierExceptionType member breaks reading data serialized with the old name.
			exceptionType = (IdentifierExceptionType)Enum.Parse(typeof(IdentifierExceptionType), info.GetString(exceptionTypeKey));
		}

		#endregion

		#region Methods

		/// <summary>
		/// Устанавливает в объекте SerializationInfo информацию об исключении с сериализованными данными.
		/// Исключение генерируется, когда адрес переданного объекта является null.
		/// </summary>
		/// <param name="info">
		/// Объект SerializationInfo, который содержит сведения о сериализации объекта, генерирующего исключение.
		/// </param>
		/// <param name="context">
		/// Объект StreamingContext, который содержит контекстные сведения о сериализации объекта, генерирующего исключение.
		/// </param>
		[SecurityPermission(SecurityAction.Demand, SerializationFormatter=true)]
		public override void GetObjectData(SerializationInfo/*!*/ info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Base data, including Data with the Id, is written first; the type name is added
			// afterwards under its own key.
			info.AddValue(exceptionTypeKey, exceptionType.ToString());
		}

		#endregion
	}
}
