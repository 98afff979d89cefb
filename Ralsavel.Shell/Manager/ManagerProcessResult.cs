using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Ralsavel.Resources;

namespace Ralsavel.Shell.Manager
{
    /// <summary>
    /// Предоставляет результат обработки пользовательских файлов - записей объекта <see cref="ManagerProcess"/>.
    /// Класс не наследуется.
    /// </summary>
    public sealed class ManagerProcessResult : MarshalByRefObject
    {
        private readonly ReadOnlyCollection<ManagerRecord> records;
        private readonly bool isSuccessful;
        /// <summary>
        /// Записи, созданные во время обработки пользовательских файлов.
        /// </summary>
        public ReadOnlyCollection<ManagerRecord> Records { get { return this.records; } }
        /// <summary>
        /// Количество записей, созданных во время обработки пользовательских файлов.
        /// </summary>
        public int RecordsCount { get { return Records.Count; } }
        /// <summary>
        /// Значение, которое равно <b>true</b>, если результат логического вывода каждой записи
        /// <see cref="Records"/> истинен; в противном случае - <b>false</b>.
        /// </summary>
        public bool IsSuccessful { get { return this.isSuccessful; } }
        /// <summary>
        /// The constructor is private, so results are created only through Create and only from a
        /// finished, key-checked token.
        /// </summary>
        private ManagerProcessResult(ManagerProcessToken token, object tokenKey)
        {
            if (ReferenceEquals(token, null))
            {
                throw new ArgumentNullException("token");
            }
            // Records of an unfinished process could still change, so a partial result is refused.
            if (!token.IsFinished)
            {
                throw new ArgumentException("Невозможно создать ManagerProcessResult для объекта ManagerProcessToken, " +
                    "который еще не был завершен (IsFinished = false).", "token");
            }
            // The key is checked before any records are read from the token.
            token.CheckKey(tokenKey);
            this.records = token.Records;
            // All() returns true for an empty record list, so a run with no files counts as
            // successful.
            this.isSuccessful = this.records.All(record => record.InferenceResult);
        }
        /// <summary>
        /// Возвращает перечислитель результатов выполнения записей <see cref="Records"/>.
        /// </summary>
        /// <returns>Перечислитель результатов выполнения записей.</returns>
        public IEnumerator<ResourceCollection> GetResourcesEnumerator()
        {
            // The records are read on each MoveNext, because the enumerator is lazy.
            foreach (ManagerRecord record in this.Records)
            {
                yield return record.Resources;
            }
        }
        /// <summary>
        /// Создает результат обработки для завершенного процесса.
        /// </summary>
        /// <param name="token">Маркер завершенного процесса обработки.</param>
        /// <param name="tokenKey">Ключ доступа к маркеру.</param>
        /// <returns>Результат обработки пользовательских файлов.</returns>
        public static ManagerProcessResult Create(ManagerProcessToken token, object tokenKey)
        {
            return new ManagerProcessResult(token, tokenKey);
        }
    }
}
