namespace Ralsavel.Shell.Metadata
{
    /// <summary>
    /// Предоставляет поставщик информации для метаданных базы знаний
    /// (<see cref="MetadataChangeItem"/> и <see cref="MetadataItem"/>).
    /// </summary>
    public sealed class DefaultMetadataInfoProvider : MetadataInfoProvider
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="DefaultMetadataInfoProvider"/>.
        /// </summary>
        public DefaultMetadataInfoProvider()
        { }
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="DefaultMetadataInfoProvider"/> 
        /// <paramref>с параметрами</paramref>.
        /// </summary>
        /// <param name="valuesLimit">Количество входных и выходных значений, которые явялются 
        /// допустимыми для записей <see cref="MetadataItem"/> в анализируемой базе знаний.</param>
        public DefaultMetadataInfoProvider(int valuesLimit)
        {
            // The parameterless constructor leaves ValuesLimit at whatever the base class sets.
            ValuesLimit = valuesLimit;
        }
        /// <summary>
        /// Возвращает значение, определяющее, была ли обнаружена возможность чтения значений 
        /// переменных - входных значений атрибута правила.
        /// </summary>
        /// <returns>Значение, определяющее, была ли обнаружена возможность чтения значений 
        /// переменных.</returns>
        protected sealed override bool isReadPossible()
        {
            // This always returns true, so every rule attribute is treated as readable whatever
            // the knowledge base contains.
            return true;
        }
        /// <summary>
        /// Возвращает значение, определяющее, была ли обнаружена возможность записи значений 
        /// переменных - выходных значений атрибута правила.
        /// </summary>
        /// <returns>Значение, определяющее, была ли обнаружена возможность записи значений 
        /// переменных.</returns>
        protected sealed override bool isWritePossible()
        {
            // This always returns true, so every rule attribute is treated as writable.
            return true;
        }
    }
}
