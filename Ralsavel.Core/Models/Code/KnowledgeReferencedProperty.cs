/*
 * Binds to one property of a knowledge object whose model type is StringReferenceCollection and
 * edits the name list stored in it. The constructor checks the property against the object's model
 * class before taking the live collection. Remove and Rename then change that collection in place,
 * and ReferencedCollection shows every change through a read-only wrapper.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using Ralsavel.Core.Models.Code;

namespace Ralsavel.Core.Models.Code
{
	/// <summary>
	/// Представляет свойство знания, которое предназначено для операций над объектными ссылками текущего знания.
	/// </summary>
	[Serializable]
	public sealed class KnowledgeReferencedProperty
	{

		private readonly string propertyName;
		private readonly StringReferenceCollection referencedCollection;
		/// <summary>
		/// Wraps the same list rather than a copy, so edits made by Remove and Rename show through
		/// ReferencedCollection.
		/// </summary>
		private readonly ReadOnlyCollection<string> readOnlyReferencedCollection;

		/// <summary>
		/// Имя свойства, которое информирует о зависимости текущего знания от других знаний.
		/// </summary>
		public string PropertyName 
		{
			get
			{
				return propertyName;
			}
		}

		/// <summary>
		/// Получает список зависимостей от других знаний.
		/// </summary>
		public ReadOnlyCollection<string> ReferencedCollection 
		{ 
			get
			{
				return readOnlyReferencedCollection;
			}
		}

		internal KnowledgeReferencedProperty(string propertyName, Knowledge referencedKnowledge)
		{

			ModelObjectInfo modelObject = referencedKnowledge.GetObjectInfo();
			ModelPropertyInfoCollection properties = modelObject.Class.Properties;
			Type type = typeof(StringReferenceCollection);

			// Fails when the property is absent and also when its declared model type is anything
			// other than StringReferenceCollection, before any value is read.
			if (!properties.Contains(propertyName) || properties[propertyName].Type != type)
			{
				throw new RalsavelModelException("InvalidReflectedPropertyName", string.Format("В классе не найдено свойство \"{0}\", либо оно имеет неверный тип \"{1}\".", propertyName, type.FullName));
			}

			StringReferenceCollection referencedCollection = modelObject.GetProperty<StringReferenceCollection>(propertyName);
			if (referencedCollection == null)
			{
				throw new RalsavelModelException("InvalidReflectedPropertyValue", string.Format("Свойство объекта \"{0}\" имеет неверное значение null.", propertyName));
			}

			this.propertyName = propertyName;
			this.referencedCollection = referencedCollection;
			this.readOnlyReferencedCollection = new ReadOnlyCollection<string>(referencedCollection);

		}

		internal void Remove(string name)
		{
			// Loops because the collection may hold the same name more than once, and each Remove
			// call takes out one occurrence.
			while (referencedCollection.Contains(name))
			{
				referencedCollection.Remove(name);
			}
		}

		internal void Rename(string oldName, string newName)
		{
			// Presence is recorded before removal. For example, renaming A to C in A, B, A leaves
			// B and C. If C was already present, only the A entries go, so this call never adds a
			// duplicate.
			bool containedOldName = referencedCollection.Contains(oldName);
			Remove(oldName);
			if (containedOldName && !referencedCollection.Contains(newName))
			{
				referencedCollection.Add(newName);
			}
		}

	}

}
