namespace Ralsavel.Shell.Manager
{
	/// <summary>
	/// Фабрика для создания программной системы.
	/// </summary>
	public interface IEnvironmentFactory
	{
		/// <summary>
		/// Создает экземпляр класса <see cref="ShellEnvironment" />.
		/// </summary>
		/// <returns>Окружение системы.</returns>
		ShellEnvironment CreateEnvironment();
	}
}
