/*
 * Unit tests for the Time measure value, covering serialization round trips, ordering, the
 * per-unit factory methods, unit conversion through Get, formatting, subtraction, and conversion
 * to and from TimeSpan. Most checks build the expected value with one factory or unit and the
 * actual value with another, so they rely on Time equality treating the same duration as equal
 * whatever unit defined it. Across these tests, default(Time), Time.Unknown and a zero duration
 * behave as one value. The tests share no state.
 */
namespace Raise.Tests
{
	using System;
	using System.Globalization;
	using Microsoft.VisualStudio.TestTools.UnitTesting;
	using Raise.Measures;

	[TestClass]
	public class TimeTest
	{
		/// <summary>
		/// Backing field for TestContext, which the MSTest runner assigns before the tests run.
		/// </summary>
		private TestContext testContextInstance;
        
		public TestContext TestContext
		{
			get
			{
				return this.testContextInstance;
			}
			set
			{
				this.testContextInstance = value;
			}
		}


		[TestMethod]
		public void SerializationTest()
		{
			// default(Time) is round-tripped through SerializationHelper.Test by ref and must
			// still equal Unknown, so an uninitialised struct and Unknown compare equal.
			Time expected = default(Time);
			Time time = Time.Unknown;
			SerializationHelper.Test<Time>(ref expected);
			Assert.AreEqual(time, expected);


			expected = Time.Unknown;
			time = Time.Unknown;
			SerializationHelper.Test<Time>(ref expected);
			Assert.AreEqual(time, expected);

			// 30 s round-tripped must equal 0.5 min, so equality spans units after
			// deserialization.
			expected = Time.DefineInSeconds(30.0);
			time = Time.DefineInMinutes(0.5);
			SerializationHelper.Test<Time>(ref expected);
			Assert.AreEqual(time, expected);

			expected = Time.DefineInMinutes(1.5);
			time = Time.DefineInSeconds(90.0);
			SerializationHelper.Test<Time>(ref expected);
			Assert.AreEqual(time, expected);
		}

		[TestMethod]
		public void CompareToTest()
		{
			Time tm1 = default(Time);
			// Comparing against null returns 1, so any Time, even default, sorts above null.
			Object tm2 = null;
			Int32 expected = 1;

			Int32 actual = tm1.CompareTo(tm2);
			Assert.AreEqual(expected, actual);


			tm1 = default(Time);
			// An argument that is not a Time also yields 1 rather than throwing.
			tm2 = "abcd";
			expected = 1;

			actual = tm1.CompareTo(tm2);
			Assert.AreEqual(expected, actual);


			tm1 = default(Time);
			tm2 = Time.Unknown;
			expected = 0;

			actual = tm1.CompareTo(tm2);
			Assert.AreEqual(expected, actual);


			// Unknown sorts below any defined duration; here -1 against 5 s.
			tm1 = Time.Unknown;
			tm2 = new Time(5, TimeMeasures.Second);
			expected = -1;

			actual = tm1.CompareTo(tm2);
			Assert.AreEqual(expected, actual);


			// 1 min is 60 s, which is less than 61 s, hence -1.
			tm1 = Time.DefineInMinutes(1);
			tm2 = Time.DefineInSeconds(61);
			expected = -1;

			actual = tm1.CompareTo(tm2);
			Assert.AreEqual(expected, actual);


			// 0.2 min is 12 s, which is greater than 100 ms (0.1 s), hence 1.
			tm1 = Time.DefineInMinutes(0.2);
			tm2 = Time.DefineInMilliseconds(100);
			expected = 1;

			actual = tm1.CompareTo(tm2);
			Assert.AreEqual(expected, actual);


			// 1200 ms and 1.2 s are the same duration and must compare as exactly 0.
			tm1 = Time.DefineInMilliseconds(1200);
			tm2 = Time.DefineInSeconds(1.2);
			expected = 0;

			actual = tm1.CompareTo(tm2);
			Assert.AreEqual(expected, actual);
		}
		
		[TestMethod]
		public void DefineInSecondsTest()
		{
			Double @seconds = 5.6;
			Time expected = new Time(5.6, TimeMeasures.Second);
			Time actual = Time.DefineInSeconds(@seconds);
			Assert.AreEqual(expected, actual);


			// Zero seconds gives Unknown, so a zero duration is not distinct from Unknown.
			@seconds = 0;
			expected = Time.Unknown;
			actual = Time.DefineInSeconds(@seconds);
			Assert.AreEqual(expected, actual);
		}

		[TestMethod]
		public void DefineInMinutesTest()
		{
			Double @minutes = 1;
			Time expected = new Time(1, TimeMeasures.Minute);
			Time actual = Time.DefineInMinutes(@minutes);
			Assert.AreEqual(expected, actual);
		}

