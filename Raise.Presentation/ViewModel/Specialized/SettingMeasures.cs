/*
 * Holds the chosen distance, angle and time measures and two angle format strings, and derives the
 * display texts from them on every read. The defaults are centimetre, degree, millisecond, an
 * empty angle text format and the template "{0}". The setters reject null, and
 * AngleMeasureFormatString also rejects any template that MessageHelper does not accept for one
 * parameter. The copy constructor takes all five stored values from another ISettingMeasures.
 */
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using Raise.Measures;
using Raise.ObjectModel;

namespace Raise.Presentation.ViewModel.Specialized
{
  public sealed class SettingMeasures : ISettingMeasures
  {
    IDistanceMeasure distanceMeasure = DistanceMeasures.Centimetre;
    public IDistanceMeasure DistanceMeasure
    {
      get
      {
        IDistanceMeasure result = distanceMeasure;
        Contract.Ensures(result != null);
        return result;
      }
      set
      {
        Contract.Requires(value != null);
        // This explicit check still refuses null in builds where the Contract.Requires call above
        // is compiled out.
        if (value == null)
          throw new System.ArgumentNullException("DistanceMeasure");
        distanceMeasure = value;
      }
    }

    IAngleMeasure angleMeasure = AngleMeasures.Degree;
    public IAngleMeasure AngleMeasure
    {
      get
      {
        IAngleMeasure result = angleMeasure;
        Contract.Ensures(result != null);
        return result;
      }
      set
      {
        Contract.Requires(value != null);
        if (value == null)
          throw new System.ArgumentNullException("AngleMeasure");
        angleMeasure = value;
      }
    }

    ITimeMeasure timeMeasure = TimeMeasures.Millisecond;
    public ITimeMeasure TimeMeasure
    {
      get
      {
        ITimeMeasure result = timeMeasure;
        Contract.Ensures(result != null);
        return result;
      }
      set
      {
        Contract.Requires(value != null);
        if (value == null)
          throw new System.ArgumentNullException("TimeMeasure");
        timeMeasure = value;
      }
    }

    /// <summary>
    /// Read from the current DistanceMeasure each time, so it changes as soon as the measure is
    /// replaced.
    /// </summary>
    public string DistanceMeasureText
    {
      get
      {
        string result = DistanceMeasure.ShortName;
        Contract.Ensures(result != null);
        return result;
      }
    }

    public string AngleMeasureText
    {
      get
      {
        // For example, the template "({0})" gives the angle short name in parentheses, while a
        // template that fails the one-parameter check falls back to the bare short name.
        string result = MessageHelper.TemplateIsValid(AngleMeasureFormatString, paramCount: 1)
          ? string.Format(AngleMeasureFormatString, AngleMeasure.ShortName)
          : AngleMeasure.ShortName;
        Contract.Ensures(result != null);
        return result;
      }
    }

    public string TimeMeasureText
    {
      get
      {
        string result = TimeMeasure.ShortName;
        Contract.Ensures(result != null);
        return result;
      }
    }

    /// <summary>
    /// Kept separate from AngleMeasureFormatString, which is the template that AngleMeasureText
    /// applies.
    /// </summary>
    string angleTextFormat = string.Empty;
    public string AngleTextFormat
    {
      get
      {
        string result = angleTextFormat;
        Contract.Ensures(result != null);
        return result;
      }
      set
      {
        Contract.Requires(value != null);
        if (value == null)
          throw new System.ArgumentNullException("AngleTextFormat");
        angleTextFormat = value;
      }
    }

    /// <summary>
    /// With "{0}", AngleMeasureText is just the short name: a measure whose ShortName is x yields
    /// x.
    /// </summary>
    string angleMeasureFormatString = "{0}";
    public string AngleMeasureFormatString
    {
      get
      {
        string result = angleMeasureFormatString;
        Contract.Ensures(MessageHelper.TemplateIsValid(result, paramCount: 1));
        return result;
      }
      set
      {
        Contract.Requires(MessageHelper.TemplateIsValid(value, paramCount: 1));
        // Guards the template that AngleMeasureText passes to string.Format with a single
        // argument.
        if (!MessageHelper.TemplateIsValid(value, paramCount: 1))
          throw new System.ArgumentException(string.Format("AngleMeasureFormatString property \"{0}\" is not a valid format string.", value));
        angleMeasureFormatString = value;
      }
    }

    public SettingMeasures() { }

    /// <summary>
    /// Copies the five stored settings; the texts are derived from them, so they follow without
    /// being copied.
    /// </summary>
    public SettingMeasures(ISettingMeasures settingMeasures)
    {
      Contract.Requires(settingMeasures != null);

      distanceMeasure = DistanceMeasures.Centimetre;
      angleMeasure = AngleMeasures.Degree;
      timeMeasure = TimeMeasures.Millisecond;
      angleTextFormat = string.Empty;
      angleMeasureFormatString = "{0}";

      // Assigned to the fields directly, so the setters' null and template checks are not applied
      // to the values the source returns.
      distanceMeasure = settingMeasures.DistanceMeasure;
      angleMeasure = settingMeasures.AngleMeasure;
      timeMeasure = settingMeasures.TimeMeasure;
      angleTextFormat = settingMeasures.AngleTextFormat;
      angleMeasureFormatString = settingMeasures.AngleMeasureFormatString;
    }
  }
}
