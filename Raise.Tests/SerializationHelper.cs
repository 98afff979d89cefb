/*
 * Round-trips a value through an in-memory stream with either a binary or an XML serializer, and
 * overwrites the ref argument with the deserialized copy so the caller can compare it with an
 * expected value.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Xml.Serialization;

namespace Raise.Tests
{
public static class SerializationHelper
{
public static void Test<T>(ref T value)
{
	using (Stream stream = new MemoryStream())
	{
		BinaryFormatter formatter = new BinaryFormatter();

		formatter.Serialize(stream, value);
		// Serialize leaves the position at the end, so Deserialize would read nothing without
		// rewinding.
		stream.Seek(0, SeekOrigin.Begin);

		value = (T)formatter.Deserialize(stream);
	}
}

public static void TestXml<T>(ref T value)
{
	XmlSerializer serializer = new XmlSerializer(typeof(T));
	
	using (Stream stream = new MemoryStream())
	{
		serializer.Serialize(stream, value);
		stream.Seek(0, SeekOrigin.Begin);

		// For debug only
		byte[] read = new byte[stream.Length];
		stream.Read(read, 0, (int)stream.Length);
		string msg = new string(System.Text.Encoding.ASCII.GetChars(read));
		System.Diagnostics.Trace.WriteLine(msg);
		// Reading the bytes for the trace moved the position to the end again, so the stream is
		// rewound once more.
		stream.Seek(0, SeekOrigin.Begin);

		value = (T)serializer.Deserialize(stream);
	}
}
}
}