		[TestMethod]
		public void DefineInMillisecondsTest()
		{
			Double millisecond = 0.3;
			Time expected = new Time(0.3, TimeMeasures.Millisecond);
			Time actual = Time.DefineInMilliseconds(millisecond);
			Assert.AreEqual(expected, actual);
		}

		[TestMethod]
		public void DefineInHoursTest()
		{
			Double hours = 0.015;
			Time expected = new Time(0.015, TimeMeasures.Hour);
			Time actual = Time.DefineInHours(hours);
			Assert.AreEqual(expected, actual);
		}

		[TestMethod]
		public void GetTest()
		{
			// An unset Time reads as 0 in any unit instead of failing.
			Time tm = default(Time);
			ITimeMeasure measure = TimeMeasures.Second;
			Double expected = 0;
			Double actual = tm.Get(measure);
			Assert.AreEqual(expected, actual);


			tm = Time.DefineInSeconds(1.5);
			measure = TimeMeasures.Millisecond;
			expected = 1500;
			actual = tm.Get(measure);
			Assert.AreEqual(expected, actual);

			// 600 ms is 0.6 s, which is 0.01 min; AreEqual on doubles has no tolerance here, so
			// the conversion must land exactly on 0.01.
			tm = Time.DefineInMilliseconds(600);
			measure = TimeMeasures.Minute;
			expected = 0.01;
			actual = tm.Get(measure);
			Assert.AreEqual(expected, actual);

			// 3 h read back in seconds is 3 × 3600 = 10800.
			tm = Time.DefineInHours(3);
			measure = TimeMeasures.Second;
			expected = 3 * 3600;
			actual = tm.Get(measure);
			Assert.AreEqual(expected, actual);
		}

		[TestMethod]
		public void ToStringTest()
		{
			// Both default and Unknown format as UnknownString, even with a null format and
			// provider.
			Time time = default(Time);
			String format = null;
			IFormatProvider formatProvider = null;
			String expected = Time.UnknownString;
			String actual = time.ToString(format, formatProvider);
			Assert.AreEqual(expected, actual);


			time = Time.Unknown;
			actual = time.ToString(format, formatProvider);
			Assert.AreEqual(expected, actual);



			// A null format with the invariant culture prints one decimal place ("5.0"), then a
			// space and the unit's short name.
			time = Time.DefineInSeconds(5);
			formatProvider = CultureInfo.InvariantCulture;
			expected = "5.0" + " " + TimeMeasures.Second.ShortName;
			actual = time.ToString(format, formatProvider);
			Assert.AreEqual(expected, actual);

			// An explicit format such as F0 applies to the number only; the unit suffix is still
			// appended.
			format = "F0";
			expected = "5" + " " + TimeMeasures.Second.ShortName;
			actual = time.ToString(format, formatProvider);
			Assert.AreEqual(expected, actual);



			// 90000 ms prints as 1.50 min, so ToString chooses a display unit rather than keeping
			// the defining one; ru-RU supplies the comma decimal separator.
			time = Time.DefineInMilliseconds(90 * 1000);
			format = "F2";
			formatProvider = CultureInfo.GetCultureInfo("ru-RU");
			expected = "1,50" + " " + TimeMeasures.Minute.ShortName;
			actual = time.ToString(format, formatProvider);
			Assert.AreEqual(expected, actual);




			// 5400 s is shown in hours as 1.5.
			time = Time.DefineInSeconds(5400);
			format = null;
			formatProvider = CultureInfo.InvariantCulture;
			expected = "1.5" + " " + TimeMeasures.Hour.ShortName;
			actual = time.ToString(format, formatProvider);
			Assert.AreEqual(expected, actual);



			// 0.015 s is below a second and is shown as 15.0 ms.
			time = Time.DefineInSeconds(0.015);
			format = null;
			formatProvider = CultureInfo.InvariantCulture;
			expected = "15.0" + " " + TimeMeasures.Millisecond.ShortName;
			actual = time.ToString(format, formatProvider);
			Assert.AreEqual(expected, actual);
		}

		[TestMethod]
		public void op_SubtractionTest()
		{
			// An Unknown operand on either side of the subtraction yields Unknown.
			Time time1 = Time.DefineInMinutes(15);
			Time time2 = Time.Unknown;
			Time expected = Time.Unknown;
			Time actual = time1 - time2;
			Assert.AreEqual(expected, actual);


			actual = time2 - time1;
			Assert.AreEqual(expected, actual);


			time1 = Time.DefineInMinutes(15);
			time2 = Time.DefineInMilliseconds(90 * 1000);
			expected = Time.DefineInMinutes(13.5);
			actual = time1 - time2;
			Assert.AreEqual(expected, actual);

			// Swapping the operands gives the same 13.5 min (15 − 1.5), so the result is the size
			// of the difference with no sign.
			actual = time2 - time1;
			Assert.AreEqual(expected, actual);
		}

