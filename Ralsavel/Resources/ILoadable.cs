using System.IO;

namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет сущность, способную загружаться.
	/// </summary>
	public interface ILoadable
	{
		/// <summary>
		/// Загружает объект.
		/// </summary>
		/// <param name="reader">Считыватель.</param>
		void Load(BinaryReader/*!*/ reader);
	}
}
