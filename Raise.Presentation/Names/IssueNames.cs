/*
 * Exposes the alpha, beta and release issue templates as read-only static properties. Each one
 * reads the generated resources again on every access, and its getter declares a contract that the
 * result is non-null.
 */
using Raise.Presentation.Properties;

namespace Raise.Presentation.Names
{
  public static class IssueNames
  {
    public static string AlphaTemplate
    {
      get
      {
        string result = Resources.Issue_Template_Alpha;
        System.Diagnostics.Contracts.Contract.Ensures(result != null);
        return result;
      }
    }

    public static string BetaTemplate
    {
      get
      {
        string result = Resources.Issue_Template_Beta;
        System.Diagnostics.Contracts.Contract.Ensures(result != null);
        return result;
      }
    }

    public static string ReleaseTemplate
    {
      get
      {
        string result = Resources.Issue_Template_Release;
        System.Diagnostics.Contracts.Contract.Ensures(result != null);
        return result;
      }
    }
  }
}
