using System;

namespace Ralsavel.Shell.Console
{
	/// <summary>
	/// Представляет приёмник стандартного вывода и проверки, записывающий данные в текстовый средствами API .NET Framework.
	/// </summary>
	public sealed class ConsoleTextWriter : ConsoleWriter, IDisposable
	{
		/// <summary>
		/// Получает приёмник текстовых данных.
		/// </summary>
		/// <value>Приёмник текстовых данных.</value>
		public System.IO.TextWriter TextWriter { get; private set; }
		/// <summary>
		/// Получает значение, показывающее, нужно ли освобождать ресурсы при вызове <see cref="IDisposable.Dispose"/>.
		/// </summary>
		/// <value><c>true</c>, если при вызове метода <see cref="IDisposable.Dispose"/> нужно вызывать <see cref="IDisposable.Dispose"/> у приёмника текстовых данных, содержащегося в свойстве <see cref="TextWriter"/>; иначе <c>false</c>.</value>
		public bool TextWriterNeedsDisposing { get; private set; }
		/// <summary>
		/// Получает значение, показывающее, был ли освобождён текущий объект.
		/// </summary>
		/// <value><c>true</c>, если объект уже освобождён; иначе <c>false</c>.</value>
		public bool IsDisposed {
			get {
				return this.isDisposed;
			}
		}

		/// <summary>
		/// Выполняет инициализацию нового экземпляра класса <see cref="ConsoleTextWriter"/> с использованием указанного приёмника текста и флагов освобождения ресурсов.
		/// </summary>
		/// <param name="textWriter">Приёмник текста.</param>
		/// <param name="disposeFlags">Флаги освобождения ресурсов.</param>
		public ConsoleTextWriter(System.IO.TextWriter textWriter, ConsoleDisposeFlags disposeFlags = ConsoleDisposeFlags.DisposeAll) {
			this.TextWriter = textWriter;
			// Only the DisposeWriter bit matters here. Any other bits in the flags are ignored by
			// this class.
			this.TextWriterNeedsDisposing = ((disposeFlags & ConsoleDisposeFlags.DisposeWriter) != 0);
		}

		/// <summary>
		/// The disposed check comes first, so a write after disposal goes through CheckDisposed
		/// before the writer is touched.
		/// </summary>
		protected override void write(string message, bool eoln) {
			this.CheckDisposed();
			// With no writer, output is silently dropped.
			if (!object.ReferenceEquals(this.TextWriter, null)) {
				if (eoln) {
					this.TextWriter.WriteLine(message);
				} else {
					this.TextWriter.Write(message);
				}
			}
		}

		protected override void Dispose(bool disposing) {
			if (disposing) {
				// A writer supplied without DisposeWriter is left open for its owner.
				if (this.TextWriterNeedsDisposing && !object.ReferenceEquals(this.TextWriter, null)) {
					this.TextWriter.Dispose();
				}
				// Cleared even when not owned, so the writer is never used after disposal.
				this.TextWriter = null;
			}
			// Base cleanup runs after the writer is released.
			base.Dispose(disposing);
		}

		/// <summary>
		/// Освобождает все ресурсы, занятые экземпляром.
		/// </summary>
		public void Dispose() {
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
