using System;
using System.IO;

namespace Ralsavel.Shell.Console
{
    /// <summary>
    /// Предоставляет средства для считывания значений типа <see cref="System.String"/> или подтипов с консольного устройства.
    /// </summary>
	/// <include file="Doc/MainDocs.xml" path="Main/ObjectState/*"/>
    public sealed class ConsoleTextReader : ConsoleValueReader
    {
        #region Свойства

        /// <summary>
        /// Получает читатель символов, связанный с данным экземпляром класса <see cref="ConsoleTextReader"/>.
        /// </summary>
        /// <value>
        /// Читатель символов, используемый данным экземпляром класса <see cref="ConsoleTextReader"/>.
        /// </value>
		/// <include file="Doc/MainDocs.xml" path="Main/ObjectState/*"/>
        public TextReader TextReader { get; private set; }

        /// <summary>
        /// Получает средство вывода сообщений, связанное с данным экземпляром класса <see cref="ConsoleTextReader"/>.
        /// </summary>
        /// <value>
        /// Средство вывода сообщений, используемое данным экземпляром класса <see cref="ConsoleTextReader"/>.
        /// </value>
		/// <include file="Doc/MainDocs.xml" path="Main/ObjectState/*"/>
        public ConsoleWriter MessageWriter { get; private set; }

		/// <summary>
		/// Получает значение, указывающее, должен ли читатель символов быть освобождён, 
		/// если объект <see cref="ConsoleTextReader"/> был освобождён.
		/// </summary>
		/// <value>
		/// <c>true</c>, если читатель символов должен быть освобождён, 
		/// если объект <see cref="ConsoleTextReader"/> был освобождён, иначе <c>false</c>.
		/// </value>
		/// <include file="Doc/MainDocs.xml" path="Main/ObjectState/*"/>
		public bool TextReaderNeedsDisposing { get; private set; }

        /// <summary>
		/// Получает значение, указывающее, должно ли средство вывода сообщений быть освобождено, 
		/// если объект <see cref="ConsoleTextReader"/> был освобождён.
        /// </summary>
        /// <value>
		/// <c>true</c>, если средство вывода сообщений должно быть освобождено, 
		/// если объект <see cref="ConsoleTextReader"/> был освобождён, иначе <c>false</c>.
        /// </value>
		/// <include file="Doc/MainDocs.xml" path="Main/ObjectState/*"/>
        public bool MessageWriterNeedsDisposing { get; private set; }

        #endregion

        #region Конструкторы и методы

        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ConsoleTextReader"/> с заданными средствами ввода и вывода.
        /// </summary>
        /// <param name="textReader">
        /// Читатель текста.
        /// </param>
        /// <param name="messageWriter">
        /// Средство вывода сообщений.
        /// </param>
        /// <param name="errorWriter">
        /// Средство вывода сообщений об ошибках.
        /// </param>   
        /// <param name="disposeFlags">
		/// Параметры, задающие поведение объекта, при освобождении. По умолчанию - <see cref="Ralsavel.Shell.Console.ConsoleDisposeFlags.DisposeAll"/>.
        /// </param>
        /// <exception cref="System.ArgumentNullException">
        /// <paramref name="textReader"/> или <paramref name="messageWriter"/> - <see langword="null"/>.
        /// </exception>
		/// <include file="Doc/MainDocs.xml" path="Main/ObjectState/*"/>
        public ConsoleTextReader(TextReader textReader, ConsoleWriter messageWriter, ConsoleWriter errorWriter,
            ConsoleDisposeFlags disposeFlags = ConsoleDisposeFlags.DisposeAll)
            :
            base(errorWriter, disposeFlags)
        {
            // Both arguments are checked before any property is assigned, so a failed call never
            // leaves a half-set reader. The error writer is passed on to the base constructor
            // unchecked here.
            if (object.ReferenceEquals(textReader, null))
                throw new ArgumentNullException("textReader");
            if (object.ReferenceEquals(messageWriter, null))
                throw new ArgumentNullException("messageWriter");

            TextReader = textReader;
            MessageWriter = messageWriter;
            // Each flag is tested on its own bit, so DisposeAll sets both properties while a
            // single flag sets only one. A zero value makes this reader own neither object.
            TextReaderNeedsDisposing = (disposeFlags & ConsoleDisposeFlags.DisposeReader) != 0;
            MessageWriterNeedsDisposing = (disposeFlags & ConsoleDisposeFlags.DisposeWriter) != 0;
        }

        /// <summary>
        /// Считывает значение из средств консольного ввода, используя заданное приглашение к вводу.
        /// </summary>
        /// <param name="message">
        /// Приглашение к вводу значения.
        /// </param>
        /// <returns>
        /// Строка, считанная из устройства ввода, или пустая строка (""), если читатель символов отсутствует.
        /// </returns>
		/// <exception cref="System.ObjectDisposedException">Объект уже был освобождён и больше не доступен для вызова.</exception>
		/// <include file="Doc/MainDocs.xml" path="Main/ObjectState/*"/>
        protected override string read(string message)
        {
			// The disposed check comes first because Dispose sets TextReader and MessageWriter to
			// null, and calling Write on a null MessageWriter would throw a less precise error.
			CheckDisposed();
            // The prompt is written before input is awaited, so the user sees it even when no text
            // reader is present and an empty string comes back.
            MessageWriter.Write(message, false);
            if (object.ReferenceEquals(TextReader, null))
                return string.Empty;
            // ReadLine returns null at end of stream, so callers can get null as well as an empty
            // string.
            return TextReader.ReadLine();
        }

        /// <summary>
        /// Освобождает связанные с экземпляром типа ресурсы.
        /// </summary>
        /// <param name="disposing">
        /// Указывает, вызвано ли освобождение объекта явной ссылкой на него.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The reader is disposed only if this object was told to own it. Either way the
                // reference is dropped below, so it cannot be used again through this instance.
                if (TextReaderNeedsDisposing)
                    if (!object.ReferenceEquals(TextReader, null))
                        TextReader.Dispose();
                TextReader = null;

                // MessageWriter is typed as ConsoleWriter, so the dispose call goes through the
                // interface and runs only when the runtime object implements IDisposable.
                if (MessageWriterNeedsDisposing)
                    if (MessageWriter is IDisposable)
                        ((IDisposable)MessageWriter).Dispose();
                MessageWriter = null;
            }

            // The base class runs last, after the reader and message writer have been released,
            // and handles the rest of the disposal.
            base.Dispose(disposing);
        }

        #endregion
    }
}
