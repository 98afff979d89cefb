using System;
using Ralsavel.ObjectModel;
using Ralsavel.Shared;
using Ralsavel.Shared.Rules;

namespace Ralsavel.Shell.Metadata
{
    /// <summary>
    /// Представляет методы расширения для некоторых наиболее широко используемых объектов метаданных, например, <see cref="ShellMetadata"/>.
    /// </summary>
    public static class MetadataExtensions
    {
        /// <summary>
        /// Извлекает значение ограничения на количество объектов, хранимых в объекте, реализующем интерфейс <see cref="IMetadataInfoContainer"/>.
        /// </summary>
        /// <param name="infoContainer">Вместилище объекта с метаданными, требуемыми для извлечения значения ограничения на количество объектов.</param>
        /// <returns>Значение ограничения на количество объекетов или -1, если <paramref name="infoContainer"/> равно null.</returns>
        public static Int32 GetValuesLimit(this IMetadataInfoContainer infoContainer)
        {
            // As an extension method this can be called on a null receiver, and it then returns -1
            // instead of throwing.
            if (ReferenceEquals(infoContainer, null)) return -1;

            return infoContainer.GetInfoProvider().ValuesLimit;
        }
    }
}
