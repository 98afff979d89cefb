using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace Ralsavel.Core.Models
{
	/// <summary>
	/// Представляет ошибки, возникающие во время выполнения, при которых свойство объекта было определено неверно.
	/// </summary>
	[Serializable]
	public class RalsavelPropertyException : RalsavelModelException
	{
		/// <summary>
		/// Keys for the serialized fields; the serialization constructor and GetObjectData must use
		/// the same keys.
		/// </summary>
		private const string classNameKey = "PropertyClassName";
		private const string propertyNameKey = "PropertyName";

		private string className;
		private string propertyName;

		private void construct(string className, string propertyName)
		{
			this.className = className;
			this.propertyName = propertyName;
		}

		/// <summary>
		/// Null gives ArgumentNullException and blank or whitespace gives
		/// ArgumentOutOfRangeException, so callers can tell the two apart.
		/// </summary>
		private static void checkStringArgument(string argumentValue, string argumentName)
		{
			if (argumentValue == null)
			{
				throw new ArgumentNullException(argumentName);
			}

			if (String.IsNullOrWhiteSpace(argumentValue))
			{
				throw new ArgumentOutOfRangeException(argumentName);
			}
		}

		private static void checkArguments(string className, string propertyName)
		{
			checkStringArgument(className, "className");
			checkStringArgument(propertyName, "propertyName");
		}

		/// <summary>
		/// Получает имя класса, вызвавшего исключение.
		/// </summary>
		public string ClassName
		{
			get { return this.className; }
		}

		/// <summary>
		/// Получает имя неверно определённого свойства объекта.
		/// </summary>
		public string PropertyName
		{
			get { return this.propertyName; }
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса.
		/// </summary>
		/// <param name="className">Имя класса, вызвавшего исключение.</param>
		/// <param name="propertyName">Имя неверно определённого свойства объекта.</param>
		/// <exception cref="ArgumentNullException"><paramref name="className"/> или <paramref name="propertyName"/> является пустой ссылкой.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="className"/> или <paramref name="propertyName"/> состоит только из пробелов.</exception>
		public RalsavelPropertyException(string className, string propertyName)
			: base("InvalidPropertyValue", GetMessage(className, propertyName))
		{
			// The arguments are checked here through GetMessage in the base call, before this body
			// runs.
			this.construct(className, propertyName);
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса с указанным сообщением об ошибке.
		/// </summary>
		/// <param name="className">Имя класса, вызвавшего исключение.</param>
		/// <param name="propertyName">Имя неверно определённого свойства объекта.</param>
		/// <param name="message">Сообщение об ошибке, поясняющее причину исключения.</param>
		/// <exception cref="ArgumentNullException"><paramref name="className"/> или <paramref name="propertyName"/> является пустой ссылкой.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="className"/> или <paramref name="propertyName"/> состоит только из пробелов.</exception>
		public RalsavelPropertyException(string className, string propertyName, string message)
			: base("InvalidPropertyValue", message)
		{
			// With a custom message GetMessage is not called, so the arguments are checked
			// explicitly.
			checkArguments(className, propertyName);
			this.construct(className, propertyName);
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса с указанным сообщением об ошибке и ссылкой на внутреннее исключение,
		/// вызвавшее данное исключение.
		/// </summary>
		/// <param name="className">Имя класса, вызвавшего исключение.</param>
		/// <param name="propertyName">Имя неверно определённого свойства объекта.</param>
		/// <param name="innerException">Исключение, вызвавшее текущее исключение. Если значение параметра <paramref name="innerException"/> не является пустой ссылкой,
		/// то текущее исключение создаётся в блоке catch, осуществляющем обработку внутреннего исключения.</param>
		/// <exception cref="ArgumentNullException"><paramref name="className"/> или <paramref name="propertyName"/> является пустой ссылкой.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="className"/> или <paramref name="propertyName"/> состоит только из пробелов.</exception>
		public RalsavelPropertyException(string className, string propertyName, Exception innerException)
			: base("InvalidPropertyValue", GetMessage(className, propertyName), innerException)
		{
			// Like the first constructor, the check happens in GetMessage during the base call.
			this.construct(className, propertyName);
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса с указанным сообщением об ошибке и ссылкой на внутреннее исключение,
		/// вызвавшее данное исключение.
		/// </summary>
		/// <param name="className">Имя класса, вызвавшего исключение.</param>
		/// <param name="propertyName">Имя неверно определённого свойства объекта.</param>
		/// <param name="message">Сообщение об ошибке, поясняющее причину исключения.</param>
		/// <param name="innerException">Исключение, вызвавшее текущее исключение. Если значение параметра <paramref name="innerException"/> не является пустой ссылкой,
		/// то текущее исключение создаётся в блоке catch, осуществляющем обработку внутреннего исключения.</param>
		/// <exception cref="ArgumentNullException"><paramref name="className"/> или <paramref name="propertyName"/> является пустой ссылкой.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="className"/> или <paramref name="propertyName"/> состоит только из пробелов.</exception>
		public RalsavelPropertyException(string className, string propertyName, string message, Exception innerException)
			: base("InvalidPropertyValue", message, innerException)
		{
			// The explicit check is needed here too, since the message comes from the caller.
			checkArguments(className, propertyName);
			this.construct(className, propertyName);
		}

		/// <summary>
		/// Представляет новый экземпляр класса для сериализации данных.
		/// </summary>
		/// <param name="info">Объект, содержащий сериализованные данные объекта для создаваемого объекта исключения.</param>
		/// <param name="context">Объект, хранящий контекст сериализации, включающий источник и цель сериализационного потока.</param>
		protected RalsavelPropertyException(
		  SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The base constructor has already restored the common data; only the two names are
			// read here.
			this.className = info.GetString(classNameKey);
			this.propertyName = info.GetString(propertyNameKey);
		}

		/// <summary>
		/// Заполняет объект <see cref="SerializationInfo"/> данными для сериализации исключения <see cref="RalsavelPropertyException"/>,
		/// а также адресатом и контекстом потока.
		/// </summary>
		/// <param name="info">Информация об объекте сериализации.</param>
		/// <param name="context">Контекст сериализации.</param>
		[SecurityPermissionAttribute(SecurityAction.Demand, SerializationFormatter = true)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base data goes first, then the names under the same keys read by the
			// serialization constructor.
			base.GetObjectData(info, context);
			info.AddValue(classNameKey, ClassName);
			info.AddValue(propertyNameKey, PropertyName);
		}

		/// <summary>
		/// Возвращает сообщение, свойственное типу <see cref="RalsavelPropertyException"/> для указанных параметров.
		/// </summary>
		/// <param name="className">Имя класса, вызвавшего исключение.</param>
		/// <param name="propertyName">Имя неверно определённого свойства объекта.</param>
		/// <returns></returns>
		/// <exception cref="ArgumentNullException"><paramref name="className"/> или <paramref name="propertyName"/> является пустой ссылкой.</exception>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="className"/> или <paramref name="propertyName"/> состоит только из пробелов.</exception>
		public static string GetMessage(string className, string propertyName)
		{
			checkArguments(className, propertyName);
			// The property name is placed first and the class name second in the message.
			return String.Format("Значение свойства объекта \"{0}\" для класса \"{1}\" было задано неверно.", propertyName, className);
		}
	}
}
