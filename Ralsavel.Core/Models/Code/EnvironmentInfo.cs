using System;
using System.Collections.Generic;
using System.Linq;

using Ralsavel.ObjectModel;
using Ralsavel.Shared;
using Ralsavel.Shared.Rules;
using Ralsavel.Core.Models.Registry;
using Ralsavel.Core.Models.Verification;
using Ralsavel.Core.SourceCode;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Содержит статические методы для работы с триггерными объектами согласно вложенности триггерных объектов.
	/// </summary>
	/// <remarks>
	/// Реализация <see cref="ITrigger"/> является одной из основных структур данных, которая используется интерпретатором языка C# для манипулирования элементами.
	/// Так как в основном трггер представляет в качестве своего значения <see cref="TriggerObject">открываемый ресурс</see> для выполнения, напрямую с классами, реализующими данный интерфейс, можно производить различные манипуляции, которые зависимо от производного класса, верифицируют присоединяемый <see cref="ITrigger"/> и после добавления в коллекцию определённого производного интерфейс <see cref="IList"/> класса увеличивают его подсчёт ссылок.
	/// Нахождение в определённой категории «триггерного» объекта в основном принимается во внимания напрямую при связи определяющих объектов между средой выполнения и соответствующими триггерами среды.
	/// </remarks>
	/// <seealso cref="TriggerReferenceCollection"/>
	/// <seealso cref="Trigger"/>
	public static class TriggerExtensions
	{
		/// <summary>
		/// Рекурсивно выполняет поиск в указанной <paramref name="trigger">«триггерной» ссылке</paramref> (при каждой итерации, если текущий экземпляр объекта не реализует указанный интерфейс, напрямую проверяет значение этого экземпляра), проходя дерево триггеров, на наличие секций триггерных объектов указанного интерфейса. Если таковых обнаружено не будет, метод вернёт значение пустой совокупности.
		/// </summary>
		/// <param name="trigger">Срабатывающий триггер среды выполнения.</param>
		/// <returns>Если интерфейс найден в указанной структуре данных, метод вернёт полученную совокупность объектов, иначе — метод вернёт рекурсивно созданную пустую последовательность объектов данного интерфейса.</returns>
		public static IEnumerable<T> GetNestedTriggers<T>(this ITrigger trigger) where T: ITrigger
		{
			// A trigger that is itself a T is returned as-is and is not searched further, even if
			// it is also a collection.
			if (trigger is T)
				return Enumerable.Repeat((T)trigger, 1);
			else if (trigger is IEnumerable<ITrigger>)
				return ((IEnumerable<ITrigger>)trigger).GetNestedTriggers<T>();
			// A trigger that is neither a T nor a collection contributes nothing.
			return Enumerable.Empty<T>();
		}

		/// <summary>
		/// This flattens a trigger collection by recursing into every element. Nesting depth is
		/// limited only by the call stack.
		/// </summary>
		public static IEnumerable<T> GetNestedTriggers<T>(this IEnumerable<ITrigger> triggerCollection) where T : ITrigger
		{
			// A null collection yields an empty sequence instead of throwing.
			if (triggerCollection == null)
				return Enumerable.Empty<T>();

			// The query is deferred, so the tree is walked when the result is enumerated, and
			// changes made before that are seen.
			return from triggerItem in triggerCollection
				   from triggerObject in triggerItem.GetNestedTriggers<T>()
				   select triggerObject;
		}
	}

	/// <summary>
	/// Класс, представляющий входные или выходные данные с помощью объекта <see cref="EnvironmentInfo"/>.
	/// </summary>
	[Serializable, ModelClass("Code", "Environment", NameProperty = NameProperty)]
	public class EnvironmentInfo : CodeObject, IModelContainerExtension, IVerifiableRoot
	{
		///<summary>
		///Представляет имя свойства <see cref="Name"/>.
		///</summary>
		public const string NameProperty = "Name";

		/// <summary>
		/// Стандартная имя объекта.
		/// </summary>
		public const string DefaultName = "Default";

		///<summary>
		///Свойство, значение которого определено как имя контента.
		///</summary>
		private string name = "";
		///<summary>
		///Свойство, значение консоли которого определяется в реестре.
		///</summary>
		private RegistryKey console = ModelRegistry.DefaultConsole;
		///<summary>
		///Свойство, значение устройства хранения правил которого определяется в реестре как ссылка на другой объект знания.
		///</summary>
		private RegistryKey inferenceUnit = ModelRegistry.DefaultInferenceUnit;

		/// <summary>
		/// Значения максимального числа служебных перезагрузок оболочки управления.
		/// </summary>
		private int maxRestartCount = 3;

		/// <summary>
		/// Значение, показывающее, что выполнение среды выполнения <see cref="EnvironmentInfo"/> должно осуществляться в однопоточном режиме.
		/// </summary>
		private bool useSingleThreading;

		/// <summary>
		/// Значение, определяющее режим ведения истории.
		/// </summary>
		private HistoryMode historyMode;

		#region Свойства

		/// <summary>
		/// Определяет значение, показывающее, что <see cref="EnvironmentInfo"/> должна быть запущена в однопоточном режиме.
		/// </summary>
		/// <value>По умолчанию имеет значение <see langword="false"/>.</value>
		[ModelProperty(Name = "UseSingleThreading")]
		public bool UseSingleThreading
		{
			get
			{
				return useSingleThreading;
			}
			set
			{
				useSingleThreading = value;
			}
		}

		/// <summary>
		/// Имя среды выполнения.
		/// </summary>
		/// <value>Пустая строка <c>""</c> <c>(<see cref="String.Empty"/>)</c>.</value>
		[ModelProperty(Name = "Name")]
		public string Name
		{
			get
			{
				return name;
			}
			set
			{
				// Invalid names are refused through AssertProperty, so name only ever holds a
				// value accepted by NameIsValid. The initial "" is reachable only through the
				// parameterless constructor.
				AssertProperty(NameIsValid(value), NameProperty);
				name = value;
			}
		}

		/// <summary>
		/// Получает и задаёт ключ реестра консоли, используемой для считывания и записи данных.
		/// </summary>
		[ModelProperty(Name = "Console")]
		public RegistryKey Console
		{
			get
			{
				return console;
			}
			set
			{
				// value.IsValid() is called before anything is stored, so a rejected key leaves
				// the previous console in place.
				AssertProperty(value.IsValid(), "Console");
				console = value;
			}
		}

		/// <summary>
		/// Получает и задаёт ключ реестра модуля логического вывода.
		/// </summary>
		[ModelProperty(Name = "InferenceUnit")]
		public RegistryKey InferenceUnit
		{
			get
			{
				return inferenceUnit;
			}
			set
			{
				AssertProperty(value.IsValid(), "InferenceUnit");
				inferenceUnit = value;
			}
		}

		/// <summary>
		/// The limit is validated by the shared restart rules both here and in verify, so a value
		/// that is valid here also passes verification.
		/// </summary>
		[ModelProperty(Name = "MaxRestartCount")]
		public int MaxRestartCount
		{
			get
			{
				return maxRestartCount;
			}
			set
			{
				// The check runs before assignment, and the field starts at 3.
				AssertProperty(ShellRestartParametersRules.MaxCountIsValid(value), "MaxRestartCount");
				maxRestartCount = value;
			}
		}

		/// <summary>
		/// Определяет наличие и текущий уровень истории.
		/// </summary>
		[ModelProperty(Name = "HistoryMode")]
		public HistoryMode HistoryMode
		{
			get
			{
				return historyMode;
			}
			set
			{
				historyMode = value;
			}
		}
		#endregion

		/// <summary>
		/// Инициализирует экземпляр объекта <see cref="EnvironmentInfo"/>.
		/// </summary>
		public EnvironmentInfo()
		{
		}

		/// <summary>
		/// Инициализирует экземпляр объекта <see cref="EnvironmentInfo"/>, используя идентификатор среды.
		/// </summary>
		/// <param name="name">Имя среды выполнения, которая определяется базой знаний.</param>
		/// <exception cref="RalsavelModelException"><paramref name="name">Имя</paramref> не является корректной непустой строкой.</exception>
		public EnvironmentInfo(string name)
			: this()
		{
			// This goes through the Name setter, so an empty or invalid name throws.
			Name = name;
		}

		/// <summary>
		/// Переименовывает текущий экземпляр <see cref="EnvironmentInfo">среды выполнения</see> в указанную строку. 
		/// </summary>
		/// <param name="newName">Имя <see cref="EnvironmentInfo"/>, которое следует присвоить данному экземпляру.</param>
		/// <param name="knowledgeBase">Объект <see cref="KnowledgeBase"/>, являющийся родительским для текущего экземпляра <see cref="EnvironmentInfo">среды выполнения</see>.</param>
		/// <exception cref="ArgumentNullException"><paramref name="knowledgeBase"/> имеет значение <see langword="null"/>.</exception>
		/// <exception cref="RalsavelModelException"><paramref name="knowledgeBase">База знаний</paramref> не содержит текущий объект <see cref="EnvironmentInfo"/>.
		/// <br/>-или-<br/><paramref name="newName">Имя</paramref> не является корректным.
		/// <br/>-или-<br/><paramref name="newName">Имя</paramref> уже имеется в коллекции <see cref="KnowledgeBase.Environments"/> переданной базы знаний <paramref name="knowledgeBase"/>.</exception>
		public void Rename(string newName, KnowledgeBase knowledgeBase)
		{
			if (knowledgeBase == null)
				throw new ArgumentNullException("knowledgeBase");

			// Membership is checked first, so renaming against a knowledge base that does not
			// contain this environment fails even if the name would be fine.
			ICollection<EnvironmentInfo> environments = getParentCollectionAndCheckKnowledgeBase(knowledgeBase);
			// The new name is validated before the equality shortcut, so an invalid name throws
			// even when it equals the current one.
			AssertProperty(NameIsValid(newName), NameProperty);

			// Renaming to the same name returns early. Without this, the uniqueness check below
			// would find this environment itself and report a duplicate.
			if (Name == newName)
				return;

			// The uniqueness comparison is ordinal and case-sensitive, so "Main" and "main" can
			// coexist.
			bool result = environments.Where(environment => environment.Name == newName).Any();
			AssertProperty(!result, NameProperty, string.Format("База знаний уже содержит среду выполнения, имеющую устанавливаемое имя \"{0}\".", newName));

			Name = newName;
		}

		/// <summary>
		/// Удаляет текущий объект <see cref="EnvironmentInfo"/> из коллекции <see cref="KnowledgeBase.Environments">сред выполнения</see> родительского объекта <see cref="KnowledgeBase"/>.
		/// </summary>
		/// <param name="knowledgeBase">Объект <see cref="KnowledgeBase"/>, являющийся родительским для текущего экземпляра <see cref="EnvironmentInfo">среды выполнения</see>.</param>
		/// <exception cref="RalsavelModelException"><paramref name="knowledgeBase">База знаний</paramref> не содержит текущий объект <see cref="EnvironmentInfo"/>.</exception>
		/// <exception cref="ArgumentNullException"><paramref name="knowledgeBase"/> имеет значение <see langword="null"/>.</exception>
		public void Remove(KnowledgeBase knowledgeBase)
		{
			if (knowledgeBase == null)
				throw new ArgumentNullException("knowledgeBase");

			ICollection<EnvironmentInfo> environments = getParentCollectionAndCheckKnowledgeBase(knowledgeBase);
			// Membership has already been confirmed, so this removes this particular instance from
			// the parent's collection.
			environments.Remove(this);
		}

		private ICollection<EnvironmentInfo> getParentCollectionAndCheckKnowledgeBase(KnowledgeBase knowledgeBase)
		{
			ICollection<EnvironmentInfo> Environments = knowledgeBase.Environments;
			// Contains uses the collection's own equality rule. The null-coalescing in the message
			// keeps formatting from printing a missing name as nothing.
			if (!Environments.Contains(this))
				throw new RalsavelModelException("InvalidEnvironmentKnowledgeBase", string.Format("База знаний \"{0}\" не является родительской для среды выполнения \"{1}\".", knowledgeBase.Name ?? string.Empty, Name ?? string.Empty));

			return Environments;
		}

		/// <summary>
		/// Verification repeats the setter rules so that an object built through the parameterless
		/// constructor, whose name is still "", is reported as an error.
		/// </summary>
		protected override void verify(VerificationArguments arguments)
		{
			VerifyProperty(NameIsValid(Name), NameProperty, VerificationItemType.Error, arguments);
			// Registry keys must also resolve to a registered type, which the setters do not
			// check. Only the verification step does.
			VerifyRegistryKey<ConsoleRegistryItem>(Console, "Console", ModelRegistry.ConsoleRegistry, "Тип консоли \"{0}\" не найден в реестре объектов.", arguments);
			VerifyRegistryKey<InferenceUnitRegistryItem>(InferenceUnit, "InferenceUnit", ModelRegistry.InferenceUnitRegistry, "Тип модуля логического вывода \"{0}\" не найден в реестре объектов.", arguments);
			VerifyProperty(ShellRestartParametersRules.MaxCountIsValid(MaxRestartCount), "MaxRestartCount", VerificationItemType.Error, arguments);
		}

		public VerificationResults Verify()
		{
			// The environment acts as its own root, so results are collected without a parent
			// knowledge base.
			return VerifyAsRoot();
		}

		/// <summary>
		/// <summary>Инициализирует экземпляр объекта <see cref="EnvironmentInfo"/>.</summary>
		/// </summary>
		/// <returns>Инициализированный объект средв выполнения <see cref="EnvironmentInfo"/> со значением <see cref="Name">Name</see>, присваиваемым в <see cref="DefaultName"/>.</returns>
		public static EnvironmentInfo CreateDefault()
		{
			// This uses the Name setter, so DefaultName passes the same validity rule as any other
			// name.
			return new EnvironmentInfo { Name = DefaultName };
		}

		/// <SummaryDef id="Ralsavel.Core.Runtime_NameIsValid">
		/// <AdditionalSummary>
		/// <para>Представляет данный метод, как определяющий корректность <paramref name="name">имени контента</paramref>, устанавливаемого свойству <see cref="EnvironmentInfo.Name">Name</see>, значение которого рассматривается, как реализованное для наследуемого из базового класса <see cref="Reference"/> свойства Name.</para>
		/// </AdditionalSummary>
		/// </SummaryDef>
		public static bool NameIsValid(string name)
		{
			// A valid name must be a non-empty string according to the shared model rules.
			return ModelRules.PropertyIsValidNotEmptyString(name);
		}
	}
}
