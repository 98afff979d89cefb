using Ralsavel.Shell.Inference;

namespace Ralsavel.Shell.Manager
{
	/// <summary>
	/// Фабрика, создающая и инициализирующая <see cref="IInferenceUnit"/>.
	/// </summary>
	public interface IInferenceUnitFactory
	{
		/// <summary>
		/// Создает экземпляр <see cref="IInferenceUnit"/>.
		/// </summary>
		/// <param name="environment">Окружение системы.</param>
		/// <returns>Машина вывода.</returns>
		IInferenceUnit CreateInferenceUnit(ShellEnvironment environment);
	}
}
