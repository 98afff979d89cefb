using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Language.RStates;

namespace Raise.Tests
{
   /// <summary>
   ///This is a test class for RStateMutableContextStateExtensionsTest and is intended
   ///to contain all RStateMutableContextStateExtensionsTest Unit Tests
   ///</summary>
   [TestClass()]
   public class RStateMutableContextStateExtensionsTest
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
      ///A test for Set
      ///</summary>
      [TestMethod()]
      public void SetTest()
      {
         IRStateMutableContextState context = new RStateContext();
         // Both fields get non-default values so a copy that drops either one makes the equality
         // fail.
         IRStateContextState other = new RStateContext
         {
            CurrentChain = CurrentChain.Get("A"),
            ObjectPosition = ObjectPosition.BackwardRight
         };
         // Set copies state into the existing context; the equality below relies on RStateContext
         // comparing by value, not by reference.
         context.Set( other );
         Assert.AreEqual( other , context );

      }
   }
}
