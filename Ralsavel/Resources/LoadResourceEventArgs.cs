/*
 * Load event arguments that add a required Resource to LoadObjectEventArgs and re-declare Reader
 * and Id with new, each returning the base value unchanged. Both constructors pass true as the
 * base's second argument and differ only in whether a reader is supplied. Each rejects a null
 * resource through construct.
 */
using System;
using System.IO;

namespace Ralsavel.Resources
{
	public sealed class LoadResourceEventArgs : LoadObjectEventArgs
	{
		#region Закрытые поля

		private Resource resource;

		#endregion Закрытые поля

		#region Закрытые методы

		private void construct(Resource resource)
		{
			if (resource == null)
			{
				throw new ArgumentNullException("resource");
			}

			this.resource = resource;
		}

		#endregion Закрытые методы

		#region Свойства

		public new BinaryReader Reader
		{
			get { return base.Reader; }
		}

		public new string Id
		{
			get { return base.Id; }
		}

		public Resource Resource
		{
			get { return resource; }
		}

		#endregion Свойства

		#region Конструирование

		public LoadResourceEventArgs(string id, Resource resource)
			: base(id, true)
		{
			construct(resource);
		}

		public LoadResourceEventArgs(string id, Resource resource, BinaryReader reader)
			: base(id, true, reader)
		{
			construct(resource);
		}

		#endregion Конструирование
	}
}
