/*
 * ILogWriter implementation that keeps a StringBuilder buffer and a time-stamp flag, and offers
 * SaveNewInfo overloads that target a StreamWriter or a named file.
 */
using System.IO;
using System.Text;
using System.Diagnostics.Contracts;

namespace Ralsavel.Debug.Log
{
	public sealed class LogWriter : ILogWriter
	{
		public bool UseTimeStamp
		{
			get
			{
				return false;
			}
			set
			{
			}
		}


		private readonly StringBuilder builder;
		private bool useTimeStamp;


		public LogWriter()
		{
		}


		private void appendTimeStamp()
		{
		}

		private string getBuiltString()
		{
			return null;
		}

		private void saveInfoAndReset(StreamWriter writer, string builtString)
		{
			Contract.Requires(writer != null, null, "writer != null");
			Contract.Requires(builtString != null, null, "builtString != null");
		}



		public void WriteLine(string s)
		{
		}

		public void WriteLine(string format, params object[] args)
		{
		}


		public void SaveNewInfo(StreamWriter writer)
		{
		}

		/// <summary>
		/// append defaults to true; as a C# optional parameter, the default is compiled into each
		/// caller, so changing it needs callers rebuilt.
		/// </summary>
		public void SaveNewInfo(string filename, bool append = true)
		{
		}
	}
}
