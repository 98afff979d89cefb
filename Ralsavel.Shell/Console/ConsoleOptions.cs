using System;
using System.Collections;
using System.Collections.Generic;
using Ralsavel.ObjectModel;

namespace Ralsavel.Shell.Console
{
	/// <summary>
	/// Хранит опции, влияющие на особенности и формат диалога в консоли.
	/// </summary>
	public class ConsoleOptions: IEnumerable<KeyValuePair<String, Object>>, IEnumerable, IResettable, ICloneable
	{
		/// <summary>
		/// Включение / выключение уточнения коэффициентов уверенности при вводе новых версий переменных.
		/// </summary>
		public const String InputConfidenceFactor = "InputConfidenceFactor";
		/// <summary>
		/// Количество возможных версий переменных при вводе на консоль.
		/// </summary>
		public const String InputVersionsCount = "InputVersionsCount";
		/// <summary>
		/// Диалоговые сообщения в случае включённого уточнения коэффициентов уверенности при вводе новых версий переменных.
		/// </summary>
		public const String InputConfidenceMessage = "InputConfidenceMessage";
		/// <summary>
		/// Строка интервала, стоящая между диалоговым сообщением и вводом значения на консоли.
		/// </summary>
		public const String InputInterval = "InputInterval";
		/// <summary>
		/// Включение / выключение представления коэффициентов уверенности при выводе на консоль.
		/// </summary>
		public const String OutputConfidenceFactor = "OutputConfidenceFactor";
		/// <summary>
		/// Диалоговое сообщение, выводимое на консоль в случае некорректного значения.
		/// </summary>
		public const String InvalidValueMessage = "InvalidValueMessage";
		/// <summary>
		/// Диалоговое сообщение, выводимое на консоль в случае некорректного коэффициента уверенности.
		/// </summary>
		public const String InvalidConfidenceMessage = "InvalidConfidenceMessage";
		/// <summary>
		/// Шаблон для преобразования коэффициента уверенности в строку при выводе на консоль.
		/// </summary>
		public const String OutputConfidenceTemplate = "OutputConfidenceTemplate";
		/// <summary>
		/// Шаблон для преобразования значения переменной в строку при выводе на консоль.
		/// </summary>
		public const String OutputValueTemplate = "OutputValueTemplate";
		/// <summary>
		/// Максимальноее количество отображаемых версий переменных при выводе на консоль.
		/// </summary>
		public const String OutputVersionsCount = "OutputVersionsCount";
		
		/// <summary>
		/// Получает объект проверки значений опций.
		/// </summary>
		protected IConsoleOptionsValueChecker ValueChecker { get; private set; }
		
		/// <summary>
		/// A checker is required, because every AddOption and SetOption call passes through it.
		/// </summary>
		void setValueChecker(IConsoleOptionsValueChecker valueChecker)
		{
			if (Object.ReferenceEquals(valueChecker, null)) throw new ArgumentNullException("valueChecker");
			ValueChecker = valueChecker;
		}
		
		/// <summary>
		/// Keys are the option names declared as constants above; Reset fills in all of them.
		/// </summary>
		Dictionary<String, Object> options = new Dictionary<String, Object>();
		
		/// <summary>
		/// Возвращает корректное значение опции на основе заданного имени и значения.
		/// </summary>
		protected Object GetCheckedValue(String name, Object value)
		{
			return ValueChecker.GetCheckedValue(name, value);
		}
		
		/// <summary>
		/// Добавляет опцию с указанными именем и значением.
		/// </summary>
		protected void AddOption(String name, Object value)
		{
			// Dictionary.Add throws on a duplicate name, so AddOption is meant only for filling an
			// empty set, as Reset and Setup do.
			Object option = GetCheckedValue(name, value);
			
			options.Add(name, option);
		}
		
		/// <summary>
		/// Очищает все добавленные опции.
		/// </summary>
		protected void ClearOptions()
		{
			options.Clear();
		}
		
		/// <summary>
		/// Удаляет добавленную опцию с указанным именем.
		/// </summary>
		protected bool RemoveOption(String name)
		{
			if (Object.ReferenceEquals(name, null)) throw new ArgumentNullException("name");
			
			return options.Remove(name);
		}
		
		/// <summary>
		/// Возвращает логическое значение, определяющее наличие добавленной опции с указанным именем.
		/// </summary>
		protected bool ContainsOption(String name)
		{
			if (Object.ReferenceEquals(name, null)) throw new ArgumentNullException("name");
			
			return options.ContainsKey(name);
		}
		
