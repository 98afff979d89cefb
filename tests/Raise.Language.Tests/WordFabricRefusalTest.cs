using System;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Language.Model;

namespace Raise.Language.Tests
{
    [TestClass]
    public class WordFabricRefusalTest
    {
        /// <summary>
        /// A well-formed glyph value that the glyph type does not hold is refused, not turned
        /// into a word.
        /// </summary>
        [TestMethod]
        public void UnknownGlyphValueIsRefused()
        {
            IWordFabric fabric = new WordFabric();

            Assert.ThrowsException<ArgumentException>(() => fabric.CreateWord<ThenWord>(WordTypeNames.Move, "Up"));
            Assert.ThrowsException<ArgumentException>(() => fabric.CreateWord<ThenWord>(WordTypeNames.SetCounter, null, "0"));
            Assert.ThrowsException<ArgumentException>(() => fabric.CreateChainWord("Z"));
        }
    }
}
