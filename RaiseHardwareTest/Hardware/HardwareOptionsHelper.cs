/*
 * Saves and loads robot hardware options as XML files and builds the filter and display strings a
 * file dialog needs for them. Save and Load both use a serializer for the concrete
 * RobotHardwareOptions class, so any IRobotHardwareOptions is converted before writing and comes
 * back as that class.
 */
using System;
using System.Diagnostics.Contracts;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Raise.Hardware;
using Raise.Hardware.Extensions;
using Raise.Presentation;

namespace RaiseHardwareTest.Hardware
{
    public static class HardwareOptionsHelper
    {
        /// <summary>
        /// Kept without a leading dot, because GetFilterString adds "*." in front of the extension
        /// it is given.
        /// </summary>
        public const string OptionsExtension = "xml";


        public static void Save(IRobotHardwareOptions options, string filename)
        {
            Contract.Requires(!String.IsNullOrWhiteSpace(filename));
            Contract.Requires(options != null);


            // The serializer is built for the concrete class, not the interface, which is why
            // options passes through AsMutable() first.
            var serializer = new XmlSerializer(typeof(RobotHardwareOptions));

            // File.Create overwrites any existing file at this path.
            using (var fileStream = File.Create(filename))
            {
                serializer.Serialize(fileStream, options.AsMutable());
            }
        }

        public static RobotHardwareOptions Load(string filename)
        {
            Contract.Requires(!String.IsNullOrWhiteSpace(filename));
            Contract.Ensures(Contract.Result<RobotHardwareOptions>() != null);


            var serializer = new XmlSerializer(typeof(RobotHardwareOptions));

            RobotHardwareOptions result;

            // The reader forbids DTDs and has no resolver, so a file with a DTD makes
            // deserialization throw, and nothing outside the file is loaded.
            using (var fileStream = File.OpenRead(filename))
            using (var reader = XmlReader.Create(fileStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                result = (RobotHardwareOptions)serializer.Deserialize(reader);
            }

            return result;
        }

        public static string GetFilterString(string optionsExtension, string optionsFilterName, string allFilterName)
        {
            Contract.Requires(MessageHelper.FileExtensionIsValid(optionsExtension));
            Contract.Requires(MessageHelper.MessageIsValid(optionsFilterName));
            Contract.Requires(MessageHelper.MessageIsValid(allFilterName));
            Contract.Ensures(Contract.Result<string>() != null);

            // Builds display|pattern pairs; "xml", "Options", "All files" gives "Options
            // (*.xml)|*.xml|All files (*.*)|*.*".
            var result = String.Format("{1} (*.{0})|*.{0}|{2} (*.*)|*.*", optionsExtension, optionsFilterName, allFilterName);

            return result;
        }

        public static string GetFileDisplayName(string filename)
        {
            Contract.Requires<ArgumentNullException>(filename != null);
            Contract.Ensures(MessageHelper.MessageIsValid(filename));

            string result;

            // Keeps only the part after the last directory separator, so "C:\opts\robot.xml"
            // becomes "robot.xml".
            var temp = Path.GetFileName(filename);
            Contract.Assume(MessageHelper.MessageIsValid(filename));
            result = temp;

            return result;
        }
    }
}
