/*
 * Unit tests pin down the resource system's rules: relative paths, read-only gating, default
 * values, registered serializable types, file naming, provider cloning and duplicate handling.
 * Many tests round-trip a system through an in-memory stream with reload. Its callback runs on the
 * fresh system before Load, so a test can choose which custom types are registered when the saved
 * data is read back. Each test builds its own objects, so no state is shared between tests.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using Ralsavel.ObjectModel;
using Ralsavel.Resources;
using Ralsavel.Resources.Custom;

namespace Ralsavel.Tests
{
    /// <summary>
    /// A small serializable custom value, so a test can tell registered types from unregistered
    /// ones. Equals compares the fields, so a copy read back from a stream equals the original.
    /// </summary>
    [Serializable]
    public class Point
    {
        public int X;
        public int Y;

        public override bool Equals(object obj)
        {
            var p = obj as Point;
            return p != null && p.X == X && p.Y == Y;
        }

        /// <summary>
        /// This hash agrees with Equals because equal points have equal fields; for example, X = 1
        /// and Y = 2 give 3.
        /// </summary>
        public override int GetHashCode()
        {
            return X ^ Y;
        }
    }

    [TestClass]
    public class ResourceRulesTests
    {
        /// <summary>
        /// Saves rs, rewinds the stream and loads it into a new system. Without the Position reset,
        /// Load would start at the end of the stream. The prepare callback runs before Load so that
        /// type registrations are already in place while data is read.
        /// </summary>
        private static ResourceSystem reload(ResourceSystem rs, Action<ResourceSystem> prepare)
        {
            var stream = new MemoryStream();
            rs.Save(stream);
            stream.Position = 0;
            var loaded = new ResourceSystem();
            if (prepare != null) prepare(loaded);
            loaded.Load(stream);
            return loaded;
        }

        [TestMethod]
        public void RelativePathsReachResourcesFromAChildCollection()
        {
            var root = new ResourceSystem().Root;
            root.Set("answer", 42);
            root.Set("settings/sub/x", "deep");
            // Adding with a path stores the resource under settings, and it takes the last segment
            // y as its name, as the check on Name below shows.
            root.Add(new Resource(1, 1, null, null, null), "settings/y");
            ResourceCollection settings = root.GetCollection("settings");

            // From settings, ".." climbs to the parent and a leading "/" starts at the root, so
            // both reach the same answer. "./" stays in the current collection, and Set and Remove
            // accept these forms too.
            Assert.AreEqual(42, settings.Get("../answer").Value);
            Assert.AreEqual(42, settings.Get("/answer").Value);
            Assert.AreEqual("deep", settings.Get("./sub/x").Value);
            Assert.AreEqual("y", root.Get("./settings/y").Name);
            settings.Set("../fromChild", 7);
            Assert.AreEqual(7, root.Get("fromChild").Value);
            settings.Remove("./sub/x");
            Assert.IsFalse(root.Has("settings/sub/x"));
        }

        [TestMethod]
        public void ReadOnlyResourceRefusesWritesUnlessTheGateIsOpenedForOneWrite()
        {
            var rs = new ResourceSystem();
            rs.Root.Set("n", 1);
            Resource n = rs.Root.Get("n");
            n.ReadOnlyFlag = true;

            // Set on a read-only resource throws, and TryReset on it does not, since the test goes
            // on.
            Assert.ThrowsException<ResourceException>(() => rs.Root.Set("n", 2));
            rs.Root.TryReset("n");
            // The flag lets exactly one write through and is then used up, so the write of 4
            // throws and 3 stays. The read-only flag also survives a save and load.
            n.IgnoreReadOnlyCommandFlag = true;
            n.Value = 3;
            Assert.ThrowsException<ResourceException>(() => n.Value = 4);
            Assert.AreEqual(3, n.Value);
            Assert.IsTrue(reload(rs, null).Root.Get("n").ReadOnlyFlag);
        }

        [TestMethod]
        public void DefaultValueIsKeptByResetConversionAndSaving()
        {
            var rs = new ResourceSystem();
            // The third argument is the default, 0. The long 9L below is converted so that the
            // stored value equals the int 9, while a string that cannot be converted is refused.
            rs.Root.Set("n", 5, 0);
            rs.Root.Set("n", 9L);
            Assert.AreEqual(9, rs.Root.Get("n").Value);
            Assert.ThrowsException<ResourceCollectionException>(() => rs.Root.Set("n", "text"));

            Assert.AreEqual(0, reload(rs, null).Root.Get("n").DefaultValue);
            rs.Root.Reset("n");
            Assert.AreEqual(0, rs.Root.Get("n").Value);

            rs.Root.Set("m", 7, 1);
            // With this flag set on the root, the default 1 is not written. After reload, the
            // default of m reads as its saved value 7.
            rs.Root.DontSaveDefaultValueFlag = true;
            Assert.AreEqual(7, reload(rs, null).Root.Get("m").DefaultValue);
        }

        [TestMethod]
        public void SerializableValuesNeedTheirTypeRegistered()
        {
            var rs = new ResourceSystem();
            var point = new Point { X = 1, Y = 2 };
            // An unregistered serializable type is refused when set.
            Assert.ThrowsException<ResourceCollectionException>(() => rs.Root.Set("p", point));

            rs.CustomProvider.Register(typeof(Point));
            rs.Root.Set("p", point);

            ResourceSystem registered = reload(rs, s => s.CustomProvider.Register(typeof(Point)));
            Assert.AreEqual(point, registered.Root.Get("p").Value);

            // Loading without the registration still succeeds, and the data is kept as unknown
            // custom info. Saving that system again keeps the bytes, so a later load with the type
            // registered gets the point back.
            ResourceSystem unknown = reload(rs, null);
            Assert.IsTrue(unknown.Root.HasUnknownCustomInfo(false));
            ResourceSystem again = reload(unknown, s => s.CustomProvider.Register(typeof(Point)));
            Assert.AreEqual(point, again.Root.Get("p").Value);
        }

        [TestMethod]
        public void SerializableResourceRefusesTypesOutsideTheAllowedOnes()
        {
            var stream = new MemoryStream();
            // A resource built around a string refuses a stream that holds a Version, and Load
            // throws SerializationException.
            new SerializableResource(new Version(1, 2)).Save(stream);
            stream.Position = 0;
            Assert.ThrowsException<SerializationException>(() => new SerializableResource("x").Load(stream));
        }

        [TestMethod]
        public void RelativeFileNameIsSavedInTheCurrentDirectory()
        {
            string dir = Path.Combine(Path.GetTempPath(), "rsdir-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string old = Environment.CurrentDirectory;
            try
            {
                Environment.CurrentDirectory = dir;
                var rs = new ResourceSystem();
                rs.Root.Set("a", 1);
                // A bare name gets the .vrs extension and is resolved against the current
                // directory. The finally block restores the old directory before the temporary one
                // is deleted.
                rs.SaveTo("data");
                Assert.IsTrue(File.Exists(Path.Combine(dir, "data.vrs")));
            }
            finally
            {
                Environment.CurrentDirectory = old;
                Directory.Delete(dir, true);
            }
        }

        [TestMethod]
        public void ProviderCloneKeepsTheDontLoadUnknownFlag()
        {
            var provider = new CustomResourceProvider();
            provider.DontLoadUnknownResourcesFlag = true;

            Assert.IsTrue(((CustomResourceProvider)provider.Clone()).DontLoadUnknownResourcesFlag);
        }

        [TestMethod]
        public void UnknownResourceFromTheProviderLoads()
        {
            // Construct returns a factory, which is invoked at once. Loading an empty stream
            // leaves a zero-length Data array.
            var unknown = (UnknownCustomResource)new CustomResourceProvider().Construct("UNKNOWN")();
            unknown.Load(new MemoryStream());
            Assert.AreEqual(0, unknown.Data.Length);
        }

        [TestMethod]
        public void UniqueCollectionWithoutThrowingSkipsDuplicates()
        {
            // Duplicates in the initial items and a later duplicate Add are skipped without an
            // exception, and one element remains.
            var items = new UniqueObjectCollection<int>(new[] { 1, 1 }, false, true);
            items.Add(1);
            CollectionAssert.AreEqual(new[] { 1 }, items);
        }
    }
}
