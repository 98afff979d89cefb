using System;
using System.Diagnostics.Contracts;
using Ralsavel.CodeDom;
using Ralsavel.Core.Models.MetaData;
using Ralsavel.Core.Models.Verification;
using Ralsavel.Core.SourceCode;
using Ralsavel.ObjectModel;
using Ralsavel.Reflection;

namespace Ralsavel.Core.Models.Code
{
	[Serializable]
	public abstract class Statement : CodeObject
	{
		private readonly string template;

		[NonSerialized]
		private CodeBlock codeBlock;
		private string text;
		private bool textIsChanged;
		[NonSerialized]
		private CodeCheckerResults lastCheckingResults;

		private bool codeBlockIsSet { get { return this.codeBlock != null; } }

		private void setupCodeBlock()
		{
			this.codeBlock = this.template.ToCodeBlock();
		}

		private void AssertCheckerResults(CodeCheckerResults results, VerificationArguments arguments)
		{
			Contract.Requires(results != null);
			Contract.Requires(arguments != null);

			const string messageBegin = "Verification of some Statement failed! Text inside:\r\n{0}\r\n\r\n";

			if (results.Exception != null)
			{
				string messageMiddle = "Verification failed with exception: \r\n{1}";

				throw new FormatException(string.Format(
					messageBegin + messageMiddle, this.Text, results.Exception));
			}

			if (results.HasErrors)
			{
				string messageMiddle = "Verification failed because of code errors:\r\n{1}\r\n";
				throw new FormatException(string.Format(messageBegin + messageMiddle, this.Text, results));
			}
		}

		[ContractInvariantMethod]
		private void ObjectInvariant()
		{
			Contract.Invariant(
				this.TextIsChanged && this.Text != null
				|| !this.TextIsChanged);
		}

		[ModelProperty(Name = "Text")]
		public string Text
		{
			get { return this.text; }
			set
			{
				Contract.Requires(value != null);

				this.textIsChanged = this.textIsChanged || this.Text != value;
				this.text = value;
			}
		}

		[ModelProperty(Name = "UsingNamespaces")]
		public NamespaceCollection UsingNamespaces
		{
			set
			{
				Contract.Requires(value != null);
				Contract.Assert(!this.IsReadOnly || value.IsReadOnly);
#if CONTRACTS_FULL
				if (value == null)
					throw new ArgumentNullException("value");
#endif
			}
		}

		public bool TextIsDefined
		{
			get
			{
				Contract.Ensures(this.Text == null || Contract.Result<bool>());
				return this.Text != null;
			}
		}

		public bool TextIsChanged { get { return this.textIsChanged; } }

		public CodeCheckerResults LastCheckingResults
		{
			get { return this.lastCheckingResults; }
		}

		protected Statement(string template)
		{
			this.template = template;
		}

		protected sealed override void verify(VerificationArguments arguments)
		{
			Contract.Assume(arguments != null);
			Contract.Assume(this.Core != null);

			if (this.TextIsDefined)
			{
				if (this.TextIsChanged || !this.codeBlockIsSet)
				{
					if (!this.codeBlockIsSet)
						this.setupCodeBlock();

					Contract.Assume(this.Text != null);
					Contract.Assume(this.codeBlock != null);
					this.codeBlock.Text = this.Text;
					this.textIsChanged = false;
				}

				CodeCheckerResults results = this.Core.CodeChecker.CheckStatement(this.codeBlock, arguments);
				Contract.Assume(results != null);
				this.AssertCheckerResults(results, arguments);
				this.lastCheckingResults = results;
			}
			else
			{
				this.lastCheckingResults = null;
			}
		}
	}
}
