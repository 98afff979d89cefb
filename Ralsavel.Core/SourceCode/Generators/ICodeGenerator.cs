/*
 * Declares a code generator that writes code into a StringBuilder or returns it as a string. Its
 * code blocks can be returned as an array or appended to a caller's list.
 */
using System.Collections.Generic;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
    public interface ICodeGenerator
    {
        void GenerateCode(StringBuilder builder);
        string GenerateCode();
        CodeBlock[] GetCodeBlocks(bool removeEmptyBlocks = false);
        void GetCodeBlocks(List<CodeBlock> blocks);
    }
}
