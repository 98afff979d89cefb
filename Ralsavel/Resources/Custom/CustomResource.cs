using System;

using System.IO;


namespace Ralsavel.Resources.Custom
{
    public abstract class CustomResource : MarshalByRefObject, ICustomResource
    {
        bool valueIsClone = false;
        protected object value = null;
        protected bool isDisposed = false;

        #region Methods for overriding

        protected abstract void save(BinaryWriter writer);
        protected abstract void load(BinaryReader reader);

        #endregion
        #region Private methods

        protected void CheckDisposed()
        {
            if (this.isDisposed)
            {
                throw new ObjectDisposedException("CustomResource");
            }
        }
        protected void DisposeValue()
        {
            if (this.value != null)
            {
                IDisposable disposableValue = this.value as IDisposable;
                if (disposableValue != null)
                {
                    disposableValue.Dispose();
                }
                this.value = null;
            }
        }
        protected void set(object value, bool useCloning)
        {
            ICloneable clonable = value as ICloneable;
            if (clonable == null || !useCloning)
            {
                this.value = value;
                this.valueIsClone = false;
            }
            else
            {
                this.value = clonable.Clone();
                this.valueIsClone = true;
            }
        }

        #endregion
        #region Methods for overloading

        protected virtual object get()
        {
            return this.value;
        }
        protected virtual void set(object value)
        {
            this.set(value, true);
        }

        protected virtual bool canManageCloning(bool inFramingProcedure)
        {
            return true;
        }
        protected virtual object clone()
        {
            CustomResource copy = (CustomResource)this.MemberwiseClone();
            if (this.value != null)
            {
                copy.set(this.value, true);
            }
            return copy;
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.DisposeValue();
            }
        }

        #endregion


        #region Properties

        /// <summary>
        /// Признак сборки и уничтожения управляемых ресурсов, выделенных ресурсу.
        /// </summary>
        public bool IsDisposed
        {
            get { return this.isDisposed; }
        }
        /// <summary>
        /// Признак наличия значения в ресурсе.
        /// </summary>
        public bool HasValue
        {
            get
            {
                this.CheckDisposed();
                return this.value != null;
            }
        }
        /// <summary>
        /// Признак того, является ли текущее значение ресурса клоном.
        /// </summary>
        public bool ValueIsClone
        {
            get
            {
                this.CheckDisposed();
                return this.valueIsClone;
            }
        }

        #endregion


        #region Interface

        /// <summary>
        /// Сохранение значения ресурса в поток.
        /// </summary>
        /// <param name="stream">Поток.</param>
        /// <exception cref="ObjectDisposedException">Ресурс уже был освобожден (был вызван метод Dispose).</exception>
        /// <exception cref="ArgumentNullException">Значением параметра "stream" является null.</exception>
        /// <exception cref="CustomResourceException">В процессе сохранения значения ресурса произошла ошибка.</exception>
        public void Save(Stream stream)
        {
            this.CheckDisposed();
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            this.Save(new BinaryWriter(stream));
        }
        /// <summary>
        /// Загрузка значения ресурса из потока.
        /// </summary>
        /// <param name="stream">Поток.</param>
        /// <exception cref="ObjectDisposedException">Ресурс уже был освобожден (был вызван метод Dispose).</exception>
        /// <exception cref="ArgumentNullException">Значением параметра "stream" является null.</exception>
        /// <exception cref="CustomResourceException">В процессе загрузки значения ресурса произошла ошибка.</exception>
        public void Load(Stream stream)
        {
            this.CheckDisposed();
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            this.Load(new BinaryReader(stream));
        }

        /// <summary>
        /// Сохранение значения ресурса.
        /// </summary>
        /// <param name="writer">Бинарный писатель для записи любых данных в любом формате.</param>
        /// <exception cref="ObjectDisposedException">Ресурс уже был освобожден (был вызван метод Dispose).</exception>
        /// <exception cref="ArgumentNullException">Значением параметра "writer" является null.</exception>
        /// <exception cref="CustomResourceException">В процессе сохранения значения ресурса произошла ошибка.</exception>
        public void Save(BinaryWriter writer)
        {
            this.CheckDisposed();
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            this.save(writer);
        }
        /// <summary>
        /// Загрузка значения ресурса.
        /// </summary>
        /// <param name="reader">Бинарный читатель для извлечения любых данных в любом формате.</param>
        /// <exception cref="ObjectDisposedException">Ресурс уже был освобожден (был вызван метод Dispose).</exception>
        /// <exception cref="ArgumentNullException">Значением параметра "reader" является null.</exception>
        /// <exception cref="CustomResourceException">В процессе загрузки значения ресурса произошла ошибка.</exception>
        public void Load(BinaryReader reader)
        {
            this.CheckDisposed();
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            this.load(reader);
        }

