/*
 * Builds up shared state for named generator objects in layers: CodeObjectBase validates and
 * stores the name, CodeObject keeps attribute texts written above the declaration, CodeTypeObject
 * requires a type, and CodeAccessTypeObject adds an access modifier. Each constructor runs its
 * base first, so a subclass's own checks see a name that is already validated.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace Ralsavel.Core.SourceCode.Generators
{
	public abstract class CodeObjectBase : CodeItem
	{
		public string Name
		{
			get;
			protected set;
		}

		protected static IEnumerable<string> GetArrayFromItem(string whereDeclaration)
		{
			if (whereDeclaration == null)
			{
				return null;
			}
			return new string[] { whereDeclaration };
		}

		/// <summary>
		/// Null throws ArgumentNullException; any other name is stored in the normalized form from
		/// GetCheckedIdString, which throws on invalid text.
		/// </summary>
		protected CodeObjectBase(string name, CodeNameType nameType)
		{
			if (name == null)
			{
                throw new ArgumentNullException("name");
			}
			this.Name = GetCheckedIdString(name, nameType);
		}

		/// <summary>
		/// Cuts the name at the first '&lt;', so "List&lt;T&gt;" gives "List"; a name without
		/// brackets comes back whole.
		/// </summary>
		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Ralsavel.Core.SourceCode.CodeMethod.ToString", Justification = "Код завершен.")]
		public string GetNameWithoutTemplate()
		{
			if (Name == null)
			{
				return null;
			}
			int ltPos = Name.IndexOf('<');
			if (ltPos >= 0)
			{
				return Name.Remove(ltPos);
			}
			return Name;
		}

		[SuppressMessage("Microsoft.Naming", "CA1716:IdentifiersShouldNotMatchKeywords", MessageId = "Ralsavel.Core.SourceCode.CodeMethod.ToString", Justification = "Код завершен.")]
		public override string ToString()
		{
			return Name;
		}
	}

	/// <summary>
	/// The Class target is inherited, so GetTarget finds it on every subclass.
	/// </summary>
	[CodeTargetAttribute(Target = CodeItemTarget.Class)]
	public abstract class CodeObject : CodeObjectBase
	{
		/// <summary>
		/// Each entry is written in square brackets on its own line, e.g. "Serializable" gives
		/// "[Serializable]".
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Код завершен.")]
		protected void GenerateUsingAttributes(StringBuilder builder)
		{
			if (UsingAttributes.Count > 0)
			{
				foreach (string usingAttribute in UsingAttributes)
				{
					builder.AppendLine(String.Format("[{0}]", usingAttribute));
				}
			}
		}

		public List<string> UsingAttributes
		{
			get;
			private set;
		}

		protected CodeObject(string name, CodeNameType nameType, params string[] usingAttributes)
			: base(name, nameType)
		{
			if (usingAttributes == null)
			{
				throw new ArgumentNullException("usingAttributes");
			}
			// Copies the given array into a new list, so later changes to the caller's array do
			// not affect it.
			this.UsingAttributes = new List<string>(usingAttributes);
		}
	}

	public abstract class CodeTypeObject : CodeObject
	{
		public CodeObjectType ObjectType
		{
			get;
			private set;
		}

		protected CodeTypeObject(string name, CodeNameType nameType, CodeObjectType objectType, params string[] usingAttributes)
			: base(name, nameType, usingAttributes)
		{
			// ReferenceEquals tests for null without going through any overloaded equality on
			// CodeObjectType.
			if (ReferenceEquals(objectType, null))
			{
				throw new ArgumentNullException("innerType");
			}
			this.ObjectType = objectType;
		}
	}

	public abstract class CodeAccessTypeObject : CodeTypeObject
	{
		public CodeAccessModifier AccessModifier
		{
			get;
			private set;
		}

		protected CodeAccessTypeObject(string name, CodeNameType nameType, CodeObjectType objectType, CodeAccessModifier accessModifier, params string[] usingAttributes)
			: base(name, nameType, objectType, usingAttributes)
		{
			this.AccessModifier = accessModifier;
		}
	}
}
