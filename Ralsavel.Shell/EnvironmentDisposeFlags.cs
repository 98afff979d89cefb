using System;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Определяет порядок высвобождения неуправляемых ресурсов объекта <see cref="ShellEnvironment" />.
	/// </summary>
	[Flags]
	public enum EnvironmentDisposeFlags
	{
		/// <summary>
		/// Отсутствует высвобождение неуправляемых ресурсов.
		/// </summary>
		None = 0,
		/// <summary>
		/// Необходимо принудительное высвобождение неуправляемых ресурсов консоли.
		/// </summary>
		ForceConsoleDisposal = 1,
		/// <summary>
		/// Необходимо принудительное высвобождение неуправляемых ресурсов окружения.
		/// </summary>
		ForceResourcesDisposal = 2
	}
}