        /// <summary>
        /// Получение значения ресурса.
        /// </summary>
        /// <returns>Значение ресурса.</returns>
        /// <exception cref="ObjectDisposedException">Ресурс уже был освобожден (был вызван метод Dispose).</exception>
        public object Get()
        {
            this.CheckDisposed();
            return this.get();
        }
        /// <summary>
        /// Присваивание значения ресурсу.
        /// </summary>
        /// <param name="value">Значение ресурса.</param>
        /// <exception cref="ObjectDisposedException">Ресурс уже был освобожден (был вызван метод Dispose).</exception>
        /// <exception cref="ArgumentNullException">Значением параметра "value" является null.</exception>
        public void Set(object value)
        {
            this.CheckDisposed();
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            this.set(value);
        }

        /// <summary>
        /// Присваивание значения ресурсу.
        /// </summary>
        /// <param name="value">Значение ресурса.</param>
        /// <param name="useCloning">Указывает, следует ли клонировать значения, подлежащие присваиванию, если они <see cref="System.ICloneable">поддерживают клонирование</see></param>
        /// <exception cref="ObjectDisposedException">Ресурс уже был освобожден (был вызван метод Dispose).</exception>
        /// <exception cref="ArgumentNullException">Значением параметра "value" является null.</exception>
        public void Set(object value, bool useCloning)
        {
            this.CheckDisposed();
            if (value == null)
            {
                throw new ArgumentNullException("value");
            }
            this.set(value, useCloning);
        }

        /// <summary>
        /// Определяет, выполняется ли управление клонированием в текущий момент.
        /// </summary>
        /// <param name="inFramingProcedure">Указывает, выполняется ли в текущий момент процедура кадрирования.</param>
        /// <returns>true, если выполняется управление клонированием.</returns>
        public bool CanManageCloning(bool inFramingProcedure)
        {
            return this.canManageCloning(inFramingProcedure);
        }

        /// <summary>
        /// Освобождение управляемых ресурсов, выделенных ресурсу.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            this.isDisposed = true;
        }

        /// <summary>
        /// Создание копии ресурса.
        /// </summary>
        /// <returns>Копия ресурса.</returns>
        public object Clone()
        {
            this.CheckDisposed();
            return this.clone();
        }

        /// <summary>
        /// Определяет, равен ли текущий пользовательский объект указанному объекту.
        /// </summary>
        /// <param name="obj">Объект для сравнения с текущим объектом.</param>
        /// <returns>true, если текущий объект равен параметру obj; в противном случае — false.</returns>
        public override bool Equals(object obj)
        {
            this.CheckDisposed();
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }
            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }
            if (object.ReferenceEquals(this.value, null))
            {
                return base.Equals(obj);
            }

            CustomResource customResource = obj as CustomResource;
            bool resultSign = false;

            if (customResource != null)
            {
                customResource.CheckDisposed();
                resultSign = this.value.Equals(customResource.value);
            }
            else if (this.value.GetType().Equals(obj.GetType()))
            {
                resultSign = this.value.Equals(obj);
            }

            return resultSign || base.Equals(obj);
        }
        /// <summary>
        /// Возвращает хэш для данного объекта.
        /// </summary>
        /// <returns>Хэш для данного объекта.</returns>
        public override int GetHashCode()
        {
            this.CheckDisposed();
            if (this.value == null)
            {
                return base.GetHashCode();
            }
            return this.value.GetHashCode();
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
                strValue = "\"" + this.value.ToString() + "\"";
            }
            else
            {
                strValue = "null";
            }
            return "CustomResource: " + "Value = " + strValue;
        }

        #endregion
    }
}
