/*
 * Holds the serializable record of a word: its word type name, plus up to two glyphs, each with a
 * type name and an optional value. These values are checked against WordTypeRules and GlyphRules
 * in the full constructor and in the property setters. XmlSerializer writes only the three public
 * read/write properties, as the Type, PrimaryValue and SecondaryValue attributes. The glyph type
 * names have no property and are set only through the full constructor. The static factories give
 * the starting IF, THEN and CHAIN words of a new rule.
 */
using System;
using System.Diagnostics.Contracts;
using System.Xml.Serialization;

using Raise.Language.Rules;

namespace Raise.Language.Model
{
	/// <summary>
	/// Serializable form of a <see cref="Word"/>: the word type name and the glyph values.
	/// </summary>
	[Serializable]
	[XmlType(TypeName = "Word")]
	public sealed class WordData
	{
		private string wordTypeName;
		private string primaryGlyphTypeName;
		private string primaryGlyphValue;
		private string secondaryGlyphTypeName;
		private string secondaryGlyphValue;

		/// <summary>
		/// XmlSerializer needs a public parameterless constructor to create an instance before
		/// filling its properties; every field starts null here.
		/// </summary>
		public WordData()
		{
		}

		/// <summary>
		/// The word type name and the primary glyph type name are required. The primary value and
		/// both secondary fields may be null, but a non-null one must pass its GlyphRules check.
		/// </summary>
		public WordData(string wordTypeName, string primaryGlyphTypeName, string primaryGlyphValue, string secondaryGlyphTypeName = null, string secondaryGlyphValue = null)
		{
			Contract.Requires<ArgumentException>(WordTypeRules.NameIsValid(wordTypeName));
			Contract.Requires<ArgumentException>(GlyphRules.TypeNameIsValid(primaryGlyphTypeName));
			Contract.Requires<ArgumentException>(primaryGlyphValue == null || GlyphRules.ValueIsValid(primaryGlyphValue));
			Contract.Requires<ArgumentException>(secondaryGlyphTypeName == null || GlyphRules.TypeNameIsValid(secondaryGlyphTypeName));
			Contract.Requires<ArgumentException>(secondaryGlyphValue == null || GlyphRules.ValueIsValid(secondaryGlyphValue));

			this.wordTypeName = wordTypeName;
			this.primaryGlyphTypeName = primaryGlyphTypeName;
			this.primaryGlyphValue = primaryGlyphValue;
			this.secondaryGlyphTypeName = secondaryGlyphTypeName;
			this.secondaryGlyphValue = secondaryGlyphValue;
		}

		[XmlIgnore]
		public bool HasSecondaryGlyph
		{
			// This is true as soon as a secondary glyph type name is present, whether or not a
			// secondary value was given.
			get { return this.secondaryGlyphTypeName != null; }
		}

		[XmlAttribute(AttributeName = "Type")]
		public string WordTypeName
		{
			get { return this.wordTypeName; }
			set
			{
				Contract.Requires<ArgumentException>(WordTypeRules.NameIsValid(value));
				this.wordTypeName = value;
			}
		}

		[XmlAttribute(AttributeName = "PrimaryValue")]
		public string PrimaryGlyphValue
		{
			get { return this.primaryGlyphValue; }
			set
			{
				Contract.Requires<ArgumentException>(value == null || GlyphRules.ValueIsValid(value));
				this.primaryGlyphValue = value;
			}
		}

		[XmlAttribute(AttributeName = "SecondaryValue")]
		public string SecondaryGlyphValue
		{
			get { return this.secondaryGlyphValue; }
			set
			{
				Contract.Requires<ArgumentException>(value == null || GlyphRules.ValueIsValid(value));
				this.secondaryGlyphValue = value;
			}
		}

		/// <summary>
		/// The IF word a new rule starts with: look for nothing forward.
		/// </summary>
		public static WordData CreateDefaultIfWordData()
		{
			// The primary glyph is a direction, and its value is the name of the Forward enum
			// member, as ToString gives it.
			return new WordData(WordTypeNames.LookForNothing, DirectionGlyph.Name, DirectionType.Forward.ToString());
		}

		/// <summary>
		/// The THEN word a new rule starts with: move forward.
		/// </summary>
		public static WordData CreateDefaultThenWordData()
		{
			return new WordData(WordTypeNames.Move, DirectionGlyph.Name, DirectionType.Forward.ToString());
		}

		/// <summary>
		/// The CHAIN word a new rule starts with: the default chain.
		/// </summary>
		public static WordData CreateDefaultChainWordData()
		{
			return new WordData(WordTypeNames.ChainName, ChainGlyph.Name, SharedChainData.DefaultChainName);
		}
	}
}
