using System.Collections.Generic;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Language.Model;

namespace Raise.Tests
{
   /// <summary>
   ///This is a test class for GlyphContainerTest and is intended
   ///to contain all GlyphContainerTest Unit Tests
   ///</summary>
   [TestClass()]
   public class GlyphContainerTest
   {
      private TestContext testContextInstance;

      /// <summary>
      /// Gets or sets the test context which provides
      /// information about and functionality for the current test run.
      ///</summary>
      public TestContext TestContext
      {
         get
         {
            return testContextInstance;
         }
         set
         {
            testContextInstance = value;
         }
      }

      /// <summary>
      ///A test for GetAllowedGlyphValues
      ///</summary>
      [TestMethod()]
      public void GetAllowedGlyphValuesTest()
      {
         
         GlyphPool pool;
         IGlyphContainer target;
         IList<string> expectedValues;
         IList<string> values;

         // Register the default glyph containers in the pool
         //
         bool registerDefaultContainers = true;
         pool = new GlyphPool(registerDefaultContainers);

         // Ensure direction glyph items are properly gotten
         //
         target = pool.GetContainer<DirectionGlyph>();
         // The order is not checked; only the count and membership of these four values are.
         expectedValues = new[]
         {
            "Left", "Right","Forward","Backward" 
         };
         values = target.GetAllowedGlyphValues();
         assertListsAreEquivalent( expectedValues , values );

         // Test the same as above for the zero glyph container
         //
         target = pool.GetContainer<ZeroGlyph>();
         expectedValues = new[]
         {
            "Zero"
         };
         values = target.GetAllowedGlyphValues();
         assertListsAreEquivalent( expectedValues , values );
      }

      /// <summary>
      /// Checks the lists hold the same values in any order. With matching counts and membership, a
      /// duplicate in actual can still pass if expected has no duplicates.
      /// </summary>
      void assertListsAreEquivalent( IList<string> expected , IList<string> actual )
      {
         Assert.IsNotNull(expected);
         Assert.IsNotNull(actual);
         Assert.AreEqual( expected.Count , actual.Count );
         foreach (var expectedItem in expected)
         {
            Assert.IsTrue( actual.Contains( expectedItem ) );
         }
      }
   }
}
