/*
 * Requires every WordType subclass to return, from its context property, a value that is a defined
 * member of WordContext, so a value cast from an undefined integer breaks the contract.
 */
namespace Raise.Language.Model
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.Contracts;

    [System.Diagnostics.Contracts.ContractClassFor(typeof(WordType))]
    abstract class WordTypeContract : WordType
    {
        private WordTypeContract(string name, Type primaryGlyphType, Type secondaryGlyphType, IEnumerable<Type> alterableStates)
            : base(name, primaryGlyphType, secondaryGlyphType, alterableStates)
        {
        }

        protected override WordContext context
        {
            get
            {
                Contract.Ensures(Enum.IsDefined(typeof(WordContext), Contract.Result<WordContext>()));
                throw new System.NotSupportedException();
            }
        }
    }
}
