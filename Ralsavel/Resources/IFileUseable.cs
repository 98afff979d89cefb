using System.IO;

namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет сущность, способную сохраняться в поток и загружаться из потока.
	/// </summary>
	public interface IFileUseable
	{
		/// <summary>
		/// Сохраняет объект в поток.
		/// </summary>
		/// <param name="stream">Поток.</param>
		void Save(Stream/*!*/ stream);

		/// <summary>
		/// Загружает объект из потока.
		/// </summary>
		/// <param name="stream">Поток.</param>
		void Load(Stream/*!*/ stream);
	}
}
