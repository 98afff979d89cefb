using System;

namespace Ralsavel.Core.SourceCode
{
    public class CodeCheckerRegionOptions
    {
        // private fields
        private CodeCheckerRegionFixMode singleLineCommentFixMode, multiLineCommentFixMode,
            quoteFixMode, scopeFixMode;

        // protected properties & methods
        protected bool IsInitializing { get; set; }
        protected void CheckReadOnly()
        {
            if (this.IsReadOnly)
                throw CodeCheckerException.CreateReadOnlyException(this);
        }

        // public properties
        public bool IsReadOnly { get; private set; }

        public CodeCheckerRegionFixMode SingleLineCommentFixMode
        {
            get { return this.singleLineCommentFixMode; }
            set
            {
                this.CheckReadOnly();
                this.singleLineCommentFixMode = value;
            }
        }
        public CodeCheckerRegionFixMode MultiLineCommentFixMode
        {
            get { return this.multiLineCommentFixMode; }
            set
            {
                this.CheckReadOnly();
                this.multiLineCommentFixMode = value;
            }
        }
        public CodeCheckerRegionFixMode QuoteFixMode
        {
            get { return this.quoteFixMode; }
            set
            {
                this.CheckReadOnly();
                this.quoteFixMode = value;
            }
        }
        public CodeCheckerRegionFixMode ScopeFixMode
        {
            get { return this.scopeFixMode; }
            set
            {
                this.CheckReadOnly();
                this.scopeFixMode = value;
            }
        }

        // constructors
        public CodeCheckerRegionOptions(CodeCheckerRegionFixMode singleLineCommentFixMode = CodeCheckerRegionFixMode.None,
            CodeCheckerRegionFixMode multiLineCommentFixMode = CodeCheckerRegionFixMode.None,
            CodeCheckerRegionFixMode quoteFixMode = CodeCheckerRegionFixMode.None,
            CodeCheckerRegionFixMode scopeFixMode = CodeCheckerRegionFixMode.None,
            bool isReadOnly = false)
        {
#if DEBUG
            this.IsInitializing = true;
#endif
            this.SingleLineCommentFixMode = singleLineCommentFixMode;
            this.MultiLineCommentFixMode = multiLineCommentFixMode;
            this.QuoteFixMode = quoteFixMode;
            this.ScopeFixMode = scopeFixMode;
#if DEBUG
            this.IsInitializing = false;
#endif
            this.IsReadOnly = isReadOnly;
        }
        public CodeCheckerRegionOptions(CodeCheckerRegionOptions options, bool isReadOnly = false)
        {
            this.Setup(options);
            this.IsReadOnly = isReadOnly;
        }

        // methods
        public CodeCheckerRegionFixMode GetFixMode(CodeRegionFixType fixType)
        {
            switch (fixType)
            {
                case CodeRegionFixType.Normal:
                    return default(CodeCheckerRegionFixMode);
                case CodeRegionFixType.SingleLineComment:
                    return this.singleLineCommentFixMode;
                case CodeRegionFixType.MultiLineComment:
                    return this.multiLineCommentFixMode;
                case CodeRegionFixType.Quote:
                    return this.quoteFixMode;
                case CodeRegionFixType.Scope:
                    return this.scopeFixMode;
                default:
                    throw new ArgumentException("Invalid code region fix type", "fixType");
            }
        }
        public void SetFixMode(CodeRegionFixType fixType, CodeCheckerRegionFixMode value)
        {
            this.CheckReadOnly();
            switch (fixType)
            {
                case CodeRegionFixType.SingleLineComment:
                    this.singleLineCommentFixMode = value;
                    break;
                case CodeRegionFixType.MultiLineComment:
                    this.multiLineCommentFixMode = value;
                    break;
                case CodeRegionFixType.Quote:
                    this.quoteFixMode = value;
                    break;
                case CodeRegionFixType.Scope:
                    this.scopeFixMode = value;
                    break;
                default:
                    throw new ArgumentException("Invalid code region fix type", "fixType");
            }
        }
        public void Setup(CodeCheckerRegionFixMode singleLineCommentFixMode = CodeCheckerRegionFixMode.None,
            CodeCheckerRegionFixMode multiLineCommentFixMode = CodeCheckerRegionFixMode.None,
            CodeCheckerRegionFixMode quoteFixMode = CodeCheckerRegionFixMode.None,
            CodeCheckerRegionFixMode scopeFixMode = CodeCheckerRegionFixMode.None)
        {
            this.CheckReadOnly();
            this.SingleLineCommentFixMode = singleLineCommentFixMode;
            this.MultiLineCommentFixMode = multiLineCommentFixMode;
            this.QuoteFixMode = quoteFixMode;
            this.ScopeFixMode = scopeFixMode;
        }
        public void Setup(CodeCheckerRegionOptions options)
        {
            this.Setup(singleLineCommentFixMode: options.SingleLineCommentFixMode,
                multiLineCommentFixMode: options.MultiLineCommentFixMode,
                quoteFixMode: options.QuoteFixMode,
                scopeFixMode: options.ScopeFixMode);
        }
    }
}
