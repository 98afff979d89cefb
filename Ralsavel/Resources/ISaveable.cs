using System.IO;

namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет сущность, способную сохраняться.
	/// </summary>
	public interface ISaveable
	{
		/// <summary>
		/// Сохраняет объект.
		/// </summary>
		/// <param name="writer">Записыватель.</param>
		void Save(BinaryWriter/*!*/ writer);
	}
}
