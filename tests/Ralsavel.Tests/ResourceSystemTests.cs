/*
 * System-level tests save and load whole resource systems: a round trip through a temporary file,
 * refusal of a damaged file, back-to-back saves without a checksum, numeric version comparison,
 * and equality with hashing. Init gives each test its own unique .vrs path, and Cleanup deletes
 * that file whether or not the test wrote it.
 */
using System;
using System.IO;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Ralsavel.Resources;

namespace Ralsavel.Tests
{
    [TestClass]
    public class ResourceSystemTests
    {
        private string file;

        [TestInitialize]
        public void Init()
        {
            file = Path.Combine(Path.GetTempPath(), "rs-" + Guid.NewGuid().ToString("N") + ".vrs");
        }

        [TestCleanup]
        public void Cleanup()
        {
            if (File.Exists(file)) File.Delete(file);
        }

        /// <summary>
        /// Writes mixed value kinds, including nested paths and arrays, to the per-test file. It
        /// returns the original system so that callers can compare against it.
        /// </summary>
        private ResourceSystem saveSample()
        {
            var rs = new ResourceSystem();
            rs.Root.Set("answer", 42);
            rs.Root.Set("greeting", "hello");
            rs.Root.Set("settings/size", 12.5);
            rs.Root.Set("settings/list", new[] { 1, 2, 3 });
            rs.Root.Set("settings/names", new[] { "red", "green" });
            rs.SaveTo(file);
            return rs;
        }

        [TestMethod]
        public void SavedValuesLoadBackIntoANewSystem()
        {
            ResourceSystem saved = saveSample();

            var loaded = new ResourceSystem();
            loaded.LoadFrom(file);

            Assert.AreEqual(42, loaded.Root.Get("answer").Value);
            Assert.AreEqual("hello", loaded.Root.Get("greeting").Value);
            Assert.AreEqual(12.5, loaded.Root.Get("settings/size").Value);
            CollectionAssert.AreEqual(new[] { 1, 2, 3 }, (int[])loaded.Root.Get("settings/list").Value);
            CollectionAssert.AreEqual(new[] { "red", "green" }, (string[])loaded.Root.Get("settings/names").Value);
            // ValueEquals compares the stored values of two separate systems.
            Assert.IsTrue(loaded.ValueEquals(saved));
        }

        [TestMethod]
        public void DamagedFileIsRefused()
        {
            saveSample();
            byte[] data = File.ReadAllBytes(file);
            // Flipping one byte in the middle of the file makes loading throw
            // ResourceSystemException.
            data[data.Length / 2] ^= 0xFF;
            File.WriteAllBytes(file, data);

            Assert.ThrowsException<ResourceSystemException>(() => new ResourceSystem().LoadFrom(file));
        }

        [TestMethod]
        public void SystemsSavedWithoutChecksumOneAfterAnotherLoadBack()
        {
            var rs = new ResourceSystem();
            rs.Root.Set("answer", 42);
            // With checksums off, two systems are written one after the other. The first Load must
            // read exactly its own data, so that the second Load starts at the next system.
            rs.UseCrcSaveCheckingFlag = false;
            var stream = new MemoryStream();
            rs.Save(stream);
            rs.Save(stream);

            stream.Position = 0;
            new ResourceSystem().Load(stream);
            var second = new ResourceSystem();
            second.Load(stream);
            Assert.AreEqual(42, second.Root.Get("answer").Value);
        }

        [TestMethod]
        public void VersionSegmentsCompareAsNumbers()
        {
            // Segments compare as numbers, so 10 beats 9, whereas comparing them as text would
            // give the reverse order.
            Assert.IsTrue(VersionControl.Compare("0.10.0.0", "0.9.0.0") > 0);
        }

        [TestMethod]
        public void EqualSystemsHaveEqualHashCodes()
        {
            var a = new ResourceSystem();
            var b = new ResourceSystem();
            // The two systems differ only in the checksum flag and still compare equal, so that
            // flag plays no part in equality. Their hash codes, and those of their roots, match
            // too.
            b.UseCrcSaveCheckingFlag = false;
            Assert.AreEqual(a, b);
            Assert.AreEqual(a.GetHashCode(), b.GetHashCode());
            Assert.AreEqual(a.Root.GetHashCode(), b.Root.GetHashCode());
        }
    }
}
