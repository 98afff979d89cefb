/*
 * Static helpers for the resource system. They cover identifier, mask and path validation and
 * splitting, wildcard matching, and stream reading and writing of bytes, flags, chars and Guids.
 * Byte counts beyond int.MaxValue are handled in int-sized chunks. Further helpers compute
 * checksums, convert and clone values, and force memory cleanup. Each validation test has a
 * Validate counterpart that throws IdentifierException.
 */
using System;

using System.IO;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections;
using Ralsavel.Shared.Rules;


namespace Ralsavel.Resources
{
    public static class ResourceTools
    {
        /// <summary>
        /// Replacement character used by the single-argument GetValidIdentifier. Because it is a
        /// public static field, changing it affects all later calls.
        /// </summary>
        public static char IdentifierInvalidCharacter = '_';


        #region Runtime

        /// <summary>
        /// Turns a wildcard mask into a regular expression ('?' becomes any one character, '*' any
        /// run) and requires the match to cover the whole trimmed id. For example, id "abc" with
        /// mask "a*" gives "a.*", which matches all 3 characters, so the result is true. Mask "b?"
        /// matches only "bc", length 2 of 3, so the result is false.
        /// </summary>
        static bool isCoincident(string id, string mask)
        {
            id = id.Trim();
            mask = mask.Trim();
            mask = mask.Replace('?', '.');
            mask = mask.Replace("*", ".*");
            Match m = Regex.Match(id, mask, RegexOptions.ExplicitCapture);

            // Regex.Match may find a match anywhere in the id, so the equal-length test is what
            // forces the match to span the whole id from position 0.
            return m.Success && m.Length == id.Length;
        }

        #endregion
        #region Interface

        #region Scripting

        /// <summary>
        /// Always throws; the message names the sender and its SetupEvents call.
        /// </summary>
        static internal void ThrowSetupEventsException(string sender)
        {
            throw new EventManagementException(sender, "Неверный тип задаваемого объекта при вызове " + sender + ".SetupEvents");
        }

        #endregion
        #region RecognizerController

