/*
 * Ways a model window can be shown, including emulated OK or Cancel.
 */
using System.Diagnostics.Contracts;

namespace Raise.Presentation.Controls
{
  public enum ModelWindowShowMode
  {
    Normal, Dialog, EmulateOk, EmulateCancel
  }
}
