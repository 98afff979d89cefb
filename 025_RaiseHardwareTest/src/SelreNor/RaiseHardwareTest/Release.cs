/*
 * Holds the application's release type and the version string of the assembly that contains
 * ApplicationHelper. The release type can be set only once, and reading it before then gives
 * Nightly.
 */
using SelreNor.Raise.Presentation.Names;
using SelreNor.RaiseHardwareTest.Properties;
using System;
using System.Reflection;

namespace SelreNor.RaiseHardwareTest
{
  public static class Release
  {
    #region Variables
    private static readonly String version = Assembly.GetAssembly(typeof(ApplicationHelper)).GetName().Version.ToString();
    #endregion

    #region Properties
    private static ReleaseType? _type;
    public static ReleaseType Type
    {
      // Reading the type while it is unset returns Nightly but leaves _type null, so a later set
      // is still allowed.
      get { return _type ?? ReleaseType.Nightly; }
      set
      {
        // A second set throws even when it passes the same value as the first.
        if (_type != null)
          throw new System.InvalidOperationException(String.Format(Resources.Exception_ReleaseTypeWasSet, _type.ToString()));

        _type = value;
      }
    }

    public static String VersionTemplate
    { get { return ReleaseTypeNames.GetVersionTemplate(Type); } }

    public static String Version
    { get { return version; } }
    #endregion
  }
}