		[TestMethod]
		public void ToTimeSpanTest()
		{
			// Both default and Unknown map to a zero TimeSpan.
			Time time1 = default(Time);
			TimeSpan expected = default(TimeSpan);
			TimeSpan actual = time1.ToTimeSpan();
			Assert.AreEqual(expected, actual);


			time1 = Time.Unknown;
			expected = default(TimeSpan);
			actual = time1.ToTimeSpan();
			Assert.AreEqual(expected, actual);


			time1 = Time.DefineInMilliseconds(150);
			expected = new TimeSpan(0, 0, 0, 0, 150);
			actual = time1.ToTimeSpan();
			Assert.AreEqual(expected, actual);


			time1 = Time.DefineInSeconds(2);
			expected = new TimeSpan(0, 0, 2);
			actual = time1.ToTimeSpan();
			Assert.AreEqual(expected, actual);


			// Adding 2 s and 15 ms across units must yield the combined duration 2.015 s.
			time1 = Time.DefineInSeconds(2) + Time.DefineInMilliseconds(15);
			expected = new TimeSpan(0, 0, 0, 2, 15);
			actual = time1.ToTimeSpan();
			Assert.AreEqual(expected, actual);


			time1 = Time.DefineInMinutes(3);
			expected = new TimeSpan(0, 3, 0);
			// The explicit cast to TimeSpan must match ToTimeSpan.
			actual = (TimeSpan)time1;
			Assert.AreEqual(expected, actual);


			time1 = Time.DefineInMinutes(3) + Time.DefineInSeconds(15) + Time.DefineInMilliseconds(23);
			expected = new TimeSpan(0, 0, 3, 15, 23);
			actual = time1.ToTimeSpan();
			Assert.AreEqual(expected, actual);


			// 30 h exceeds a day. TimeSpan(30, 0, 0) normalises to 1 day and 6 h, which the
			// conversion must reproduce.
			time1 = Time.DefineInHours(30);
			expected = new TimeSpan(30, 0, 0);
			actual = time1.ToTimeSpan();
			Assert.AreEqual(expected, actual);


			time1 = Time.DefineInHours(30) + Time.DefineInMinutes(21) + Time.DefineInSeconds(10) + Time.DefineInMilliseconds(100);
			// The days/hours/minutes/seconds/milliseconds constructor with days 0 and 30 hours
			// gives the same value as spelling the days out.
			expected = new TimeSpan(0, 30, 21, 10, 100);
			actual = time1.ToTimeSpan();
			Assert.AreEqual(expected, actual);
		}

		[TestMethod]
		public void FromTimeSpanTest()
		{
			// A zero TimeSpan yields a Time that reports IsUnknown and also equals default(Time).
			TimeSpan timeSpan = default(TimeSpan);
			Time expected = default(Time);
			Time actual = Time.FromTimeSpan(timeSpan);
			Assert.IsTrue(actual.IsUnknown);
			Assert.AreEqual(expected, actual);


			expected = Time.Unknown;
			actual = Time.FromTimeSpan(timeSpan);
			Assert.IsTrue(actual.IsUnknown);
			Assert.AreEqual(expected, actual);


			timeSpan = new TimeSpan(0, 0, 0, 0, 150);
			expected = Time.DefineInMilliseconds(150);
			actual = Time.FromTimeSpan(timeSpan);
			Assert.AreEqual(expected, actual);


			timeSpan = new TimeSpan(0, 0, 2);
			expected = Time.DefineInSeconds(2);
			actual = Time.FromTimeSpan(timeSpan);
			Assert.AreEqual(expected, actual);


			timeSpan = new TimeSpan(0, 0, 0, 2, 15);
			expected = Time.DefineInSeconds(2) + Time.DefineInMilliseconds(15);
			// The explicit cast from TimeSpan must behave like FromTimeSpan.
			actual = (Time)timeSpan;
			Assert.AreEqual(expected, actual);


			timeSpan = new TimeSpan(0, 3, 0);
			expected = Time.DefineInMinutes(3);
			actual = (Time)timeSpan;
			Assert.AreEqual(expected, actual);


			timeSpan = new TimeSpan(0, 0, 3, 15, 23);
			expected = Time.DefineInMinutes(3) + Time.DefineInSeconds(15) + Time.DefineInMilliseconds(23);
			actual = Time.FromTimeSpan(timeSpan);
			Assert.AreEqual(expected, actual);


			timeSpan = new TimeSpan(30, 0, 0);
			expected = Time.DefineInHours(30);
			actual = Time.FromTimeSpan(timeSpan);
			Assert.AreEqual(expected, actual);


			// Converting 30 h 21 min 10 s 100 ms back must equal the sum of the four unit
			// factories.
			timeSpan = new TimeSpan(0, 30, 21, 10, 100);
			expected = Time.DefineInHours(30) + Time.DefineInMinutes(21) + Time.DefineInSeconds(10) + Time.DefineInMilliseconds(100);
			actual = Time.FromTimeSpan(timeSpan);
			Assert.AreEqual(expected, actual);
		}
	}
}
