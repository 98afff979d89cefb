using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace Ralsavel.Resources.Custom
{
    /// <summary>
    /// Нестадартный ресурс, который содержит объект любого типа, который может быть сериализирован посредством <see cref="BinaryFormatter"/>.
    /// Форматтер по умолчанию загружает только типы, допускаемые <see cref="RalsavelSerializationBinder"/>.
    /// </summary>
    public sealed class SerializableResource : CustomResource
    {
        #region Fields

        IFormatter formatter = new BinaryFormatter { Binder = new RalsavelSerializationBinder() };

        #endregion
        #region Private constructors

        /// <summary>
        /// Создание пустого сериализируемого ресурса.
        /// </summary>
        internal SerializableResource()
        {
        }

        #endregion
        #region Methods

        /// <summary>
        /// Создание пустого сериализируемого ресурса.
        /// </summary>
        /// <returns>Созданный пустой сериализируемый ресурс.</returns>
        internal static SerializableResource Construct()
        {
            return new SerializableResource();
        }

        #endregion
        #region Properties

        /// <summary>
        /// Класс, используемый для сериализации и десериализации текущего ресурса.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Ресурс уже был освобожден (был вызван метод Dispose).</exception>
        /// <exception cref="ArgumentNullException">Установливаемым значением свойства является null.</exception>
        public IFormatter SerializationFormatter
        {
            get
            {
                this.CheckDisposed();
                return this.formatter;
            }
            set
            {
                this.CheckDisposed();
                if (value == null)
                {
                    throw new ArgumentNullException("SerializableResource.SerializationFormatter");
                }
                this.formatter = value;
            }
        }

        /// <summary>
        /// Сериализируемое значение ресурса.
        /// </summary>
        /// <exception cref="ObjectDisposedException">Ресурс уже был освобожден (был вызван метод Dispose).</exception>
        /// <exception cref="ArgumentNullException">Установливаемым значением свойства является null.</exception>
        public object Value
        {
            get { return this.Get(); }
            set { this.Set(value); }
        }

        #endregion
        #region CustomResource implementation

        protected override void save(BinaryWriter writer)
        {
            if (this.value == null)
            {
                return;
            }
            if (this.formatter == null)
            {
                this.formatter = new BinaryFormatter { Binder = new RalsavelSerializationBinder() };
            }

            formatter.Serialize(writer.BaseStream, this.value);
        }
        protected override void load(BinaryReader reader)
        {
            if (this.formatter == null)
            {
                this.formatter = new BinaryFormatter { Binder = new RalsavelSerializationBinder() };
            }

            this.value = formatter.Deserialize(reader.BaseStream);
        }

        protected override object clone()
        {
            this.CheckDisposed();
            return this.MemberwiseClone();
        }

        #endregion


        /// <summary>
        /// Создание сериализируемого ресурса со значением.
        /// </summary>
        /// <param name="value">Сериализируемое значение нового ресурса.</param>
        /// <exception cref="ArgumentNullException">Параметр "value" равен null.</exception>
        public SerializableResource(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("SerializableResource.value");
            }
            this.value = value;
        }

        /// <summary>
        /// Возвращает пользовательскую строку для типа.
        /// </summary>
        /// <returns>Пользовательская строка для типа.</returns>
        public override string ToString()
        {
            this.CheckDisposed();

            string strValue;
            if (this.value != null)
            {
                strValue = this.value.ToString();
            }
            else
            {
                strValue = "null";
            }

            return "SerializableResource: " + "Value = " + strValue;
        }
    }
}
