using System.Reflection;

namespace Ralsavel.Core.Compilers
{
	/// <summary>
	/// Предоставляет входные данные для сборки, производимой любым <see cref="Ralsavel.Core.Compilers.IAssemblyCompiler&lt;TUnit&gt;"/>.
	/// </summary>
	/// <typeparam name="TUnit">Тип компилируемых единиц.</typeparam>
	public sealed class AssemblyCompilerActionData<TUnit>
	{

		/// <summary>
		/// Возвращает компилятор сборки, который произвел компиляцию текущей сборки.
		/// </summary>
		public IAssemblyCompiler<TUnit> Sender { get; private set; }

		/// <summary>
		/// Произвольные параметры вызова текущего метода.
		/// </summary>
		public AssemblyCompilerInvokeParameters Parameters { get; private set; }

		/// <summary>
		/// Текущая (скомпилированная) сборка.
		/// </summary>
		public Assembly Assembly { get; private set; }

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblyCompilerActionData&lt;TUnit&gt;"/>.
		/// </summary>
		/// <param name="sender">Компилятор сборки.</param>
		/// <param name="parameters">Параметры вызова.</param>
		/// <param name="assembly">Сборка .NET.</param>
		public AssemblyCompilerActionData(IAssemblyCompiler<TUnit> sender, AssemblyCompilerInvokeParameters parameters, Assembly assembly)
		{

			// Values are stored as given, with no null checks; Assembly belongs to the domain
			// where the action runs.
			Sender = sender;
			Parameters = parameters;
			Assembly = assembly;

		}

	}

}
