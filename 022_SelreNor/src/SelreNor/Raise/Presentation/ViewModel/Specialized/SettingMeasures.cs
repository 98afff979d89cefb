/*
 * A mutable holder for the chosen distance, angle and time units, plus two angle format strings.
 * The defaults are centimetre, degree, millisecond, an empty text format and "{0}". The setters
 * reject null, and the AngleMeasureFormatString setter also rejects any string that
 * MessageHelper.TemplateIsValid refuses. The Text properties derive display strings from each
 * measure's ShortName every time they are read.
 */
using System;
using SelreNor.Raise.Measures;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace SelreNor.Raise.Presentation.ViewModel.Specialized
{
    public sealed class SettingMeasures : ISettingMeasures
    {
        public SettingMeasures()
        { }

        /// <summary>
        /// Copies the five stored values straight into the fields, skipping the setters' checks, so
        /// whatever the source returns is kept. A null argument throws NullReferenceException. The
        /// Text properties are not copied because they are computed from these values.
        /// </summary>
        public SettingMeasures(ISettingMeasures settingMeasures)
        {
            distanceMeasure = settingMeasures.DistanceMeasure;
            angleMeasure = settingMeasures.AngleMeasure;
            timeMeasure = settingMeasures.TimeMeasure;
            angleTextFormat = settingMeasures.AngleTextFormat;
            angleMeasureFormatString = settingMeasures.AngleMeasureFormatString;
        }

        private IDistanceMeasure distanceMeasure = DistanceMeasures.Centimetre;

        public IDistanceMeasure DistanceMeasure
        {
            get { return distanceMeasure; }
            set
            {
                if (value == null) throw new ArgumentNullException("DistanceMeasure");
                distanceMeasure = value;
            }
        }

        private IAngleMeasure angleMeasure = AngleMeasures.Degree;

        public IAngleMeasure AngleMeasure
        {
            get { return angleMeasure; }
            set
            {
                if (value == null) throw new ArgumentNullException("AngleMeasure");
                angleMeasure = value;
            }
        }

        private ITimeMeasure timeMeasure = TimeMeasures.Millisecond;

        public ITimeMeasure TimeMeasure
        {
            get { return timeMeasure; }
            set
            {
                if (value == null) throw new ArgumentNullException("TimeMeasure");
                timeMeasure = value;
            }
        }

        /// <summary>
        /// Recomputed on every read, so it follows the current DistanceMeasure.
        /// </summary>
        public string DistanceMeasureText
        {
            get { return DistanceMeasure.ShortName; }
        }

        public string AngleMeasureText
        {
            get
            {
                // Uses the same argument as the setter, so the getter and the setter accept the
                // same templates.
                const int hashRequired = 1;

                // This check still matters because the copy constructor can store a template the
                // setter never checked. If the template is accepted, a format "({0})" with short
                // name S gives "(S)"; otherwise the bare short name is returned.
                return !MessageHelper.TemplateIsValid(AngleMeasureFormatString,
                                                      hashRequired)
                           ? AngleMeasure.ShortName
                           : string.Format(AngleMeasureFormatString,
                                           AngleMeasure.ShortName);
            }
        }

        public string TimeMeasureText
        {
            get { return TimeMeasure.ShortName; }
        }

        /// <summary>
        /// Must stay non-null; it starts empty and is copied by the copy constructor.
        /// </summary>
        private string angleTextFormat = string.Empty;

        public string AngleTextFormat
        {
            get { return angleTextFormat; }
            set
            {
                if (value == null) throw new ArgumentNullException("AngleTextFormat");
                angleTextFormat = value;
            }
        }

        /// <summary>
        /// With the default "{0}", AngleMeasureText is just the angle's short name, as long as
        /// MessageHelper accepts it.
        /// </summary>
        private string angleMeasureFormatString = "{0}";

        public string AngleMeasureFormatString
        {
            get { return angleMeasureFormatString; }
            set
            {
                const int hashRequired = 1;

                // On rejection, the ArgumentException message quotes the refused value and the
                // stored format stays unchanged.
                if (!MessageHelper.TemplateIsValid(value,
                                                   hashRequired))
                    throw new ArgumentException(
                        string.Format("AngleMeasureFormatString " +
                                      "property \"{0}\" " +
                                      "is not a valid format " +
                                      "string.",
                                      value));

                angleMeasureFormatString = value;
            }
        }
    }
}
