/*
 * Static utilities for resource identifiers, identifier paths and masks, reading and writing bytes
 * on streams, checksums, packing bool flags into bytes, reading and writing Guids, type identifier
 * paths and cloning. Validation comes in two forms: the Identifier...IsValid methods return a
 * bool, while the Validate... methods return nothing. A static constructor sits beside the public
 * IdentifierInvalidCharacter field. As written, value-returning members return false, null, 0,
 * Guid.Empty or default(T), and void members take no action.
 */
using System;
using System.IO;

namespace Ralsavel.Resources
    {
    public static class ResourceTools
        {
        /// <summary>
        /// Public, static and not readonly, so any code can change it at run time.
        /// GetValidIdentifier(name, invalidSymbol) takes the same kind of char as an explicit
        /// argument.
        /// </summary>
        public static char IdentifierInvalidCharacter;

        /// <summary>
        /// Private; IdentifierIsCoincident is the public method with the same id and mask
        /// parameters.
        /// </summary>
        private static bool isCoincident(string id, string mask)
            {
            bool result;
            result = false;
            return result;
            }

        /// <summary>
        /// Internal, so only code in this assembly can call it; it takes the sender as a string.
        /// </summary>
        internal static void ThrowSetupEventsException(string sender)
            {
            }
        

        /// <summary>
        /// LibraryPath and ProgramPath are get-only static strings; null as written.
        /// </summary>
        public static string LibraryPath
            {
            get
                {
                string result;
                result = null;
                return result;
                }
            }

        public static string ProgramPath
            {
            get
                {
                string result;
                result = null;
                return result;
                }
            }

        public static bool IdentifierIsValid(string id)
            {
            bool result;
            result = false;
            return result;
            }

        public static bool IdentifierMaskIsValid(string mask)
            {
            bool result;
            result = false;
            return result;
            }

        /// <summary>
        /// IdentifierPathIsValid, IdentifierMaskedPathIsValid and IdentifierFullPathIsValid share
        /// one signature, a string in and a bool out.
        /// </summary>
        public static bool IdentifierPathIsValid(string path)
            {
            bool result = false;
            return result;
            }

        public static bool IdentifierMaskedPathIsValid(string path)
            {
            bool result;
            result = false;
            return result;
            }

        public static bool IdentifierFullPathIsValid(string path)
            {
            bool result = false;
            return result;
            }

        public static void ValidateIdentifier(string id)
            {
            }

        public static void ValidateIdentifierMask(string mask)
            {
            }

        public static void ValidateIdentifierPath(string path)
            {
            }

        public static void ValidateIdentifierMaskedPath(string path)
            {
            }

        public static bool IdentifierIsCoincident(string id, string mask)
            {
            bool result = false;
            return result;
            }

        /// <summary>
        /// Returns a SplitIdPathResult; as written, that type's Success, FirstDir and SplittedPath
        /// getters give false, null and null.
        /// </summary>
        public static SplitIdPathResult SplitIdentifierPath(string path)
            {
            SplitIdPathResult result;
            result = null;
            return result;
            }

        public static string GetIdentifierPathEnding(string path)
            {
            string result;
            result = null;
            return result;
            }

        public static string GetIdentifierPathBeginning(string path)
            {
            string result;
            result = null;
            return result;
            }

        public static bool ObjectTypesAreEqual(object obj1, object obj2)
            {
            bool result;
            result = false;
            return result;
            }

        public static void ClearMemory(object obj)
            {
            }

        public static void ClearMemory(object obj, bool waitForPendingFinalizers)
            {
            }

        /// <summary>
        /// Overloads for int and long counts: a literal such as 10 binds to the int version, while
        /// a long variable binds to the long one.
        /// </summary>
        public static byte[] ReadBytes(Stream stream, int count)
            {
            byte[] result;
            result = null;
            return result;
            }

        public static byte[] ReadBytes(Stream stream, long count)
            {
            byte[] result;
            result = null;
            return result;
            }

        /// <summary>
        /// offset and count are both long here, unlike the int count taken by the first WriteBytes
        /// overload below.
        /// </summary>
        public static byte[] CopyBytesFrom(byte[] data, long offset, long count)
            {
            byte[] result;
            result = null;
            return result;
            }

        /// <summary>
        /// Four WriteBytes overloads, from offset plus an int or long count, to offset only, to
        /// data alone.
        /// </summary>
        public static void WriteBytes(Stream stream, byte[] data, long offset, int count)
            {
            }

        public static void WriteBytes(Stream stream, byte[] data, long offset, long count)
            {
            }

        public static void WriteBytes(Stream stream, byte[] data, long offset)
            {
            }

        public static void WriteBytes(Stream stream, byte[] data)
            {
            }

        public static object GetConvertedObject(object newValue, object oldValue)
            {
            object result;
            result = null;
            return result;
            }

        /// <summary>
        /// Returns a long; the overload below also takes an explicit long length.
        /// </summary>
        public static long GetCheckSum(Stream stream)
            {
            long result;
            result = 0L;
            return result;
            }

        public static long GetCheckSum(Stream stream, long length)
            {
            long result;
            result = 0L;
            return result;
            }

        /// <summary>
        /// GetPackedFlagsLength and PackFlags take the flags as params bool[], so PackFlags(true,
        /// false, true) passes a three-element array. UnpackFlags reads from a byte array or from a
        /// single byte, with or without a length.
        /// </summary>
        public static int GetPackedFlagsLength(params bool[] flags)
            {
            int result;
            result = 0;
            return result;
            }

        public static byte[] PackFlags(params bool[] flags)
            {
            byte[] result;
            result = null;
            return result;
            }

        public static bool[] UnpackFlags(byte[] packedFlags, int length)
            {
            bool[] result;
            result = null;
            return result;
            }

        public static bool[] UnpackFlags(byte[] packedFlags)
            {
            bool[] result;
            result = null;
            return result;
            }

        public static bool[] UnpackFlags(byte packedFlags, int length)
            {
            bool[] result;
            result = null;
            return result;
            }

        public static bool[] UnpackFlags(byte packedFlags)
            {
            bool[] result;
            result = null;
            return result;
            }

        public static void WriteChars(BinaryWriter writer, string s)
            {
            }

        public static string ReadChars(BinaryReader reader, int count)
            {
            string result;
            result = null;
            return result;
            }

        /// <summary>
        /// ReadGuid and WriteGuid work on a Stream rather than on a BinaryReader or a BinaryWriter.
        /// </summary>
        public static Guid ReadGuid(Stream stream)
            {
            Guid result;
            result = Guid.Empty;
            return result;
            }

        public static void WriteGuid(Stream stream, Guid guid)
            {
            }

        /// <summary>
        /// Overloads for a Type and for any object.
        /// </summary>
        public static string GetTypeIdentifierPath(Type type)
            {
            string result;
            result = null;
            return result;
            }

        public static string GetTypeIdentifierPath(object obj)
            {
            string result;
            result = null;
            return result;
            }

        public static string GetValidIdentifier(string name, char invalidSymbol)
            {
            string result;
            result = null;
            return result;
            }

        public static string GetValidIdentifier(string name)
            {
            string result;
            result = null;
            return result;
            }

        /// <summary>
        /// Generic, so the result comes back typed as T without a cast; default(T) as written.
        /// </summary>
        public static T GetClonedObject<T>(T obj)
            {
            T result;
            result = default(T);
            return result;
            }

        /// <summary>
        /// Static constructor; it runs once before the class is first used.
        /// </summary>
        static ResourceTools()
            {
            }

        }
    }