		/// <summary>
		/// Возвращает значение добавленной опции c указанным именем.
		/// </summary>
		protected Object GetOption(String name)
		{
			if (Object.ReferenceEquals(name, null)) throw new ArgumentNullException("name");
			
			// Throws KeyNotFoundException for an unknown name.
			return options[name];
		}
		
		/// <summary>
		/// Пытается получить значение добавленной опции с указанным именем.
		/// </summary>
		protected bool TryGetOption(String name, out Object value)
		{
			if (Object.ReferenceEquals(name, null)) throw new ArgumentNullException("name");
			
			return options.TryGetValue(name, out value);
		}
		
		/// <summary>
		/// Задает значение добавленной опции c указанным именем.
		/// </summary>
		protected void SetOption(String name, Object value)
		{
			Object option = GetCheckedValue(name, value);
			options[name] = option;
		}
		
		/// <summary>
		/// Возвращает значение добавленной опции c указанным именем, либо задает.
		/// </summary>
		public object this[string name]
		{
			get
			{
				if (Object.ReferenceEquals(name, null)) throw new ArgumentNullException("name");
				
				return GetOption(name);
			}
			set
			{
				if (Object.ReferenceEquals(name, null)) throw new ArgumentNullException("name");

				// Assigning null removes the option, after which reads through the indexer or Get
				// throw until Reset or Setup restores it.
				if (Object.ReferenceEquals(value, null))
				{
					RemoveOption(name);
					return;
				}

				Object currentOption;

				// Only existing names can be set; the indexer never adds new options.
				if (TryGetOption(name, out currentOption))
				{
					// A value equal to the current one is not rechecked or stored again.
					if (!Object.ReferenceEquals(currentOption, value) && !currentOption.Equals(value))
						SetOption(name, value);
				}
				else throw new ArgumentException(String.Format("Невозможно задать опцию с именем \"{0}\".", name), "name");
			}
		}
		
		/// <summary>
		/// Возвращает строковое представление объекта по указанному шаблону.
		/// </summary>
		protected static String GetObjectString(String template, Object obj)
		{
			// An empty template falls back to ToString; otherwise the template needs a {0}
			// placeholder, for example "{0:F2}" turns 0.5 into "0.50" under the current culture.
			return template.Length > 0 ? String.Format(template, obj) : obj.ToString();
		}
		
		/// <summary>
		/// Инициализирует новый экземпляр класса ConsoleOptions с указанным объектом IConsoleOptionsValueChecker.
		/// </summary>
		public ConsoleOptions(IConsoleOptionsValueChecker valueChecker)
		{
			setValueChecker(valueChecker);
			// Reset fills in the defaults, so options built with a checker start with every known
			// name present.
			Reset();
		}
		
		/// <summary>
		/// Инициализирует новый экземпляр класса ConsoleOptions.
		/// </summary>
		public ConsoleOptions() : this(Singleton<ConsoleOptionsValueChecker>.Instance) {}
		
		/// <summary>
		/// Инициализирует новый экземпляр класса ConsoleOptions на основе другого объекта с указанным объектом IConsoleOptionsValueChecker.
		/// </summary>
		public ConsoleOptions(ConsoleOptions options, IConsoleOptionsValueChecker valueChecker)
		{
			setValueChecker(valueChecker);
			// Takes the source's options one by one, each checked by the new instance's checker,
			// rather than running Reset.
			Setup(options);
		}
		
		/// <summary>
		/// Инициализирует новый экземпляр класса ConsoleOptions на основе другого объекта.
		/// </summary>
		public ConsoleOptions(ConsoleOptions options) : this(options, Singleton<ConsoleOptionsValueChecker>.Instance) {}
		
		/// <summary>
		/// Определяет, содержится ли опция в ConsoleOptions.
		/// </summary>
		public bool Contains(String name)
		{
			return ContainsOption(name);
		}
		
		/// <summary>
		/// Получает значение указанной опции.
		/// </summary>
		public T Get<T>(String name)
		{
			Object option = GetOption(name);
			// The cast throws InvalidCastException if the stored type differs, so Get<bool> and
			// Get<String> depend on what the checker stores.
			return (T)option;
		}
		
		/// <summary>
		/// Возвращает строку коэффициента уверенности для вывода обособленно.
		/// </summary>
		public String GetOutputConfidenceFactor(ConfidenceFactor confidenceFactor)
		{
			return GetObjectString(Get<String>(OutputConfidenceTemplate), confidenceFactor);
		}
		
		/// <summary>
		/// Возвращает строку значения для вывода обособленно.
		/// </summary>
		public String GetOutputValue(Object value)
		{
			return GetObjectString(Get<String>(OutputValueTemplate), value);
		}
		
