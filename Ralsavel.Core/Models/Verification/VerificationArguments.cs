using System;
using System.Collections.Generic;
using System.Linq;

namespace Ralsavel.Core.Models.Verification
{
	/// <summary>
	/// Аргументы верификации, накапливающие ошибки и предупреждения.
	/// </summary>
	public sealed class VerificationArguments
	{
		private readonly IVerifiableRoot verifiableRoot;
		private readonly IVerifiable verifiableParent;
		private readonly List<VerificationArgumentItem> errors = new List<VerificationArgumentItem>();
		private readonly List<VerificationArgumentItem> warnings = new List<VerificationArgumentItem>();

		/// <summary>
		/// Only Error and Warning have a list. Any other type returns null, and GetItemCount or
		/// AddItem would then throw NullReferenceException.
		/// </summary>
		private List<VerificationArgumentItem> getItems(VerificationItemType itemType)
		{
			switch (itemType)
			{
				case VerificationItemType.Error:
					return errors;
				case VerificationItemType.Warning:
					return warnings;
			}

			return null;
		}

		private static IEnumerable<VerificationResultItem> getResultItems(IEnumerable<VerificationArgumentItem> items)
		{
			// This Select is deferred. Inner arguments are turned into results when the sequence
			// is enumerated, not when GetResults is called.
			return items.Select(argumentItem => new VerificationResultItem(argumentItem.Info, argumentItem.HasInnerArguments ? argumentItem.InnerArguments.GetResults() : null));
		}

		/// <summary>
		/// Значение, показывающее, что добавлена хотя бы одна ошибка или предупреждение.
		/// </summary>
		public bool HasItems
		{
			get
			{
				// This is true if at least one error or one warning exists.
				return errors.Count > 0 || warnings.Count > 0;
			}
		}

		/// <summary>
		/// Корневой верифицируемый объект.
		/// </summary>
		public IVerifiableRoot VerifiableRoot
		{
			get
			{
				return verifiableRoot;
			}
		}

		/// <summary>
		/// Родительский верифицируемый объект.
		/// </summary>
		public IVerifiable VerifiableParent
		{
			get
			{
				return verifiableParent;
			}
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="VerificationArguments"/>.
		/// </summary>
		/// <param name="verifiableRoot">Корневой верифицируемый объект.</param>
		/// <param name="verifiableParent">Родительский верифицируемый объект.</param>
		/// <exception cref="ArgumentNullException"><paramref name="verifiableRoot"/> или <paramref name="verifiableParent"/> имеет значение <see langword="null"/>.</exception>
		public VerificationArguments(IVerifiableRoot verifiableRoot, IVerifiable verifiableParent)
		{
			if (verifiableRoot == null)
				throw new ArgumentNullException("verifiableRoot");

			if (verifiableParent == null)
				throw new ArgumentNullException("verifiableParent");

			// Both references are fixed at construction, so a VerificationArguments instance
			// always belongs to one root and one parent.
			this.verifiableRoot = verifiableRoot;
			this.verifiableParent = verifiableParent;
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="VerificationArguments"/>, в котором корневой объект является и родительским.
		/// </summary>
		/// <param name="verifiableRoot">Корневой верифицируемый объект.</param>
		public VerificationArguments(IVerifiableRoot verifiableRoot)
			: this(verifiableRoot, verifiableRoot)
		{
		}

		/// <summary>
		/// Возвращает количество элементов указанного типа.
		/// </summary>
		/// <param name="itemType">Тип элементов.</param>
		public int GetItemCount(VerificationItemType itemType)
		{
			return getItems(itemType).Count;
		}

		/// <summary>
		/// Добавляет элемент верификации.
		/// </summary>
		/// <param name="itemType">Тип элемента.</param>
		/// <param name="itemInfo">Сведения об элементе.</param>
		/// <param name="itemInnerArguments">Внутренние аргументы элемента.</param>
		/// <exception cref="ArgumentNullException"><paramref name="itemInfo"/> имеет значение <see langword="null"/>.</exception>
		/// <exception cref="ArgumentException"><paramref name="itemInnerArguments"/> ссылается на текущий объект.</exception>
		public void AddItem(VerificationItemType itemType, VerificationInfoItem itemInfo, VerificationArguments itemInnerArguments = null)
		{
			if (itemInfo == null)
				throw new ArgumentNullException("itemInfo");

			// Only a direct self-reference is rejected. A longer cycle through other arguments is
			// not detected here.
			if (ReferenceEquals(itemInnerArguments, this))
				throw new ArgumentException("Невозможно добавить элемент верификации, содержащий внутренние аргументы, рекурсивно ссылающиеся сами на себя.", "itemInnerArguments");

			var item = new VerificationArgumentItem(itemInfo, itemInnerArguments);
			// The info is validated before this line, so a failed call adds nothing to either
			// list.
			getItems(itemType).Add(item);
		}

		/// <summary>
		/// Возвращает результаты верификации.
		/// </summary>
		public VerificationResults GetResults()
		{
			IEnumerable<VerificationResultItem> errorResults = getResultItems(errors);
			IEnumerable<VerificationResultItem> warningResults = getResultItems(warnings);
			return new VerificationResults(errorResults, warningResults);
		}

		/// <summary>
		/// Создаёт внутренние аргументы для указанного родительского объекта.
		/// </summary>
		/// <param name="verifiableParent">Родительский верифицируемый объект.</param>
		public VerificationArguments CreateInnerArguments(IVerifiable verifiableParent)
		{
			// A parent that is itself a root becomes the root of the inner arguments. Otherwise
			// the current root is carried down.
			IVerifiableRoot root = verifiableParent as IVerifiableRoot ?? VerifiableRoot;
			return new VerificationArguments(root, verifiableParent);
		}

		/// <summary>
		/// Возвращает текущее состояние верификации.
		/// </summary>
		public VerificationState GetState()
		{
			// The state captures only the counts, so comparing two states can detect additions but
			// cannot tell which items changed.
			int errorCount = errors.Count;
			int warningCount = warnings.Count;
			return new VerificationState(errorCount, warningCount);
		}

		/// <summary>
		/// Возвращает тип изменений по сравнению с указанным состоянием.
		/// </summary>
		/// <param name="previousState">Предыдущее состояние.</param>
		public VerificationChangesType GetChanges(VerificationState previousState)
		{
			return GetState().GetChangesType(previousState);
		}
	}
}
