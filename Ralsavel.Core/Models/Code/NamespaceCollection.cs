namespace Ralsavel.Core.Models.Code
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Ralsavel.Core.Models.Definitions;

    /// <summary>
    /// Представляет коллекцию пространств имён для генерации кода.
    /// </summary>
    [Serializable]
    public sealed class NamespaceCollection : CodeObjectCollection<NamespaceDefinition>
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="NamespaceCollection"/>, 
        /// которая проиллюстрирована пространствами имён.
        /// </summary>
        /// <param name="items">Добавляемые в коллекцию пространства имён.</param>
        public NamespaceCollection(IEnumerable<NamespaceDefinition> items = null)
            : base(items)
        { }

        /// <summary>
        /// Возвращает перечисление определений пространств имён на основе 
        /// перечисления его строковых представлений.
        /// </summary>
        /// <param name="namespaceStrings">Строковые представления определений 
        /// пространств имён.</param>
        /// <returns>Перечисление определений пространств имён.</returns>
        private static IEnumerable<NamespaceDefinition> getNamespaceDefinitions(
            IEnumerable<string> namespaceStrings)
        {
            // Select is lazy. Each string is parsed only when the result is enumerated, so a
            // malformed string throws at that point, inside whatever consumes the sequence, not
            // here.
            return namespaceStrings.Select(ns => NamespaceDefinition.Parse(ns));
        }

        /// <summary>
        /// Производит добавление в конец коллекции <see cref="NamespaceDefinition"/>, 
        /// иллюстрируемого <paramref name="namespaceString"/>.
        /// </summary>
        /// <param name="namespaceString">Строковое представление пространства имён.</param>
        public void Add(string namespaceString)
        {
            // Parsing happens before Add, so a string that fails to parse leaves the collection
            // unchanged.
            var ns = NamespaceDefinition.Parse(namespaceString);
            this.Add(ns);
        }

        /// <summary>
        /// Производит добавление в конец коллекции пространства имён, 
        /// соответствующие строковым представлениям <paramref name="namespaceStrings"/>, 
        /// в том порядке, в котором они перечислены.
        /// </summary>
        /// <param name="namespaceStrings">Строковые представления добавляемых 
        /// пространств имён.</param>
        /// <exception cref="System.ArgumentException">
        /// Параметр <paramref name="namespaceStrings"/> равен <strong>null</strong> 
        /// или не содержит корректных пространств имён.
        /// </exception>
        public void AddRange(IEnumerable<string> namespaceStrings)
        {
            // Checked here so the exception names namespaceStrings instead of surfacing from the
            // LINQ call.
            if (namespaceStrings == null)
            {
                throw new ArgumentNullException("namespaceStrings");
            }

            var namespaceDefinitions = getNamespaceDefinitions(namespaceStrings);
            // The strings are parsed while this call enumerates the sequence, in the order they
            // are given.
            this.AddRange(namespaceDefinitions);
        }

        /// <summary>
        /// Производит добавление в конец коллекции пространства имён, 
        /// соответствующие строковым представлениям <paramref name="namespaceStrings"/>, 
        /// в том порядке, в котором они перечислены.
        /// </summary>
        /// <param name="namespaceStrings">Строковые представления пространств имён.</param>
        /// <exception cref="System.ArgumentException">
        /// Параметр <paramref name="namespaceStrings"/> равен <strong>null</strong> 
        /// или не содержит корректных пространств имён.
        /// </exception>
        public void AddRange(params string[] namespaceStrings)
        {
            // A params parameter can still be null when a caller passes a null array explicitly.
            if (namespaceStrings == null)
            {
                throw new ArgumentNullException("namespaceStrings");
            }

            // The cast selects the IEnumerable<string> overload. Without it, a string[] argument
            // binds to this params overload again and the call recurses without end.
            this.AddRange((IEnumerable<string>)namespaceStrings);
        }

        /// <summary>
        /// Возвращает новый экземпляр <see cref="NamespaceCollection"/>, 
        /// иллюстрирующий пространства имён, соответствующие строковым 
        /// представлениям <paramref name="namespaceStrings"/>.
        /// </summary>
        /// <param name="namespaceStrings">Строковые представления пространств имён.</param>
        /// <returns>Экземпляр <see cref="NamespaceCollection"/>, иллюстрирующий 
        /// заданные пространства имён.</returns>
        public static NamespaceCollection Create(params string[] namespaceStrings)
        {
            // Null is possible here for the same reason as in the params AddRange.
            if (namespaceStrings == null)
            {
                throw new ArgumentNullException("namespaceStrings");
            }

            var namespaceDefinitions = getNamespaceDefinitions(namespaceStrings);
            // Parsing happens when the constructor enumerates the definitions, so a malformed
            // string fails the construction.
            return new NamespaceCollection(namespaceDefinitions);
        }
    }
}
