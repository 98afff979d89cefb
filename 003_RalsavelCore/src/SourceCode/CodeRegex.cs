using System;
using System.Text;
using System.Text.RegularExpressions;

namespace Ralsavel.Core.SourceCode
{
    public abstract class CodeRegex : ICodeRegex
    {
        // constants
        public const string DefaultGroupName = "var";

        // abstract methods
        protected abstract void ConstructTemplateBuilder(StringBuilder builder);

        // protected methods
        protected static void AddStringToBuilder(StringBuilder builder, string s)
        {
            if (!String.IsNullOrEmpty(s))
                builder.Append(s);
        }
        protected static void AddGroupToBuilder(StringBuilder builder, string groupName)
        {
            builder.Append("<").Append(groupName).Append(">");
        }

        // public properties
        public string GroupName { get; set; }

        // constructors
        protected CodeRegex(string groupName)
        {
            this.GroupName = groupName;
        }

        // public methods
        public string GetTemplate()
        {
            var builder = new StringBuilder();
            this.ConstructTemplateBuilder(builder);
#if DEBUG
            RS.Log(builder.ToString());
#endif
            return builder.ToString();
        }
        public Regex GetRegex()
        {
            return new Regex(this.GetTemplate());
        }

        // static methods
        public static string GetRegexString(char value)
        {
            return Regex.Escape(value.ToString());
        }
        public static string GetRegexString(string value)
        {
            return Regex.Escape(value);
        }
    }
}
