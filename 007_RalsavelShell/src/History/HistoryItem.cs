/*
 * Base class for history entries bound to a step and a display mode. Subclasses supply the message
 * text, and GetMessage returns a stored override once before it falls back to the computed text.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Ralsavel.Shared;
using Ralsavel.Shell.Messages;

namespace Ralsavel.Shell.History
{
  public abstract class HistoryItem : IHistoryItem
  {
    #region Fields
    private readonly HistoryMode mode;
    private readonly Step step;
    #endregion Fields

    #region Constructors
    protected HistoryItem(Step step, HistoryMode mode)
    {
      Contract.Requires<ArgumentNullException>(step != null);

      this.mode = mode;
      this.step = step;
    }
    #endregion Constructors
    
    #region Properties
    public DateTime DateTime { get; private set; }

    protected HistoryMode Mode
    {
      get
      {
        return this.mode;
      }
    }

    protected string SavedMessage { get; set; }

    public Step Step
    {
      get
      {
        return this.step;
      }
    }
    #endregion Properties

    #region Methods
    public string GetMessage()
    {
      // A set SavedMessage is returned once and then cleared, so the next call recomputes through
      // getMessage; for example, a saved "x" gives "x" now and the computed text on the next call.
      string result = this.SavedMessage ?? this.getMessage();
      this.SavedMessage = null;
      return result;
    }
    #endregion Methods
    #region External methods
    protected abstract string getMessage();
    #endregion External methods
  }
}
