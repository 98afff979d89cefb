/*
 * Checks that WordFabric turns a word type name plus primary and secondary glyph value strings
 * into a typed word whose WordType metadata and glyph objects match. One fabric instance builds
 * three word kinds in sequence: an if-word named LookForObject, a then-word named MoveTwice and a
 * chain-word named ChainName. The glyph key variables are never passed to CreateWord; they only
 * hold the TypeName each created glyph is expected to report. The if-word is built twice, once
 * with a null and once with an explicit secondary value, and both must give the same result.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Language.Model;

namespace Raise.Tests
{
   
   
   /// <summary>
   ///This is a test class for WordFabricTest and is intended
   ///to contain all WordFabricTest Unit Tests
   ///</summary>
   [TestClass()]
   public class WordFabricTest
   {
      /// <summary>
      /// Backing field for TestContext, which the test framework assigns before the test runs.
      /// </summary>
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
         // Test if-word creation
         //
         WordFabric target = new WordFabric(); 
         string wordName = "LookForObject";
         string primaryGlyphKey = "Direction";
         string primaryGlyphValue = DirectionType.Right.ToString();
         string secondaryGlyphKey = "Object";
         string secondaryGlyphValue = null; // <- implicit variable object selection
         // The generic argument fixes the returned word class, while the name selects the word
         // type whose glyph classes the two strings are turned into.
         IfWord result = target.CreateWord<IfWord>(wordName,primaryGlyphValue,secondaryGlyphValue);
         Assert.AreEqual( wordName,result.WordType.Name );
         Assert.AreSame( typeof(DirectionGlyph) , result.WordType.PrimaryGlyphType );
         Assert.AreSame( typeof( ObjectGlyph ) , result.WordType.SecondaryGlyphType );
         Assert.AreEqual( WordContext.Code , result.WordType.Context );
         // Priority 20 and the Code context are expected for this word type in both calls,
         // regardless of the values passed.
         Assert.AreEqual( 20, result.WordType.Priority );
         Assert.AreEqual( primaryGlyphKey , result.PrimaryGlyph.TypeName );
         Assert.AreEqual( primaryGlyphValue, result.PrimaryGlyph.Value);
         Assert.IsInstanceOfType( result.PrimaryGlyph , typeof( DirectionGlyph ));
         // The text value must round-trip: the glyph reports the same string it was given and also
         // holds DirectionType.Right as its typed value.
         Assert.AreEqual( DirectionType.Right , ( result.PrimaryGlyph as DirectionGlyph ).Value );
         Assert.AreEqual( secondaryGlyphKey , result.SecondaryGlyph.TypeName );
         Assert.IsInstanceOfType( result.SecondaryGlyph , typeof( ObjectGlyph ));
         // With a null secondary value, an ObjectGlyph holding "Object" is still created, so null
         // acts as an implicit choice of that value.
         Assert.AreEqual( "Object", result.SecondaryGlyph.Value );
         //
         // Repeat with explicit secondary glyph definition
         secondaryGlyphValue = "Object";
         // Passing "Object" explicitly must produce the same word as the null case, which the
         // repeated assertions check one by one.
         result = target.CreateWord<IfWord>(wordName,primaryGlyphValue,secondaryGlyphValue);
         Assert.AreEqual( wordName,result.WordType.Name );
         Assert.AreSame( typeof(DirectionGlyph) , result.WordType.PrimaryGlyphType );
         Assert.AreSame( typeof( ObjectGlyph ) , result.WordType.SecondaryGlyphType );
         Assert.AreEqual( WordContext.Code , result.WordType.Context );
         Assert.AreEqual( 20, result.WordType.Priority );
         Assert.AreEqual( primaryGlyphKey , result.PrimaryGlyph.TypeName );
         Assert.AreEqual( primaryGlyphValue, result.PrimaryGlyph.Value);
         Assert.IsInstanceOfType( result.PrimaryGlyph , typeof( DirectionGlyph ));
         Assert.AreEqual( DirectionType.Right , ( result.PrimaryGlyph as DirectionGlyph ).Value );
         Assert.AreEqual( secondaryGlyphKey , result.SecondaryGlyph.TypeName );
         Assert.IsInstanceOfType( result.SecondaryGlyph , typeof( ObjectGlyph ));
         Assert.AreEqual( "Object", result.SecondaryGlyph.Value );




         // Test then-word creation
         //
         wordName = "MoveTwice";
         primaryGlyphKey = "Direction";
         // default(DirectionType) is the enum's zero value as text; the typed-value assertion
         // below confirms it parses back to that same default.
         primaryGlyphValue = default (DirectionType).ToString();
         secondaryGlyphKey = "Direction";
         secondaryGlyphValue = DirectionType.Backward.ToString();
         ThenWord thenWord = target.CreateWord<ThenWord>(wordName,primaryGlyphValue,secondaryGlyphValue);
         Assert.AreEqual( wordName,thenWord.WordType.Name );
         Assert.AreSame( typeof(DirectionGlyph) , thenWord.WordType.PrimaryGlyphType );
         Assert.AreSame( typeof(DirectionGlyph) , thenWord.WordType.SecondaryGlyphType );
         // Then-words report the Model context rather than Code, and their priority is not checked
         // here.
         Assert.AreEqual( WordContext.Model , thenWord.WordType.Context );
         Assert.AreEqual( primaryGlyphKey , thenWord.PrimaryGlyph.TypeName );
         Assert.AreEqual( primaryGlyphValue, thenWord.PrimaryGlyph.Value);
         Assert.IsInstanceOfType( thenWord.PrimaryGlyph , typeof( DirectionGlyph ));
         Assert.AreEqual( default (DirectionType), ( thenWord.PrimaryGlyph as DirectionGlyph ).Value );
         Assert.AreEqual( secondaryGlyphKey , thenWord.SecondaryGlyph.TypeName );
         Assert.AreEqual( secondaryGlyphValue , thenWord.SecondaryGlyph.Value );
         Assert.IsInstanceOfType( thenWord.SecondaryGlyph , typeof( DirectionGlyph ));
         Assert.AreEqual( DirectionType.Backward , ( thenWord.SecondaryGlyph as DirectionGlyph ).Value );



         // Test chain-word creation
         //
         wordName = "ChainName";
         primaryGlyphKey = "Chain";
         primaryGlyphValue = "A";
         secondaryGlyphKey = null; //  <- explicit null glyph definition
         secondaryGlyphValue = null; // <- implicit null glyph definition
         // The chain word type declares only a primary glyph, so a null secondary value leaves
         // SecondaryGlyph null instead of producing a default glyph.
         ChainWord result2 = target.CreateWord<ChainWord>(wordName,primaryGlyphValue,secondaryGlyphValue);
         Assert.AreEqual( wordName,result2.WordType.Name );
         Assert.AreSame( typeof(ChainGlyph) , result2.WordType.PrimaryGlyphType );
         Assert.IsNull( result2.WordType.SecondaryGlyphType );
         // Chain words report the Path context, distinct from the Code and Model contexts of the
         // other two word kinds.
         Assert.AreEqual( WordContext.Path, result2.WordType.Context );
         Assert.AreEqual( primaryGlyphKey , result2.PrimaryGlyph.TypeName );
         Assert.AreEqual( primaryGlyphValue, result2.PrimaryGlyph.Value);
         Assert.IsInstanceOfType( result2.PrimaryGlyph , typeof( ChainGlyph ));
         Assert.IsNull( result2.SecondaryGlyph );
      }
   }
}
