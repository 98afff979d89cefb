/*
 * Empty contract class for IWordFabric; its private constructor blocks instantiation and outside
 * subclassing.
 */
using System.Diagnostics.Contracts;

namespace Raise.Language.Model
{
	[ContractClassFor(typeof(IWordFabric))]
	internal abstract class IWordFabricContract : IWordFabric
	{
		private IWordFabricContract()
		{
		}
	}
}
