using System;
using System.Collections.Generic;
using Ralsavel.Core.Models.Verification;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Представляет коллекцию триггеров.
	/// </summary>
	[Serializable]
	[ModelClass("Code", "TriggerCollection", NameProperty = NameProperty)]
	public sealed class TriggerCollection : CodeObjectCollection<ITrigger>, IModelObjectInfoContainer, IModelContainerExtension, ITrigger, IVerifiable
	{
		/// <summary>
		/// Имя, по которому базовый класс этого объекта опрашивает значение свойства.
		/// </summary>
		public const string NameProperty = "Type";

		/// <summary>
		/// Not serialized; GetObjectInfo rebuilds it lazily after deserialization.
		/// </summary>
		[NonSerialized]
		private ModelObjectInfo objectInfo;

		private void updateObjectData()
		{
			// Refreshes the cached data so the verification reads the current state of the
			// collection.
			GetObjectInfo().UpdateData();
		}

		private ModelObjectData getObjectData()
		{
			return GetObjectInfo().Data;
		}

		private void verifyProperty(bool condition, string propertyName, VerificationItemType itemType, VerificationArguments arguments, string reason = null)
		{
			ModelRules.VerifyProperty(condition, propertyName, itemType, arguments, this.getObjectData(), reason);
		}

		private void verify(VerificationArguments arguments)
		{
			// An empty collection is only a warning, not an error, because it still has a defined
			// result: failure, or success if inverted.
			this.verifyProperty(this.Count > 0, "Count", VerificationItemType.Warning, arguments, "Коллекция триггеров должна содержать хотя бы один триггер, в противном случае триггер этой коллекции всегда будет считаться неудачно сработавшим в нормальном случае и удачно сработавшим, если он был инвертирован.");

			// Each nested trigger is verified in turn with the same arguments, so warnings from
			// the whole tree end up in one place.
			foreach (var trigger in this)
			{
				trigger.Verify(arguments);
			}
		}

		/// <summary>
		/// Получает или задаёт тип условного логического объекта, представленного данной коллекцией.
		/// </summary>
		[ModelProperty(Name = NameProperty)]
		public TriggerCollectionType Type { get; set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="TriggerCollection"/> с указанным типом условного логического объекта.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="items"></param>
		public TriggerCollection(TriggerCollectionType type, IEnumerable<ITrigger> items = null)
			: base(items)
		{
			this.Type = type;
		}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="TriggerCollection"/> с типом, заданным по умолчанию.
		/// </summary>
		public TriggerCollection()
			: this(TriggerCollectionType.Conjunctor)
		{
		}

		/// <summary>
		/// Получает информацию о данном объекте.
		/// </summary>
		/// <returns>Информация о данном объекте.</returns>
		public ModelObjectInfo GetObjectInfo()
		{
			// Created on first use, which also covers instances restored by deserialization where
			// the field is null.
			if (this.objectInfo == null)
			{
				this.objectInfo = new ModelObjectInfo(this);
			}

			return this.objectInfo;
		}

		/// <summary>
		/// Получает или задаёт ожидаемый результат, который получается после запуска условного триггерного объекта.
		/// <para>Если нормальный результат был достигнут, возвращается <see langword="true"/>.</para>
		/// <para>Если же нормальный результат не был достигнут, то возвращается <see langword="false"/>.</para>
		/// </summary>
		public bool ExpectedResult { get; set; }

		VerificationChangesType IVerifiable.Verify(VerificationArguments arguments)
		{
			// Data must be updated before verifying, because verifyProperty reads it through
			// getObjectData.
			this.updateObjectData();
			
			return ModelRules.Verify(arguments, new ModelRules.VerifyAction(this.verify));
		}
	}
}
