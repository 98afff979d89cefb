/*
 * Unit tests for the Distance type from Raise.Measures cover conversion between metre, decimetre,
 * centimetre and millimetre, the unknown value, equality, ordering, hashing, text output and the
 * arithmetic operators. Most tests build one Distance in one unit and assert against a value built
 * in another unit. Those checks pass only if Distance compares by the length itself, not by the
 * unit it was created with. The tests share no state, and the only field holds the TestContext
 * that the test runner assigns. Distance.Unknown, a parameterless Distance and a zero-millimetre
 * Distance are treated as the same value throughout.
 */
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Raise.Measures;

namespace Raise.Tests
{
    /// <summary>
    ///This is a test class for DistanceTest and is intended
    ///to contain all DistanceTest Unit Tests
    ///</summary>
    [TestClass()]
    public class DistanceTest
    {
        /// <summary>
        /// Backing field for the TestContext property; no test in the class reads it.
        /// </summary>
        private TestContext testContextInstance;

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
        ///</summary>
        public TestContext TestContext
        {
            // MSTest sets the context through the setter before a test runs, and the getter just
            // returns the stored instance.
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
        ///A test for serialization
        ///</summary>
        [TestMethod()]
        public void SerializationTest()
        {
            // Round trip of a known value. Expected is passed by reference so the helper can hand
            // back whatever it produces, and that result must still equal a freshly built 15 cm.
            Distance expected = new Distance(15, DistanceMeasures.Centimetre);
            SerializationHelper.Test<Distance>(ref expected);
            Distance actual = new Distance(15, DistanceMeasures.Centimetre);
            Assert.AreEqual(expected, actual);

            // The second round trip uses the unknown value. It must come back equal both to a
            // zero-millimetre distance and to Distance.Unknown, so unknown and zero compare as one
            // value.
            expected = Distance.Unknown;
            SerializationHelper.Test<Distance>(ref expected);
            actual = new Distance(0, DistanceMeasures.Millimetre);
            Assert.AreEqual(expected, actual);
            actual = Distance.Unknown;
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for Get
        ///</summary>
        [TestMethod()]
        public void GetTest()
        {
            // Unknown reports IsUnknown and converts to 0 in every unit checked below.
            Distance target = Distance.Unknown; 
            Assert.IsTrue(target.IsUnknown);

            IDistanceMeasure measure = DistanceMeasures.Metre;
            double expected = 0;
            double actual;
            actual = target.Get(measure);
            Assert.AreEqual(expected, actual);

            measure = DistanceMeasures.Decimetre;
            actual = target.Get(measure);
            Assert.AreEqual(expected, actual);

            measure = DistanceMeasures.Centimetre;
            actual = target.Get(measure);
            Assert.AreEqual(expected, actual);

            measure = DistanceMeasures.Millimetre;
            actual = target.Get(measure);
            Assert.AreEqual(expected, actual);

            // A parameterless Distance is also expected to be unknown. The measure is still
            // millimetre, left over from the step above.
            target = new Distance(); 
            Assert.IsTrue(target.IsUnknown);
            actual = target.Get(measure);
            Assert.AreEqual(expected, actual);

            // 1 m traced through each unit gives 1, 10, 100 and 1000, a factor of ten per step
            // down.
            target = new Distance(1, DistanceMeasures.Metre);
            Assert.IsFalse(target.IsUnknown);
            measure = DistanceMeasures.Metre;
            expected = 1;
            actual = target.Get(measure);
            Assert.AreEqual(expected, actual);

            measure = DistanceMeasures.Decimetre;
            expected = 10;
            actual = target.Get(measure);
            Assert.AreEqual(expected, actual);

            measure = DistanceMeasures.Centimetre;
            expected = 100;
            actual = target.Get(measure);
            Assert.AreEqual(expected, actual);

            measure = DistanceMeasures.Millimetre;
            expected = 1000;
            actual = target.Get(measure);
            Assert.AreEqual(expected, actual);

            // 15 dm gives 1.5 m, 15 dm, 150 cm and 1500 mm, which covers a fractional result in a
            // larger unit.
            target = new Distance(15, DistanceMeasures.Decimetre);
            Assert.IsFalse(target.IsUnknown);
            measure = DistanceMeasures.Metre;
            expected = 1.5;
            actual = target.Get(measure);
            Assert.AreEqual(expected, actual);

            measure = DistanceMeasures.Decimetre;
            expected = 15;
            actual = target.Get(measure);
            Assert.AreEqual(expected, actual);

            measure = DistanceMeasures.Centimetre;
            expected = 150;
            actual = target.Get(measure);
            Assert.AreEqual(expected, actual);

            measure = DistanceMeasures.Millimetre;
            expected = 1500;
            actual = target.Get(measure);
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for CompareTo
        ///</summary>
        [TestMethod()]
        public void CompareToTest()
        {
            // Two unknown values compare as 0.
            Distance target;
            target = new Distance();
            Distance other = Distance.Unknown;
            int expected = 0;
            int actual;
            actual = target.CompareTo(other);
            Assert.AreEqual(expected, actual);

            // Unknown, which holds zero, is below 15 dm. The test checks for exactly -1, not just
            // any negative number.
            other = new Distance(15, DistanceMeasures.Decimetre);
            expected = -1;
            actual = target.CompareTo(other);
            Assert.AreEqual(expected, actual);

            // 1.5 m and 15 dm are the same length, so CompareTo must return 0 across units.
            target = new Distance(1.5, DistanceMeasures.Metre);
            expected = 0;
            actual = target.CompareTo(other);
            Assert.AreEqual(expected, actual);

            // 149 cm is 1 cm short of 150 cm (15 dm), so the result is -1. Further down, 1501 mm
            // is 1 mm over 1500 mm, so the result is 1.
            target = new Distance(149, DistanceMeasures.Centimetre);
            expected = -1;
            actual = target.CompareTo(other);
            Assert.AreEqual(expected, actual);

            target = new Distance(1501, DistanceMeasures.Millimetre);
            expected = 1;
            actual = target.CompareTo(other);
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for Equals
        ///</summary>
        [TestMethod()]
        public void EqualsTest()
        {
            Distance target = new Distance(12, DistanceMeasures.Centimetre);
            // Equals(object) must return false, not throw, for null and for an object of another
            // type such as the string below.
            object other = null;
            bool expected = false;
            bool actual;
            actual = target.Equals(other);
            Assert.AreEqual(expected, actual);

            // 12 cm equals 120 mm, while 121 mm is one millimetre longer and must not be equal.
            other = new Distance(120, DistanceMeasures.Millimetre);
            expected = true;
            actual = target.Equals(other);
            Assert.AreEqual(expected, actual);

            other = new Distance(121, DistanceMeasures.Millimetre);
            expected = false;
            actual = target.Equals(other);
            Assert.AreEqual(expected, actual);

            other = "abcd";
            expected = false;
            actual = target.Equals(other);
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for Equals
        ///</summary>
        [TestMethod()]
        public void EqualsTest1()
        {
            // This calls the Equals overload that takes a Distance directly; 12 cm against 120 mm
            // must be equal.
            Distance target = new Distance(12, DistanceMeasures.Centimetre);
            Distance other = new Distance(120, DistanceMeasures.Millimetre);
            bool expected = true;
            bool actual;
            actual = target.Equals(other);
            Assert.AreEqual(expected, actual);

            other = new Distance(121, DistanceMeasures.Millimetre);
            expected = false;
            actual = target.Equals(other);
        }

        /// <summary>
        ///A test for GetHashCode
        ///</summary>
        [TestMethod()]
        public void GetHashCodeTest()
        {
            // Unknown and a parameterless Distance must hash the same, in line with their
            // equality.
            Distance target = Distance.Unknown;
            int expected;
            int actual;
            expected = (new Distance()).GetHashCode();
            actual = target.GetHashCode();
            Assert.AreEqual(expected, actual);

            // 1.2 m and 120 cm are equal in different units, so their hash codes must match, which
            // means the hash has to come from the length, not the unit. 121 cm is asserted to hash
            // differently.
            target = new Distance(1.2, DistanceMeasures.Metre);
            expected = new Distance(120, DistanceMeasures.Centimetre).GetHashCode();
            actual = target.GetHashCode();
            Assert.AreEqual(expected, actual);

            expected = new Distance(121, DistanceMeasures.Centimetre).GetHashCode();
            actual = target.GetHashCode();
            Assert.AreNotEqual(expected, actual);
        }

        /// <summary>
        ///A test for ToString
        ///</summary>
        [TestMethod()]
        public void ToStringTest()
        {
            // Unknown prints as Distance.UnknownString instead of a number.
            Distance target = Distance.Unknown;
            string expected = Distance.UnknownString;
            string actual;
            actual = target.ToString();
            Assert.AreEqual(expected, actual);

            // 12 cm must print exactly as 1.2 dm does. The next check pins that text to 1.2 in F1
            // format followed by the decimetre short name.
            target = new Distance(12, DistanceMeasures.Centimetre);
            expected = (new Distance(1.2, DistanceMeasures.Decimetre)).ToString();
            actual = target.ToString();
            Assert.AreEqual(expected, actual);

            expected = string.Format("{0:F1} {1}", 1.2, DistanceMeasures.Decimetre.ShortName);
            actual = target.ToString();
            Assert.AreEqual(expected, actual);

            // 0.5 cm must print the same as 5 mm, that is 5.0 with the millimetre short name. In
            // both ToString cases the printed unit differs from the one used to build the value,
            // and the printed number is at least 1.
            target = new Distance(0.5, DistanceMeasures.Centimetre);
            expected = (new Distance(5, DistanceMeasures.Millimetre)).ToString();
            actual = target.ToString();
            Assert.AreEqual(expected, actual);

            expected = string.Format("{0:F1} {1}", 5d, DistanceMeasures.Millimetre.ShortName);
            actual = target.ToString();
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for ValueIsValid
        ///</summary>
        [TestMethod()]
        public void ValueIsValidTest()
        {
            double value;
            bool expected;
            bool actual;

            // Zero counts as valid; it is also the length that the unknown value compares equal
            // to.
            value = 0;
            expected = true;
            actual = Distance.ValueIsValid(value);
            Assert.AreEqual(expected, actual);

            value = 0.1;
            expected = true;
            actual = Distance.ValueIsValid(value);

            value = 231;
            expected = true;
            actual = Distance.ValueIsValid(value);

            value = -1;
            expected = false;
            actual = Distance.ValueIsValid(value);
        }

        /// <summary>
        ///A test for op_Addition
        ///</summary>
        [TestMethod()]
        public void op_AdditionTest()
        {
            // 1 dm + 2 cm = 10 cm + 2 cm = 12 cm = 1.2 dm, and swapping the operands must give the
            // same result.
            Distance left = new Distance(1, DistanceMeasures.Decimetre);
            Distance right = new Distance(2, DistanceMeasures.Centimetre);
            Distance expected = new Distance(1.2, DistanceMeasures.Decimetre);
            Distance actual;
            actual = (left + right);
            Assert.AreEqual(expected, actual);

            actual = (right + left);
            Assert.AreEqual(expected, actual);

            // Adding Unknown to 2 cm yields Unknown in either order. Unknown is therefore not
            // added as zero here, since plain addition would give 2 cm, which does not equal
            // Unknown.
            left = Distance.DefineInCentimetre(2);
            right = Distance.Unknown;
            expected = Distance.Unknown;
            actual = (left + right);
            Assert.AreEqual(expected, actual);

            actual = (right + left);
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for op_Division
        ///</summary>
        [TestMethod()]
        public void op_DivisionTest()
        {
            // Dividing one distance by another reads both in metres: 0.5 / 0.2 = 2.5. The result
            // is expected as a distance of 2.5 m, written here as 25 dm.
            Distance left = new Distance(0.5, DistanceMeasures.Metre);
            Distance right = new Distance(2, DistanceMeasures.Decimetre);
            Distance expected = new Distance(25, DistanceMeasures.Decimetre);
            Distance actual;
            actual = (left / right);
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for op_Equality
        ///</summary>
        [TestMethod()]
        public void op_EqualityTest()
        {
            // 0.2 m and 200 mm are the same length, so == is true and != is false.
            Distance left = new Distance(0.2, DistanceMeasures.Metre);
            Distance right = new Distance(200, DistanceMeasures.Millimetre);
            bool expected = true;
            bool actual;
            actual = left == right;
            Assert.AreEqual(expected, actual);

            expected = false;
            actual = left != right;
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for op_GreaterThan
        ///</summary>
        [TestMethod()]
        public void op_GreaterThanTest()
        {
            // 0.2 m is 200 mm, one millimetre above 199 mm, so > holds and <= does not.
            Distance left = new Distance(0.2, DistanceMeasures.Metre);
            Distance right = new Distance(199, DistanceMeasures.Millimetre);
            bool expected = true;
            bool actual;
            actual = left > right;
            Assert.AreEqual(expected, actual);

            expected = false;
            actual = left <= right;
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for op_GreaterThanOrEqual
        ///</summary>
        [TestMethod()]
        public void op_GreaterThanOrEqualTest()
        {
            // This covers >= both strictly above (199 mm) and at equality (200 mm), with <
            // expected to give the opposite answer each time.
            Distance left = new Distance(0.2, DistanceMeasures.Metre);
            Distance right = new Distance(199, DistanceMeasures.Millimetre);
            bool expected = true;
            bool actual;
            actual = left >= right;
            Assert.AreEqual(expected, actual);

            expected = false;
            actual = left < right;
            Assert.AreEqual(expected, actual);

            right = new Distance(200, DistanceMeasures.Millimetre);
            expected = true;
            actual = left >= right;
            Assert.AreEqual(expected, actual);

            expected = false;
            actual = left < right;
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for op_Inequality
        ///</summary>
        [TestMethod()]
        public void op_InequalityTest()
        {
            // 0.2 m is 20 cm, which differs from 19.9 cm by one millimetre, so != is true.
            Distance left = new Distance(0.2, DistanceMeasures.Metre);
            Distance right = new Distance(19.9, DistanceMeasures.Centimetre);
            bool expected = true;
            bool actual;
            actual = left != right;
            Assert.AreEqual(expected, actual);

            expected = false;
            actual = left == right;
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for op_LessThan
        ///</summary>
        [TestMethod()]
        public void op_LessThanTest()
        {
            // 1 dm is a tenth of 1 m, so < holds and >= fails.
            Distance left = new Distance(1, DistanceMeasures.Decimetre);
            Distance right = new Distance(1, DistanceMeasures.Metre);
            bool expected = true;
            bool actual;
            actual = left < right;
            Assert.AreEqual(expected, actual);

            expected = false;
            actual = left >= right;
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for op_LessThanOrEqual
        ///</summary>
        [TestMethod()]
        public void op_LessThanOrEqualTest()
        {
            Distance left = new Distance(1, DistanceMeasures.Decimetre);
            Distance right = new Distance(1, DistanceMeasures.Metre);
            bool expected = true;
            bool actual;
            actual = left <= right;
            Assert.AreEqual(expected, actual);

            expected = false;
            actual = left > right;
            Assert.AreEqual(expected, actual);

            // With equal lengths, <= must include equality while > stays false.
            left = new Distance(1, DistanceMeasures.Metre);
            right = new Distance(1, DistanceMeasures.Metre);
            expected = true;
            actual = left <= right;
            Assert.AreEqual(expected, actual);

            expected = false;
            actual = left > right;
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for op_Multiply
        ///</summary>
        [TestMethod()]
        public void op_MultiplyTest()
        {
            // Multiplying two distances reads both in metres: 0.02 × 0.3 = 0.006, expected as 6 mm
            // (0.006 m). Operand order must not change the result.
            Distance left = new Distance(2, DistanceMeasures.Centimetre);
            Distance right = new Distance(3, DistanceMeasures.Decimetre);
            Distance expected = new Distance(6, DistanceMeasures.Millimetre);
            Distance actual;
            actual = (left * right);
            Assert.AreEqual(expected, actual);

            actual = (right * left);
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for op_Subtraction
        ///</summary>
        [TestMethod()]
        public void op_SubtractionTest()
        {
            // 2 cm − 30 cm would be −28 cm, yet both operand orders are expected to give 28 cm.
            // Subtraction therefore yields the size of the gap between the two lengths.
            Distance left = new Distance(2, DistanceMeasures.Centimetre);
            Distance right = new Distance(3, DistanceMeasures.Decimetre);
            Distance expected = new Distance(28, DistanceMeasures.Centimetre);
            Distance actual;
            actual = (left - right);
            Assert.AreEqual(expected, actual);
            actual = (right - left);
            Assert.AreEqual(expected, actual);
        }

        [TestMethod]
        public void OpAssignmentTest()
        {
            // After one Distance variable is assigned to another, the two must compare equal under
            // == and unequal under != must be false.
            var first = new Distance(2, DistanceMeasures.Centimetre);
            var second = first;
            Assert.IsTrue(first == second);
            Assert.IsFalse(first != second);
        }

        /// <summary>
        ///A test for op_Division
        ///</summary>
        [TestMethod()]
        public void op_DivisionTest1()
        {
            // Dividing a distance by a plain number scales the length: 6 cm / 3 = 2 cm, written
            // here as 20 mm.
            Distance left = new Distance(6, DistanceMeasures.Centimetre);
            double right = 3;
            Distance expected = new Distance(20, DistanceMeasures.Millimetre);
            Distance actual;
            actual = (left / right);
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for op_Multiply
        ///</summary>
        [TestMethod()]
        public void op_MultiplyTest1()
        {
            // A number times a distance scales it: 2 × 5 mm = 10 mm = 1 cm.
            double left = 2; 
            Distance right = new Distance(5, DistanceMeasures.Millimetre);
            Distance expected = new Distance(1, DistanceMeasures.Centimetre);
            Distance actual;
            actual = (left * right);
            Assert.AreEqual(expected, actual);
        }

        /// <summary>
        ///A test for op_Multiply
        ///</summary>
        [TestMethod()]
        public void op_MultiplyTest2()
        {
            // A distance times a number, the operand order opposite to the test above: 5 dm × 2 =
            // 10 dm = 1 m.
            Distance left = new Distance(5, DistanceMeasures.Decimetre);
            double right = 2;
            Distance expected = new Distance(1, DistanceMeasures.Metre);
            Distance actual;
            actual = (left * right);
            Assert.AreEqual(expected, actual);
        }
    }
}
