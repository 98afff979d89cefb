using System.Runtime.CompilerServices;

namespace Ralsavel.Core.SourceCode
{
    public class CodeCheckerOptions
    {
        // private fields
        private bool removeCommentsMode, absorbLinesMode;
        private char? quoteSubstituteChar;
        private CodeCheckerRegionOptions regions;

        // protected properties & methods
        protected bool IsInitializing { get; set; }
        protected void CheckReadOnly()
        {
            if (this.IsReadOnly)
                throw CodeCheckerException.CreateReadOnlyException(this);
        }

        // public properties
        public bool IsReadOnly { get; private set; }
        public CodeCheckerRegionOptions Regions { get { return this.regions; } }

        public bool RemoveCommentsMode
        {
            get { return this.removeCommentsMode; }
            set
            {
                this.CheckReadOnly();
                if (value == this.removeCommentsMode) return;
                this.removeCommentsMode = value;
            }
        }
        public bool AbsorbLinesMode
        {
            get { return this.absorbLinesMode; }
            set
            {
                this.CheckReadOnly();
                if (value == this.absorbLinesMode) return;
                this.absorbLinesMode = value;
            }
        }
        public char? QuoteSubstituteChar
        {
            get { return this.quoteSubstituteChar; }
            set
            {
                this.CheckReadOnly();
                if (value == this.quoteSubstituteChar) return;
                this.quoteSubstituteChar = value;
            }
        }

        // it is used to calculate if the new string in results must be generated
        public bool NeedStringGeneration
        {
            get { return this.removeCommentsMode || this.absorbLinesMode || this.quoteSubstituteChar != null; }
        }

        // constructors
        public CodeCheckerOptions(bool removeCommentsMode = false, bool absorbLinesMode = false, char? quoteSubstituteChar = null,
            CodeCheckerRegionOptions regions = null, bool isReadOnly = false)
        {
#if DEBUG
            this.IsInitializing = true;
#endif
            this.RemoveCommentsMode = removeCommentsMode;
            this.AbsorbLinesMode = absorbLinesMode;
            this.QuoteSubstituteChar = quoteSubstituteChar;
            this.regions = regions ?? new CodeCheckerRegionOptions();
#if DEBUG
            this.IsInitializing = false;
#endif
            this.IsReadOnly = isReadOnly;
        }
        public CodeCheckerOptions(CodeCheckerOptions options, bool isReadOnly = false)
        {
            this.regions = new CodeCheckerRegionOptions();
            this.Setup(options);
            this.IsReadOnly = isReadOnly;
        }

        // methods
        public void Setup(bool removeCommentsMode = false, bool absorbLinesMode = false, char? quoteSubstituteChar = null,
            CodeCheckerRegionOptions regions = null)
        {
            this.CheckReadOnly();
            this.removeCommentsMode = removeCommentsMode;
            this.absorbLinesMode = absorbLinesMode;
            this.quoteSubstituteChar = quoteSubstituteChar;
            if (regions != null)
                this.regions.Setup(regions);
        }
        public void Setup(CodeCheckerOptions options)
        {
            this.Setup(removeCommentsMode: options.RemoveCommentsMode, absorbLinesMode: options.AbsorbLinesMode,
                quoteSubstituteChar: options.QuoteSubstituteChar, regions: options.Regions);
        }
    }
}
