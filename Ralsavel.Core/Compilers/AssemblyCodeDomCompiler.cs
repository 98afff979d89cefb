using System;
using System.Collections.Generic;
using System.CodeDom;

namespace Ralsavel.Core.Compilers
{
	/// <summary>
	/// Compiles CodeDOM units of type TUnit through CodeDomCompilerMarshalByRef, which is created
	/// in the compiler's domain.
	/// </summary>
	public class AssemblyCodeDomCompiler<TUnit> : AssemblyAppDomainCompiler<TUnit, CodeDomCompilerMarshalByRef<TUnit>>
	{

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblyCodeDomCompiler&lt;TUnit&gt;"/>.
		/// </summary>
		/// <param name="name">Имя компилятора.</param>
		/// <param name="appDomain">Домен приложения, в котором происходит компиляция.</param>
		/// <param name="units">Исходные блоки компилируемого класса.</param>
		public AssemblyCodeDomCompiler(string name, AppDomain appDomain, params TUnit[] units) : base(name, appDomain, units) {}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblyCodeDomCompiler&lt;TUnit&gt;"/>.
		/// </summary>
		/// <param name="name">Имя компилятора.</param>
		public AssemblyCodeDomCompiler(string name) : base(name) {}

		/// <summary>
		/// Добавляет исходники, которые будут компилироваться при компиляции данного класса.
		/// </summary>
		/// <param name="units">Исходники для добавления.</param>
		public void AddUnits(params TUnit[] units)
		{

			// A null array makes AddRange throw; the units are only sent to the remote compiler on
			// the next Compile.
			Parameters.Units.AddRange(units);

		}

	}

	/// <summary>
	/// Предоставляет функции компиляции сборок .NET из объектной модели CodeDom.
	/// </summary>
	public sealed class AssemblyCodeDomCompiler : AssemblyCodeDomCompiler<object>
	{

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblyCodeDomCompiler"/>.
		/// </summary>
		/// <param name="name">Имя компилятора.</param>
		/// <param name="appDomain">Домен приложения, в котором происходит компиляция.</param>
		/// <param name="units">Исходники компилируемого класса.</param>
		public AssemblyCodeDomCompiler(string name, AppDomain appDomain, params CodeCompileUnit[] units) : base(name, appDomain, (object[])units) {}

		/// <summary>
		/// Инициализирует новый экземпляр класса <see cref="Ralsavel.Core.Compilers.AssemblyCodeDomCompiler"/>.
		/// </summary>
		/// <param name="name">Имя компилятора.</param>
		public AssemblyCodeDomCompiler(string name) : base(name) {}

	}

}