        /// <summary>
        /// Directory of the assembly containing this code, with a trailing backslash so file names
        /// can be appended directly.
        /// </summary>
        public static string LibraryPath
        {
            get { return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\"; }
        }
        /// <summary>
        /// Uses the assembly that called this getter, so the result depends on which assembly reads
        /// the property, not on where this library lives.
        /// </summary>
        public static string ProgramPath
        {
            get { return Path.GetDirectoryName(Assembly.GetCallingAssembly().Location) + "\\"; }
        }

        #endregion
        #region ResourceSystem

        /// <summary>
        /// The four patterns differ only in extra allowed characters. Identifiers allow word
        /// characters and spaces, masks add '?' and '*', paths add '/' and '.', and masked paths
        /// allow all of them.
        /// </summary>
        public static bool IdentifierIsValid(string id)
        {
            return IdentifierRules.IdentifierCorrespondsToPattern(id, "[\\w ]+");
        }
        public static bool IdentifierMaskIsValid(string mask)
        {
            return IdentifierRules.IdentifierCorrespondsToPattern(mask, "[\\w?* ]+");
        }
        public static bool IdentifierPathIsValid(string path)
        {
            return IdentifierRules.IdentifierCorrespondsToPattern(path, "[\\w /.]+");
        }
        public static bool IdentifierMaskedPathIsValid(string path)
        {
            return IdentifierRules.IdentifierCorrespondsToPattern(path, "[\\w?* /.]+");
        }
        /// <summary>
        /// A full path is a masked path that starts at the root '/'.
        /// </summary>
        public static bool IdentifierFullPathIsValid(string path)
        {
            return path.StartsWith("/") && IdentifierMaskedPathIsValid(path);
        }

        public static void ValidateIdentifier(string id)
        {
            if (!IdentifierIsValid(id))
            {
                throw new IdentifierException(id, IdentifierExceptionType.InvalidId, "Идентификатор задан неверно");
            }
        }
        public static void ValidateIdentifierMask(string mask)
        {
            if (!IdentifierMaskIsValid(mask))
            {
                throw new IdentifierException(mask, IdentifierExceptionType.InvalidMask, "Маска идентификатора задана неверно");
            }
        }
        public static void ValidateIdentifierPath(string path)
        {
            if (!IdentifierPathIsValid(path))
            {
                throw new IdentifierException(path, IdentifierExceptionType.InvalidPath, "Путь к идентификатору задан неверно");
            }
        }
        public static void ValidateIdentifierMaskedPath(string path)
        {
            if (!IdentifierMaskedPathIsValid(path))
            {
                throw new IdentifierException(path, IdentifierExceptionType.InvalidMaskedPath, "Путь к идентификатору задан неверно");
            }
        }

        /// <summary>
        /// Both arguments are validated before matching, so an invalid id or mask throws
        /// IdentifierException instead of returning false.
        /// </summary>
        public static bool IdentifierIsCoincident(string id, string mask)
        {
            ValidateIdentifier(id);
            ValidateIdentifierMask(mask);

            return isCoincident(id, mask);
        }
        /// <summary>
        /// Splits a path at its first '/' into a beginning and an ending, and returns an empty
        /// SplitIdPathResult when the trimmed path is not matched in full. Group 1 is the optional
        /// prefix with its slash, group 2 is that prefix without the slash, and group 3 is the
        /// rest. For example, "a/b/c" gives beginning "a" and ending "b/c".
        /// </summary>
        public static SplitIdPathResult SplitIdentifierPath(string path)
        {
            path = path.Trim();
            Match m = Regex.Match(path, "(([\\w ?*]+|\\.|\\.\\.)?/)?([\\w ?*/\\.]+)");

            if (!m.Success || m.Length != path.Length)
            {
                return new SplitIdPathResult();
            }
            GroupCollection groups = m.Groups;
            if (groups.Count != 4)
            {
                return new SplitIdPathResult();
            }

            string beginning = groups[2].Value;
            string ending = groups[3].Value;
            string root = groups[1].Value;

            // With no prefix at all, an ending that is not a valid mask is accepted only when the
            // whole path is ".", ".." or "/". For example, "." yields beginning "" and ending ".".
            if (beginning.Length == 0)
            {
                if (root.Length == 0)
                {
                    if (!IdentifierMaskIsValid(ending))
                    {
                        if (!path.Equals(".") && !path.Equals("..") && !path.Equals("/"))
                        {
                            return new SplitIdPathResult();
                        }
                    }
                }
                else
                {
                    // The prefix was a bare "/", as in "/x", so the root "/" itself becomes the
                    // beginning and the rooted path stays distinct from the relative "x".
                    beginning = root;
                }
            }

            return new SplitIdPathResult(beginning, ending);
        }
        /// <summary>
        /// Returns the text after the last '/', or the whole path when there is no slash. For
        /// example, "a/b/c" gives "c".
        /// </summary>
        public static string GetIdentifierPathEnding(string path)
        {
            ValidateIdentifierMaskedPath(path);

            int ind = path.LastIndexOf('/');
            if (ind < 0)
            {
                return path;
            }

            return path.Substring(ind + 1);
        }
        public static string GetIdentifierPathBeginning(string path)
        {
            ValidateIdentifierMaskedPath(path);

            int ind = path.LastIndexOf('/');
            // An index of 0 means the only slash is the leading root, so "/c" gives "" just as "c"
            // does, while "a/b/c" gives "a/b".
            if (ind <= 0)
            {
                return "";
            }

            return path.Substring(0, ind);
        }
        #endregion
        #region System

        /// <summary>
        /// Compares exact runtime types, so a derived instance does not match its base type. A null
        /// argument throws NullReferenceException.
        /// </summary>
        public static bool ObjectTypesAreEqual(object obj1, object obj2)
        {
            return obj1.GetType().Equals(obj2.GetType());
        }

        /// <summary>
        /// Disposes the object if it implements IDisposable, then forces a collection of the
        /// generation the object currently belongs to. Null is ignored.
        /// </summary>
        public static void ClearMemory(object obj)
        {
            if (obj == null)
            {
                return;
            }

            IDisposable dObj = obj as IDisposable;
            if (dObj != null)
            {
                dObj.Dispose();
            }

            GC.Collect(GC.GetGeneration(obj), GCCollectionMode.Forced);
        }
        public static void ClearMemory(object obj, bool waitForPendingFinalizers)
        {
            ClearMemory(obj);

            if (waitForPendingFinalizers)
            {
                // Also blocks until queued finalizers have run before returning.
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Reads until count bytes arrive or the stream ends. The array always has length count, so
        /// bytes the stream did not supply stay zero. A non-positive count gives an empty array
        /// without touching the stream.
        /// </summary>
        public static byte[] ReadBytes(Stream stream, int count)
        {
            if (count <= 0)
            {
                return new byte[0];
            }

            byte[] data = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                // Stream.Read may return fewer bytes than requested, so the loop keeps filling the
                // remaining part.
                int read = stream.Read(data, offset, count - offset);
                if (read <= 0)
                {
                    break;
                }
                offset += read;
            }
            return data;
        }
        public static byte[] ReadBytes(Stream stream, long count)
        {
            if (count <= 0)
            {
                return new byte[0];
            }

            // Counts below int.MaxValue go through the int overload. Larger counts are read as
            // full int.MaxValue chunks plus a remainder. For example, count = int.MaxValue + 5
            // gives bigCount 1 and smallCount 5, which fill result at offsets 0 and int.MaxValue.
            if (count < int.MaxValue)
            {
                return ReadBytes(stream, (int)count);
            }

            byte[] result = new byte[count];
            long bigCount = count / int.MaxValue;
            int smallCount = (int)(count % int.MaxValue);
            byte[] data;

            for (long i = 0; i < bigCount; i++)
            {
                data = ReadBytes(stream, int.MaxValue);
                data.CopyTo(result, i * int.MaxValue);
            }

            data = ReadBytes(stream, smallCount);
            data.CopyTo(result, bigCount * int.MaxValue);
            ClearMemory(data);

            return result;
        }

        /// <summary>
        /// Copies count bytes starting at offset using long indexes, so offsets beyond the int
        /// range can be reached. A negative offset or a non-positive count gives an empty array.
        /// </summary>
        public static byte[] CopyBytesFrom(byte[] data, long offset, long count)
        {
            if (offset < 0 || count <= 0)
            {
                return new byte[0];
            }

            byte[] result = new byte[count];
            for (long i = 0; i < count; i++)
            {
                result[i] = data[offset + i];
            }

            return result;
        }

        public static void WriteBytes(Stream stream, byte[] data, long offset, int count)
        {
            if (offset < 0 || count <= 0)
            {
                return;
            }

            // Stream.Write takes an int offset, so for larger offsets the segment is first copied
            // into a new array and written from its start.
            if (offset < int.MaxValue)
            {
                stream.Write(data, (int)offset, count);
                return;
            }

            byte[] bytes = CopyBytesFrom(data, offset, count);
            stream.Write(bytes, 0, count);
        }
        public static void WriteBytes(Stream stream, byte[] data, long offset, long count)
        {
            if (offset < 0 || count <= 0)
            {
                return;
            }

            if (count < int.MaxValue)
            {
                WriteBytes(stream, data, offset, (int)count);
                return;
            }

            // Splits a long count into full int.MaxValue chunks plus a remainder, advancing the
            // offset by one chunk each time. A remainder of 0 is skipped by the int overload's
            // count check.
            long bigCount = count / int.MaxValue;
            int smallCount = (int)(count % int.MaxValue);

            for (long i = 0; i < bigCount; i++)
            {
                WriteBytes(stream, data, offset + i * int.MaxValue, int.MaxValue);
            }
            WriteBytes(stream, data, offset + bigCount * int.MaxValue, smallCount);
        }

        /// <summary>
        /// Writes from offset to the end of the array; an offset equal to the length writes
        /// nothing.
        /// </summary>
        public static void WriteBytes(Stream stream, byte[] data, long offset)
        {
            WriteBytes(stream, data, offset, data.LongLength - offset);
        }

        public static void WriteBytes(Stream stream, byte[] data)
        {
            WriteBytes(stream, data, 0, data.LongLength);
        }

        /// <summary>
        /// Tries to give newValue the runtime type of oldValue. The same type is returned as is;
        /// otherwise Convert.ChangeType is used, so "5" with an int old value gives 5. An
        /// InvalidCastException returns newValue unchanged, while other conversion errors such as
        /// FormatException propagate.
        /// </summary>
        public static object GetConvertedObject(object newValue, object oldValue)
        {
            if (newValue.GetType() == oldValue.GetType())
            {
                return newValue;
            }

            try
            {
                object resultValue = Convert.ChangeType(newValue, oldValue.GetType());
                return resultValue;
            }
            catch (InvalidCastException)
            {
                return newValue;
            }
        }

        /// <summary>
        /// Adds up every remaining byte value. The loop starts with b = 0, which contributes
        /// nothing, and stops at the -1 that ReadByte returns at the end. A sum of 0 is reported as
        /// -1, so bytes 1, 2, 3 give 6 and an empty stream gives -1.
        /// </summary>
        public static long GetCheckSum(Stream stream)
        {
            long sum = 0;
            for (int b = 0; b >= 0; b = stream.ReadByte())
            {
                sum += b;
            }

            if (sum == 0)
            {
                sum--;
            }

            return sum;
        }
        public static long GetCheckSum(Stream stream, long length)
        {
            long sum = 0;

            int b = 0;
            long i;

            // The update step reads the next byte before the bound is tested, so the byte read on
            // the last pass is added after the loop. With length 2 over bytes 10, 20, 30, the loop
            // adds 0 and 10, reads 20 and stops at i = 2; 20 is then added for a total of 30.
            // Exactly 2 bytes are consumed.
            for (i = 0; b >= 0 && i < length; b = stream.ReadByte(), i++)
            {
                sum += b;
            }

            // If the stream ended first, b is -1 and nothing more is added.
            if (b >= 0)
            {
                sum += b;
            }

            if (sum == 0)
            {
                sum--;
            }

            return sum;
        }

        /// <summary>
        /// Number of bytes needed at one bit per flag, rounded up; for example, 10 flags need 2
        /// bytes.
        /// </summary>
        public static int GetPackedFlagsLength(params bool[] flags)
        {
            int length = flags.Length / 8;

            if (flags.Length % 8 > 0)
            {
                length++;
            }

            return length;
        }

        /// <summary>
        /// BitArray.CopyTo puts flag i into bit i % 8 of byte i / 8, least significant bit first.
        /// Unused high bits of the last byte stay 0.
        /// </summary>
        public static byte[] PackFlags(params bool[] flags)
        {
            BitArray bitArray = new BitArray(flags);
            byte[] packedFlags = new byte[GetPackedFlagsLength(flags)];

            for (int i = 0; i < packedFlags.Length; i++)
            {
                packedFlags[i] = 0;
            }

            bitArray.CopyTo(packedFlags, 0);
            return packedFlags;
        }

        /// <summary>
        /// Yields 8 flags per byte unless length lies between 1 and the bit count, in which case
        /// only the first length flags are kept. For example, 2 bytes with length 10 give 10 flags,
        /// and with length 0 or 20 give 16.
        /// </summary>
        public static bool[] UnpackFlags(byte[] packedFlags, int length)
        {
            BitArray bitArray = new BitArray(packedFlags);
            bool[] flags;

            if (length > 0 && length <= bitArray.Length)
            {
                flags = new bool[length];
            }
            else
            {
                flags = new bool[bitArray.Length];
            }

            for (int i = 0; i < flags.Length; i++)
            {
                flags[i] = bitArray[i];
            }

            return flags;
        }
        public static bool[] UnpackFlags(byte[] packedFlags)
        {
            return UnpackFlags(packedFlags, 0);
        }
        public static bool[] UnpackFlags(byte packedFlags, int length)
        {
            return UnpackFlags(new byte[1] { packedFlags }, length);
        }

        public static bool[] UnpackFlags(byte packedFlags)
        {
            return UnpackFlags(new byte[1] { packedFlags }, 0);
        }

        /// <summary>
        /// Each char is written in the writer's encoding with no length prefix, so the reader must
        /// know the count in advance.
        /// </summary>
        public static void WriteChars(BinaryWriter writer, string s)
        {
            for (int i = 0; i < s.Length; i++)
            {
                writer.Write(s[i]);
            }
        }

        /// <summary>
        /// count must equal the number of characters written by WriteChars.
        /// </summary>
        public static string ReadChars(BinaryReader reader, int count)
        {
            char[] chars = reader.ReadChars(count);
            StringBuilder sb = new StringBuilder(count);

            for (int i = 0; i < count; i++)
            {
                sb.Append(chars[i]);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Reads 16 bytes in the Guid.ToByteArray layout that WriteGuid produces.
        /// </summary>
        public static Guid ReadGuid(Stream stream)
        {
            byte[] data = ReadBytes(stream, 16);

            return new Guid(data);
        }
        public static void WriteGuid(Stream stream, Guid guid)
        {
            stream.Write(guid.ToByteArray(), 0, 16);
        }

        /// <summary>
        /// Turns a type's full name into a path ending in '/'; for example, System.String gives
        /// "System/String/".
        /// </summary>
        public static string GetTypeIdentifierPath(Type type)
        {
            string fullName = type.FullName;
            return fullName.Replace('.', '/') + '/';
        }
        public static string GetTypeIdentifierPath(object obj)
        {
            return GetTypeIdentifierPath(obj.GetType());
        }

        /// <summary>
        /// Checks each non-space character as a one-character identifier and replaces each rejected
        /// one with invalidSymbol, then trims spaces at both ends. The replacement must itself be a
        /// valid identifier unless it is a space.
        /// </summary>
        public static string GetValidIdentifier(string name, char invalidSymbol)
        {
            if (invalidSymbol != ' ')
            {
                ValidateIdentifier(invalidSymbol.ToString());
            }

            int length = name.Length;
            StringBuilder sb = new StringBuilder(length + 2);


            for (int i = 0; i < length; i++)
            {
                char symbol = name[i];

                if (symbol != ' ')
                {
                    if (!IdentifierIsValid(symbol.ToString()))
                    {
                        symbol = invalidSymbol;
                    }
                }

                sb.Append(symbol);
            }

            return sb.ToString().Trim();
        }
        public static string GetValidIdentifier(string name)
        {
            return GetValidIdentifier(name, IdentifierInvalidCharacter);
        }

        /// <summary>
        /// Prefers a deep copy through IDeepCloneable, then a shallow ICloneable copy. Other
        /// objects, and null, are returned as the same reference.
        /// </summary>
        public static T GetClonedObject<T>(T obj)
        {
            IDeepCloneable dCloneable = obj as IDeepCloneable;
            if (dCloneable != null)
            {
                return (T)dCloneable.DeepClone();
            }

            ICloneable cloneable = obj as ICloneable;
            if (cloneable != null)
            {
                return (T)cloneable.Clone();
            }

            return obj;
        }

        #endregion
        #endregion
    }
}