		/// <summary>
		/// Возвращает копию текущих ConsoleOptions.
		/// </summary>
		public ConsoleOptions Clone()
		{
			return (ConsoleOptions)((ICloneable)this).Clone();
		}
		
		/// <summary>
		/// Осуществляет инициализацию ConsoleOptions по другому объекту.
		/// </summary>
		public void Setup(ConsoleOptions options)
		{
			if (Object.ReferenceEquals(options, null)) throw new ArgumentNullException("options");
			
			// Clears first, so options missing from the source are missing here too.
			ClearOptions();
			foreach(KeyValuePair<String, Object> item in options) AddOption(item.Key, item.Value);
		}
		
		/// <summary>
		/// Возвращает строковое представление версии переменной с учетом настроек вывода на консоль.
		/// </summary>
		public String GetVersionString(VariableVersion version)
		{
			if (Object.ReferenceEquals(version, null)) throw new ArgumentNullException("version");
			
			// Goes through the shared getString so that version and custom values use the same
			// templates.
			return getString(version, (versionItem => versionItem.Value), (versionItem => versionItem.ConfidenceFactor));
		}
		
		/// <summary>
		/// Возвращает строковое представление переменной с учетом настроек вывода на консоль.
		/// </summary>
		public String GetValueString(VariableValue value)
		{
			// A value with no best version is shown as an empty string.
			if (!Object.ReferenceEquals(value.BestVersion, null)) return GetVersionString(value.BestVersion);
			return String.Empty;
		}
		
		/// <summary>
		/// Возвращает строковое представление пользовательского значения с учетом настроек вывода на консоль.
		/// </summary>
		public String GetCustomValueString(VariableCustomValue value)
		{
			if (Object.ReferenceEquals(value, null)) throw new ArgumentNullException("value");
			
			return getString<VariableCustomValue>(value, (customValue => customValue.GetValue()), (customValue => customValue.GetConfidenceFactor()));
		}
		
		String getString<T>(T obj, Func<T, object> getValue, Func<T, ConfidenceFactor> getConfidenceFactor)
		{
			String valueString = GetOutputValue(getValue(obj));
			
			// When confidence output is on, for example value "5" and factor "0.8" give "5 0.8",
			// separated by a single space.
			if (Get<bool>(OutputConfidenceFactor))
			{
				return String.Format("{0} {1}", valueString, GetOutputConfidenceFactor(getConfidenceFactor(obj)));
			}
			else return valueString;
		}
		
		/// <summary>
		/// Возвращает диалоговое сообщение с добавленным интервалом.
		/// </summary>
		public String GetInputMessage(String message)
		{
			// A null message stays null and gets no interval appended.
			if (Object.ReferenceEquals(message, null)) return message;
			else return message + Get<String>(ConsoleOptions.InputInterval);
		}
		
		/// <summary>
		/// Возвращает перечислитель опций.
		/// </summary>
		public IEnumerator<KeyValuePair<String, Object>> GetEnumerator()
		{
			return options.GetEnumerator();
		}
		
		IEnumerator IEnumerable.GetEnumerator()
		{
			return options.GetEnumerator();
		}
		
		/// <summary>
		/// Переводит объект в состояние сразу же после конструирования, но до вызова Setup.
		/// </summary>
		public void Reset()
		{
			// The default value types set here (bool, int, String) are the ones Get<T> callers
			// cast to.
			ClearOptions();
			
			AddOption(ConsoleOptions.InputConfidenceFactor, false);
			AddOption(ConsoleOptions.InputVersionsCount, 1);
			AddOption(ConsoleOptions.InputConfidenceMessage, String.Empty);
			// The default interval is one space, so "Age?" is shown as "Age? ".
			AddOption(ConsoleOptions.InputInterval, " ");
			
			AddOption(ConsoleOptions.OutputConfidenceFactor, false);
			AddOption(ConsoleOptions.OutputConfidenceTemplate, "{0}");
			AddOption(ConsoleOptions.OutputValueTemplate, "{0}");
			// Zero is the default maximum number of output versions.
			AddOption(ConsoleOptions.OutputVersionsCount, 0);
			
			AddOption(ConsoleOptions.InvalidValueMessage, String.Empty);
			AddOption(ConsoleOptions.InvalidConfidenceMessage, String.Empty);
		}
		
		Object ICloneable.Clone()
		{
			// Copies through the same-checker-type constructor, using the default checker rather
			// than this instance's.
			return new ConsoleOptions(this);
		}
	}
}
