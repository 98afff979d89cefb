using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Language.Model;

namespace Raise.Tests
{
   
   
   /// <summary>
   ///This is a test class for WordFabricExtensionsTest and is intended
   ///to contain all WordFabricExtensionsTest Unit Tests
   ///</summary>
   [TestClass()]
   public class WordFabricExtensionsTest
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
      ///A test for CreateWord
      ///</summary>
      [TestMethod()]
      public void CreateWordTest()
      {
         
         // Test if-word creation with keyword construction
         //
         IWordFabric target = new WordFabric(); 
         // A WordData carries the same fields as the positional CreateWord arguments, with the
         // secondary value left null.
         var creationData = new WordData
         {
            WordTypeName = "LookForObject",
            PrimaryGlyphValue = DirectionType.Right.ToString()
            // The secondary value may be omitted as well if it has value "Object"
         };
         IfWord result = target.CreateWord<IfWord>(creationData);
         Assert.AreEqual( creationData.WordTypeName , result.WordType.Name );
         Assert.AreSame( typeof(DirectionGlyph) , result.WordType.PrimaryGlyphType );
         Assert.AreSame( typeof( ObjectGlyph ) , result.WordType.SecondaryGlyphType );
         Assert.AreEqual( WordContext.Code , result.WordType.Context );
         // Priority 20 for this if-word type must stay in step with WordFabricTest.
         Assert.AreEqual( 20, result.WordType.Priority );
         Assert.AreEqual( "Direction" , result.PrimaryGlyph.TypeName );
         Assert.AreEqual( creationData.PrimaryGlyphValue, result.PrimaryGlyph.Value);
         Assert.IsInstanceOfType( result.PrimaryGlyph , typeof( DirectionGlyph ));
         Assert.AreEqual( DirectionType.Right , ( result.PrimaryGlyph as DirectionGlyph ).Value );
         Assert.AreEqual( "Object" , result.SecondaryGlyph.TypeName );
         Assert.IsInstanceOfType( result.SecondaryGlyph , typeof( ObjectGlyph ));
         // "Object" here comes from the default, since creationData never set a secondary value.
         Assert.AreEqual( "Object", result.SecondaryGlyph.Value );
    
      }
   }
}
