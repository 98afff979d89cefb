using System;
using System.CodeDom.Compiler;
using System.Diagnostics.CodeAnalysis;
using Microsoft.CSharp;

namespace Ralsavel.Core.SourceCode
{
	/// <summary>
	/// Представляет класс, определяющий блок исходного кода при помощи C# (CSharp), а также его разбор.
	/// </summary>
	public sealed class CodeCSharpBlock : CodeBlock
	{
		/// <summary>
		/// Преобразовывает входную строку в экземпляр <see cref="CodeCSharpBlock"/>, эквивалентный входному значению.
		/// </summary>
		/// <param name="sourceString">Строковое значение для преобразования.</param>
		/// <returns>Экземпляр <see cref="CodeCSharpBlock"/>, конвертированный из строкового значения
		/// <paramref name="sourceString"/>.</returns>
		public static explicit operator CodeCSharpBlock(string sourceString)
		{
			// An explicit cast with no template.
			return new CodeCSharpBlock(sourceString);
		}

		/// <summary>
		/// Создает CSharp-провайдер для кода.
		/// </summary>
		/// <returns>Реализация CSharp-провайдера для кода.</returns>
		private static CodeDomProvider getCSharpCodeProvider()
		{
			// A new provider is created on each call and is not shared between blocks.
			return new CSharpCodeProvider();
		}

		/// <summary>
		/// Создает экземпляр <see cref="CodeCSharpBlock"/> и инициализирует его свойство
		/// <see cref="CodeObject.SourceString"/>, задавая начальные параметры "анализируемой" областей.
		/// </summary>
		/// <param name="sourceString">Исходная строка для установки ее свойству
		/// <see cref="CodeObject.SourceString"/>.</param>
		/// <param name="template">Init. <see cref="CodeObject.Template"/>.</param>
		public CodeCSharpBlock(string sourceString, string template = null)
			: base(getCSharpCodeProvider(), sourceString, template)
		{
		}

		/// <summary>
		/// В производном классе, извлекает строковые директивы константы в исходный код.
		/// </summary>
		/// <param name="sourceString">Исходная строка для разбора.</param>
		/// <returns>Результаты разборки директив исходного кода.</returns>
		protected override CodeDirectiveExtractorResults extractConstDirectives(string sourceString)
		{
			// Delegates to the C#-specific extractor, so directive parsing follows C# syntax.
			return CodeDirectiveExtractor.ExtractConstDirectives(sourceString);
		}

		/// <summary>
		/// В производном классе, извлекает строковые директивы подключения в исходный код.
		/// </summary>
		/// <param name="sourceString">Исходная строка для разбора.</param>
		/// <returns>Результаты разборки директив исходного кода.</returns>
		protected override CodeDirectiveExtractorResults extractUsingDirectives(string sourceString)
		{
			return CodeDirectiveExtractor.ExtractUsingDirectives(sourceString);
		}

		/// <summary>
		/// В производном классе, выполняет поиск переменных в исходном коде.
		/// </summary>
		/// <param name="sourceString">Исходная строка для анализа и поиска переменных.</param>
		/// <param name="varPrefix">Префикс переменной.</param>
		/// <returns>Результаты поиска переменных.</returns>
		protected override CodeVarFinderResults findVars(string sourceString, string varPrefix)
		{
			return CodeVarFinder.FindCSharpVars(sourceString, varPrefix);
		}

		/// <summary>
		/// В производном классе, создает экземпляр <see cref="CodeChecker"/> в исходном коде.
		/// </summary>
		/// <param name="sourceString">Исходный код для анализа.</param>
		/// <param name="options">Настройки проверки кода.</param>
		/// <returns>Экземпляр <see cref="CodeChecker"/> в исходном коде.</returns>
		protected override CodeChecker getCodeChecker(string sourceString, CodeCheckerOptions options)
		{
			// The checker is built from the SourceString property, not from the sourceString
			// argument.
			return CodeChecker.CreateCSharpChecker(SourceString, options);
		}

		/// <summary>
		/// В производном классе, возвращает директиву подключения.
		/// </summary>
		/// <param name="item">Строка подключения.</param>
		/// <returns>Директива подключения в исходном коде.</returns>
		[SuppressMessage("Microsoft.Design", "CA1062:ValidateArgumentsOfPublicMethods")]
		protected override string getUsingDirective(string item)
		{
			// Example: "System.Linq" becomes "using System.Linq;".
			return String.Format("using {0};", item);
		}

		/// <summary>
		/// В производном классе, создает генератор исходного кода на текущем языке программирования.
		/// </summary>
		/// <returns>Экземпляр <see cref="CodeDomProvider"/>.</returns>
		protected override CodeDomProvider getCodeProvider()
		{
			// Returns a new C# provider, the same way the constructor gets one.
			return getCSharpCodeProvider();
		}
	}
}
