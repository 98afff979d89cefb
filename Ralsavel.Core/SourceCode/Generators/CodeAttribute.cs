/*
 * Lets code classes be marked with target flags. GetTarget reads every matching attribute on a
 * type, inherited ones included, and ORs their Target values, and CanAccept tests two flag sets
 * for overlap.
 */
using System;

namespace Ralsavel.Core.SourceCode.Generators
{
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public abstract class CodeTargetBaseAttribute : Attribute
	{
		public CodeItemTarget Target
		{
			get;
			set;
		}

		protected CodeTargetBaseAttribute()
		{
			this.Target = CodeItemTarget.All;
		}

		public static CodeItemTarget GetTarget<T>(Type type, bool returnAllIfNothingFound) where T : CodeTargetBaseAttribute
		{
			object[] attributes = type.GetCustomAttributes(typeof(T), true);
			if (attributes.Length == 0)
			{
				return returnAllIfNothingFound ? CodeItemTarget.All : CodeItemTarget.None;
			}
			CodeItemTarget result = CodeItemTarget.None;
			foreach (T attribute in attributes)
			{
				result |= attribute.Target;
			}
			return result;
		}

		/// <summary>
		/// True when the two sets share at least one flag, e.g. Class against Class|Namespace;
		/// disjoint sets give false.
		/// </summary>
		public static bool CanAccept(CodeItemTarget acceptingTargets, CodeItemTarget acceptableTargets)
		{
			return ((acceptingTargets & acceptableTargets) != 0);
		}
	}

	public sealed class CodeTargetAttribute : CodeTargetBaseAttribute
	{

	}
}
