/*
 * Unit tests that pin down how Angle behaves when unknown and when defined: text formatting,
 * binary serialization round trips, addition, reading the value in a given measure, and
 * normalization. Each test first checks a default-constructed Angle and Angle.Unknown and expects
 * the same outcome for both. It then checks defined values built from degrees or from radians, so
 * equality across the two units is exercised too.
 */
using System;
using System.Globalization;

using Microsoft.VisualStudio.TestTools.UnitTesting;

using Raise;
using Raise.Measures;

namespace Raise.Tests
{
[TestClass]
public class AngleTest
{
/// <summary>
/// Assigned by the MSTest framework for each test run.
/// </summary>
public TestContext TestContext { get; set; }


[TestMethod]
public void ToStringTest()
{
	Angle angle;

	// Test for Unknown values.
	angle = new Angle();
	
	// With a null format and a null provider, an unknown angle must still give UnknownString, the
	// same as the parameterless overload.
	string format = null;
	IFormatProvider formatProvider = null;
	string expected = Angle.UnknownString;
	string actual = angle.ToString(format, formatProvider);
	Assert.AreEqual(expected, actual);

	angle = Angle.Unknown;
	expected = Angle.UnknownString;
	actual = angle.ToString();
	Assert.AreEqual(expected, actual);

	// Test for defined values.
	angle = Angle.DefineInRadian(Math.PI / 4);

	// π/4 radians must print as whole degrees with a degree sign, so the default text is in
	// degrees.
	expected = "45°";
	actual = angle.ToString();
	Assert.AreEqual(expected, actual);

	expected = "45.00°";
	// "F2" forces two decimals, and the invariant culture fixes the decimal separator as a period.
	actual = angle.ToString("F2", CultureInfo.InvariantCulture);
	Assert.AreEqual(expected, actual);
}

[TestMethod]
public void SerializationTest()
{
	Angle angle;

	// Test for Unknown values.
	angle = new Angle();
	
	Angle expected = Angle.Unknown;
	// The round trip replaces angle with the deserialized copy, and a default instance must come
	// back equal to Unknown.
	SerializationHelper.Test<Angle>(ref angle);

	Assert.AreEqual(expected, angle);

	angle = Angle.Unknown;
	expected = Angle.Unknown;
	SerializationHelper.Test<Angle>(ref angle);

	Assert.AreEqual(expected, angle);

	// Test for defined values.
	angle = Angle.DefineInDegree(90);
	expected = Angle.DefineInDegree(90);
	SerializationHelper.Test<Angle>(ref angle);

	Assert.AreEqual(expected, angle);

	angle = Angle.DefineInRadian(Math.PI / 4);
	expected = Angle.DefineInRadian(Math.PI / 4);
	SerializationHelper.Test<Angle>(ref angle);

	Assert.AreEqual(expected, angle);
}

[TestMethod]
public void op_AdditionTest()
{
	// Test for Unknown values.
	Angle left;
	Angle right;

	left = new Angle();
	right = new Angle();
	
	Angle expected = Angle.Unknown;
	// An unknown operand makes the sum Unknown, and the later checks repeat this in both operand
	// orders.
	Angle actual = left + right;
	Assert.AreEqual(expected, actual);

	left = new Angle();
	right = Angle.Unknown;

	expected = Angle.Unknown;
	actual = left + right;
	Assert.AreEqual(expected, actual);

	actual = right + left;
	Assert.AreEqual(expected, actual);

	left = Angle.Unknown;
	right = Angle.Unknown;

	expected = Angle.Unknown;
	actual = left + right;
	Assert.AreEqual(expected, actual);

	// Test for defined values.
	left = Angle.DefineInRadian(Math.PI);
	right = Angle.Unknown;

	expected = Angle.Unknown;
	actual = left + right;
	Assert.AreEqual(expected, actual);

	actual = right + left;
	Assert.AreEqual(expected, actual);

	left = Angle.DefineInRadian(Math.PI);
	right = Angle.DefineInDegree(90);

	// Mixed units add up: π radians is 180°, and 180° + 90° = 270°.
	expected = Angle.DefineInDegree(270);
	actual = left + right;
	Assert.AreEqual(expected, actual);

	actual = right + left;
	Assert.AreEqual(expected, actual);

	left = Angle.DefineInDegree(45);
	right = Angle.DefineInRadian(Math.PI / 2);

	// 45° + 90° = 135°, given here in radians, so the sum must match 135π/180 under Angle's
	// equality.
	expected = Angle.DefineInRadian(135 * Math.PI / 180);
	actual = left + right;
	Assert.AreEqual(expected, actual);

	actual = right + left;
	Assert.AreEqual(expected, actual);
}

[TestMethod]
public void GetTest()
{
	Angle angle;

	// Test for Unknown values.
	angle = new Angle();

	IAngleMeasure measure = AngleMeasures.Degree;
	// An unknown angle reads as 0 in either measure.
	double expected = 0;
	double actual = angle.Get(measure);
	Assert.AreEqual(expected, actual);

	measure = AngleMeasures.Radian;
	actual = angle.Get(measure);
	Assert.AreEqual(expected, actual);

	angle = Angle.Unknown;
	measure = AngleMeasures.Degree;
	expected = 0;
	actual = angle.Get(measure);
	Assert.AreEqual(expected, actual);

	measure = AngleMeasures.Radian;
	actual = angle.Get(measure);
	Assert.AreEqual(expected, actual);

	// Test for defined values.
	angle = Angle.DefineInDegree(90);
	measure = AngleMeasures.Degree;
	expected = 90;
	actual = angle.Get(measure);
	Assert.AreEqual(expected, actual);

	measure = AngleMeasures.Radian;
	// 90° must convert to exactly Math.PI / 2, since AreEqual on doubles is given no tolerance.
	expected = Math.PI / 2;
	actual = angle.Get(measure);
	Assert.AreEqual(expected, actual);

	angle = Angle.DefineInRadian(Math.PI);
	measure = AngleMeasures.Radian;
	expected = Math.PI;
	actual = angle.Get(measure);
	Assert.AreEqual(expected, actual);

	measure = AngleMeasures.Degree;
	expected = 180;
	actual = angle.Get(measure);
	Assert.AreEqual(expected, actual);
}

[TestMethod]
public void GetNormalizedTest()
{
	Angle value;

	value = new Angle();
	Angle expected = Angle.Unknown;
	Angle actual = value.GetNormalized();
	Assert.AreEqual(expected, actual);

	value = Angle.Unknown;
	expected = Angle.Unknown;
	actual = value.GetNormalized();
	Assert.AreEqual(expected, actual);

	value = Angle.DefineInDegree(270);
	// 270° already lies within one turn and must stay unchanged.
	expected = new Angle(270, AngleMeasures.Degree);
	actual = value.GetNormalized();
	Assert.AreEqual(expected, actual);

	// 5π less two full turns (4π) leaves π, which equals 180°.
	value = new Angle(5 * Math.PI, AngleMeasures.Radian);
	expected = Angle.DefineInDegree(180);
	actual = value.GetNormalized();
	Assert.AreEqual(expected, actual);
}
}
}
