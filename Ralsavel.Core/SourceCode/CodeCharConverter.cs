/*
 * Wraps one char and renders it as C# escape text, with implicit conversions to and from char and
 * to string so it can stand wherever either is expected.
 */
namespace Ralsavel.Core.SourceCode
{
	public struct CodeCharConverter
	{
		private char value;

		public char Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}

		public static implicit operator CodeCharConverter(char value)
		{
			return new CodeCharConverter(value);
		}

		public static implicit operator char(CodeCharConverter value)
		{
			return value.Value;
		}

		public static implicit operator string(CodeCharConverter value)
		{
			return value.ToString();
		}

		public CodeCharConverter(char value)
		{
			this.value = value;
		}

		/// <summary>
		/// Only the seven listed control characters become two-character escapes, so '\n' gives the
		/// text \n; backslash, quotes and every other character come back unchanged.
		/// </summary>
		public override string ToString()
		{
			switch (this.Value)
			{
				case '\a':
					return @"\a";
				case '\b':
					return @"\b";
				case '\n':
					return @"\n";
				case '\r':
					return @"\r";
				case '\t':
					return @"\t";
				case '\v':
					return @"\v";
				case '\f':
					return @"\f";
				default:
					return this.Value.ToString();
			}
		}
	}
}
