using System;
using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Блок геттера или сеттера свойства.
	/// </summary>
	public sealed class CodePropertyBlock : CodeItem, ICodeBlockContainer
	{
		/// <summary>
		/// Задаёт блок кода, объединённый в данную строку.
		/// </summary>
		public CodeBlock CodeBlock { get; private set; }

		/// <summary>
		/// Указывает тип доступа сеттера или геттера.
		/// </summary>
		public CodeAccessModifier Access { get; private set; }

		/// <summary>
		/// Создаёт объект <see cref="CodePropertyBlock"/> из указанного объекта <see cref="CodeBlock"/>, используя для него модификатор доступа <see cref="CodeAccessModifier.Default"/>.
		/// </summary>
		/// <param name="codeBlock">Объект <see cref="CodeBlock"/>, приводимый к типу <see cref="CodePropertyBlock"/>.</param>
		/// <returns>Новый объект <see cref="CodePropertyBlock"/>, содержащий <paramref name="codeBlock"/>.</returns>
		public static implicit operator CodePropertyBlock(CodeBlock codeBlock)
		{
			// This implicit conversion lets a plain CodeBlock be passed wherever a property
			// accessor is expected, and it always gets the Default access modifier.
			return new CodePropertyBlock(codeBlock);
		}

		/// <summary>
		/// Инициализирует новый экземпляр <see cref="CodePropertyBlock"/> и указывает модификатор доступа и указанный блок кода.
		/// </summary>
		/// <param name="codeBlock">Задаёт блок кода, объединённый в текущую строку.</param>
		/// <param name="accessModifier">Модификатор доступа блока.</param>
		public CodePropertyBlock(CodeBlock codeBlock = null, CodeAccessModifier accessModifier = CodeAccessModifier.Default)
		{
			// A null block is accepted here. Handling it is left to GenerateBlockCode during
			// generation and to the consumer of getCodeBlocks.
			CodeBlock = codeBlock;
			Access = accessModifier;
		}

		/// <summary>
		/// Вызывает этот метод для генерации кода, соответствующего текущему объекту <see cref="CodeObject"/>, производному от <see cref="ICodeGeneratable"/>.
		/// При переопределении в производном классе, генерирует код, соответствующий текущему объекту <see cref="CodeObject"/>, производному от <see cref="ICodeGeneratable"/>.
		/// </summary>
		/// <param name="builder">Экземпляр класса <see cref="StringBuilder"/>, используемый для сбора вывода, генерируемого при вызове метода <see cref="ICodeGeneratable.GenerateCode(StringBuilder)"/>.</param>
		/// <exception cref="RalsavelModelException">Вызов <see cref="CodeItem.GenerateCode(StringBuilder)">GenerateCode</see> расценивается как частный случай <see cref="CodeGeneratableOperations.NonrecurringCodeGeneration">неповторяющейся операции</see>. Поэтому, если между вызовами <see cref="CodeItem.GenerateCode(StringBuilder)">GenerateCode</see> и <see cref="FlushCodeGeneration"/> у данного объекта <see cref="CodeItem"/> был вызван метод <see cref="CreateClone"/>, и параметр <see lang="out"/>&#160;<paramref name="generationType"/> вернул значение <see cref="CodeGenerationType.Nonrecurring"/>, класс <see cref="CodeItem"/>, его производный тип или тип, реализующий интерфейс <see cref="ICodeGeneratable"/>, выбрасывает исключение <see cref="RalsavelModelException"/>.</exception>
		protected override void generateCode(StringBuilder builder)
		{
			// Only the body is generated here. The access modifier and the get/set keyword are
			// written by GeneratePropertyBlockCode before it calls GenerateCode.
			GenerateBlockCode(builder, CodeBlock, true);
		}

		/// <summary>
		/// Вызывает этот метод для получения блоков кода, объект <see cref="CodeBlock"/>, содержащихся в текущем экземпляре <see cref="ICodeGeneratable"/>, в вызывающие элементы переопределяющего метода. При переопределении в производном классе, получает блоки кода, объект <see cref="CodeBlock"/>, содержащихся в текущем экземпляре <see cref="ICodeGeneratable"/>, в вызывающие элементы переопределяющего метода.
		/// </summary>
		/// <param name="blocks">Объект <see cref="List{T}"/>, в который добавляются блоки объекта <see cref="CodeBlock"/>.</param>
		protected override void getCodeBlocks(List<CodeBlock> blocks)
		{
			// The block is added even when it is null, so a list collected from several containers
			// can contain null entries.
			blocks.Add(CodeBlock);
			base.getCodeBlocks(blocks);
		}

		/// <summary>
		/// Генерирует часть <see cref="CodeProperty"/> вида <c><b>get</b> { ... }</c> или <c><b>set</b> { ... }</c> и записывает полученный код в переданный объект <see cref="StringBuilder"/>.
		/// </summary>
		/// <param name="builder">Объект <see cref="StringBuilder"/>, в который записывается сгенерированный код.</param>
		/// <param name="block">Генерируемый блок.</param>
		/// <param name="isGet">Значение <see langword="true"/>, если текущий блок отвечает за геттер свойства; иначе, = <see langword="false"/>, если данный блок отвечает за сеттер свойства.</param>
		/// <remarks>
		/// Использование
		/// <row>
		/// <c>public <see cref="Int32"/> Count</c>
		/// </row>
		/// <row>
		/// <c>{</c>
		/// </row>
		/// <row>
		/// <see cref="GeneratePropertyBlockCode(StringBuilder, CodePropertyBlock, bool)">&#160; &#160; GeneratePropertyBlockCode(builder, new CodePropertyBlock(getBlock), true);</see>
		/// </row>
		/// <row>
		/// <see cref="GeneratePropertyBlockCode(StringBuilder, CodePropertyBlock, bool)">&#160; &#160; GeneratePropertyBlockCode(builder, new CodePropertyBlock(setBlock, CodeAccessModifier.Internal), false);</see>
		/// </row>
		/// <row>
		/// <c>}</c>
		/// </row>
		/// </remarks>
		public static void GeneratePropertyBlockCode(StringBuilder builder, CodePropertyBlock block, bool isGet)
		{
			// Both checks run before anything is appended, so a failed call leaves the builder
			// untouched.
			if (builder == null)
				throw new ArgumentNullException("builder");

			if (block == null)
				throw new ArgumentNullException("block");

			// The space follows the access text whether or not that text is empty. With the
			// Default modifier the line may therefore start with a space before "get" or "set".
			GenerateAccessCode(builder, block.Access);
			builder.Append(' ');

			// The keyword is followed by a line break, so the braces of the block appear on the
			// next line, matching the layout shown in the remarks.
			if (isGet)
				builder.AppendLine("get");
			else
				builder.AppendLine("set");

			// Going through GenerateCode rather than generateCode keeps the base class's
			// once-per-generation bookkeeping described for CodeItem.
			block.GenerateCode(builder);
		}
	}
}
