/*
 * Holds a resource of an unrecognised kind as raw bytes, keyed either by a GUID or by a string id,
 * together with the byte count it declares. All data lives in a nested UnknownCustomResourceInfo,
 * which is stored through the base Get and Set and read back by the innerValue property. The
 * public properties check for disposal and then read its fields. Loading fills the data by reading
 * Size bytes from the stream, and saving writes the data only when some is held.
 */
using System;
using System.IO;
using System.Text;

namespace Ralsavel.Resources.Custom
{
	public sealed class UnknownCustomResource : CustomResource
	{
		#region Класс UnknownCustomResourceInfo

		public class UnknownCustomResourceInfo
		{
			#region Внутренний интерфейс

			/// <summary>
			/// The constructors set only one of guid and id, and ToStringParams shows GUID whenever
			/// guid has a value, otherwise ID.
			/// </summary>
			internal Guid? guid;
			internal string id;
			internal uint size;
			internal byte[] data;

			internal string ToStringParams
			{
				get
				{
					// Produces text such as "Size=16, ID=name"; a null id prints as nothing after
					// "ID=".
					StringBuilder builder = new StringBuilder(64);
					builder.Append("Size=");
					builder.Append(Size);
					builder.Append(", ");

					if (guid.HasValue)
					{
						builder.Append("GUID=");
						builder.Append(GUID.ToString());
					}
					else
					{
						builder.Append("ID=");
						builder.Append(id);
					}

					return builder.ToString();
				}
			}

			#endregion Внутренний интерфейс

			#region Свойства

			public Guid? GUID
			{
				get { return guid; }
			}

			public string ID
			{
				get { return id; }
			}

			public long Size
			{
				get { return size; }
			}

            public byte[] Data
			{
				get { return data; }
			}

			#endregion Свойства

			#region Методы

			public override string ToString()
			{
				return string.Format("UnknownCustomResourceInfo: {0}", ToStringParams);
			}

			#endregion Методы
		}

		#endregion Класс UnknownCustomResourceInfo

		#region Контруирование

		internal UnknownCustomResource()
		{ }

		/// <summary>
		/// Builds an instance holding an empty value with no key and size 0; load fills in the data,
		/// but the size and key must already be set for load to read the right byte count.
		/// </summary>
		internal static UnknownCustomResource Construct()
		{
			UnknownCustomResource resource = new UnknownCustomResource();
			resource.innerValue = new UnknownCustomResourceInfo();

			return resource;
		}

		#region Свойства

		private UnknownCustomResourceInfo innerValue
		{
			// The as-cast yields null if the base holds something other than an info object.
			get { return this.Get() as UnknownCustomResourceInfo; }
			set { this.Set(value); }
		}

		public Guid? GUID
		{
            get
            {
                CheckDisposed();

                return innerValue.guid;
            }
		}

        public string ID
        {
            get
            {
                CheckDisposed();

                return innerValue.id;
            }
        }

        public uint Size
        {
            get
            {
                CheckDisposed();

                return innerValue.size;
            }
        }

        public byte[] Data
        {
            get
            {
                CheckDisposed();

                // Returns the stored array itself, so changes the caller makes to it change the
                // resource.
                return innerValue.data;
            }
        }

        public bool IsEmpty
        {
            get
            {
                CheckDisposed();

                // Empty means no array at all; a zero-length array does not count as empty.
                return innerValue.data == null;
            }
        }

		#endregion Свойства

		#region Конструирование

		public UnknownCustomResource(Guid GUID, uint Size, byte[] Data)
		{
            UnknownCustomResourceInfo info = new UnknownCustomResourceInfo();
            info.size = Size;
            info.guid = GUID;
            info.data = Data;

            innerValue = info;
		}

        /// <summary>
        /// Leaves Data null, so the resource starts empty until load fills it.
        /// </summary>
        public UnknownCustomResource(Guid GUID, uint Size)
            : this(GUID, Size, null)
		{ }

		public UnknownCustomResource(string id, uint Size, byte[] Data)
		{
			UnknownCustomResourceInfo info = new UnknownCustomResourceInfo();
            info.size = Size;
            info.id = id;
			info.data = Data;

			innerValue = info;
		}

		public UnknownCustomResource(string id, uint Size)
			: this(id, Size, null)
		{ }

        #endregion Конструирование

		#endregion Конструирование

        #region CustomResource override members

        protected override void load(BinaryReader reader)
        {
            // Asks for as many bytes as Size declares, whatever else the stream holds, so the
            // declared size must already be right before load runs.
            innerValue.data = ResourceTools.ReadBytes(reader.BaseStream, (long)Size);
        }

        protected override void save(BinaryWriter writer)
        {
            // An empty resource writes nothing, while its declared Size still says how many bytes
            // a later load will ask for.
            if (!IsEmpty)
            {
                ResourceTools.WriteBytes(writer.BaseStream, Data);
            }
        }

        #endregion

        #region Методы

        public override string ToString()
        {
            CheckDisposed();

            return string.Format(
                "UnknownCustomResource: {0}",
                innerValue.ToStringParams);
        }

		#endregion Методы
	}
}
