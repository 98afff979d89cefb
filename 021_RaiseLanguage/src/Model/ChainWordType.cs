/*
 * Word type whose context is always WordContext.Chain.
 */
namespace Raise.Language.Model
{
	public sealed class ChainWordType : WordType
	{
		protected override WordContext context
		{
			get { return WordContext.Chain; }
		}
	}
}
