/*
 * XML-serializable description of a word by names and string values instead of objects: word type
 * name, primary glyph type name and value, and optional secondary glyph type name and value. It
 * maps to a Word element with Type, PrimaryValue and SecondaryValue attributes.
 */
using System;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;

using Raise.Language.Rules;

namespace Raise.Language.Model
{
	[Serializable]
	[XmlType(TypeName = "Word")]
	public sealed class WordData
	{
		private string wordTypeName;
		private string primaryGlyphTypeName;
		private string primaryGlyphValue;
		private string secondaryGlyphTypeName;
		private string secondaryGlyphValue;

		public WordData()
		{
		}

		public WordData(string wordTypeName, string primaryGlyphTypeName, string primaryGlyphValue, string secondaryGlyphTypeName = null, string secondaryGlyphValue = null)
		{
			Contract.Requires<ArgumentException>(WordTypeRules.NameIsValid(wordTypeName));
			Contract.Requires<ArgumentException>(GlyphRules.TypeNameIsValid(primaryGlyphTypeName));
			// Glyph values may be null; only non-null values are checked by
			// GlyphRules.ValueIsValid.
			Contract.Requires<ArgumentException>(primaryGlyphValue == null || GlyphRules.ValueIsValid(primaryGlyphValue));
			Contract.Requires<ArgumentException>(secondaryGlyphTypeName == null || GlyphRules.TypeNameIsValid(secondaryGlyphTypeName));
			Contract.Requires<ArgumentException>(secondaryGlyphValue == null || GlyphRules.ValueIsValid(secondaryGlyphValue));
		}

		/// <summary>
		/// XmlIgnore keeps this computed flag out of the XML.
		/// </summary>
		[XmlIgnore]
		public bool HasSecondaryGlyph
		{
			// Depends only on the type name, so a secondary value without a secondary type name
			// still gives false.
			get { return this.secondaryGlyphTypeName != null; }
		}

		[XmlAttribute(AttributeName = "Type")]
		public string WordTypeName
		{
			set
			{
				Contract.Requires<ArgumentException>(WordTypeRules.NameIsValid(value));
			}
		}


		[XmlAttribute(AttributeName = "PrimaryValue")]
		public string PrimaryGlyphValue
		{
			set
			{
				Contract.Requires<ArgumentException>(value == null || GlyphRules.ValueIsValid(value));
			}
		}


		[XmlAttribute(AttributeName = "SecondaryValue")]
		public string SecondaryGlyphValue
		{
			set
			{
				Contract.Requires<ArgumentException>(value == null || GlyphRules.ValueIsValid(value));
			}
		}
	}
}
