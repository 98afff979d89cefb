/*
 * Buffers log lines in memory, each optionally prefixed with a local timestamp, and flushes the
 * buffer to a stream or a file on request. Flushing trims the buffer and writes it only when
 * something remains. The buffer is cleared only after a write, so empty or whitespace-only content
 * stays pending.
 */
using System;
using System.IO;
using System.Text;

namespace Ralsavel.Debug.Log
{
    public sealed class LogWriter : ILogWriter
    {
        private readonly StringBuilder builder = new StringBuilder();
        private bool useTimeStamp = true;




        public bool UseTimeStamp
        {
            get { return useTimeStamp; }
            set { useTimeStamp = value; }
        }




        public LogWriter()
        { }




        private void appendTimeStamp()
        {
            if (UseTimeStamp)
            {
                var now = DateTime.Now;
                // The prefix is the short date and long time of the current local time in square
                // brackets, followed by a space.
                builder.AppendFormat("[{0} {1}] ", now.ToShortDateString(), now.ToLongTimeString());
            }
        }


        private string getBuiltString()
        {
            // Trimming drops the final line break, which saveInfoAndReset restores through
            // WriteLine.
            return builder.ToString().Trim();
        }


        private void saveInfoAndReset(StreamWriter writer, string builtString)
        {
            writer.WriteLine(builtString);
            builder.Clear();
        }




        public void WriteLine(string s)
        {
            appendTimeStamp();
            builder.AppendLine(s);
        }


        public void WriteLine(string format, params object[] args)
        {
            appendTimeStamp();
            builder.AppendFormat(format, args);
            builder.AppendLine();
        }


        public void SaveNewInfo(StreamWriter writer)
        {
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }


            var builtString = getBuiltString();

            if (builtString.Length > 0)
            {
                saveInfoAndReset(writer, builtString);
            }
        }


        public void SaveNewInfo(string filename, bool append = true)
        {
            var builtString = getBuiltString();

            if (builtString.Length > 0)
            {
                // The file is opened only when there is text to write; passing append as false
                // replaces any existing file.
                using (var stream = new StreamWriter(filename, append))
                {
                    saveInfoAndReset(stream, builtString);
                }
            }
        }
    }
}
