using System;
using System.Reflection;

namespace Ralsavel.Core.SourceCode.Generators
{
	/// <summary>
	/// Base class of C# code mark creation.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public abstract class CodeTargetBaseAttribute : Attribute
	{
		/// <summary>
		/// Gets or sets type of target of the attribute class.
		/// </summary>
		public CodeItemTarget Target { get; set; }

		/// <summary>
		/// Constructs the instance all parameters as default.
		/// </summary>
		protected CodeTargetBaseAttribute()
		{
			// None adds no bits when targets are OR-ed together in GetTarget.
			this.Target = CodeItemTarget.None;
		}

		/// <summary>
		/// Gets collection of acceptable item targets.
		/// </summary>
		/// <param name="type"></param>
		/// <param name="returnAllIfNothingFound"></param>
		/// <returns></returns>
		public static CodeItemTarget GetTarget<T>(Type type, bool returnAllIfNothingFound) where T : CodeTargetBaseAttribute
		{
			type.CheckExpectedParameter("type");

			// CodeObject accepts every target without its attributes being read.
			if (type == typeof(CodeObject))
				return CodeItemTarget.All;

			CodeItemTarget target = CodeItemTarget.None;
			// The targets of all T attributes on the type and its bases are OR-ed together. For
			// example, Class and Namespace give Class | Namespace.
			type.GetCustomAttributes(typeof(T), true).CheckTypeCast<T[]>().Evaluate((attributes) => (attributes.Length > 0)).Do((attributes) =>
				attributes.ForEach((attribute) => target |= attribute.Target));

			// When no targets are found, All is returned only if returnAllIfNothingFound is set;
			// otherwise the result is None.
			return ((target != CodeItemTarget.None) || !returnAllIfNothingFound) ? target : CodeItemTarget.All;
		}

		/// <summary>
		/// Gets whether a target acceptor contains acceptable targets.
		/// </summary>
		/// <param name="acceptingTargets"></param>
		/// <param name="acceptableTargets"></param>
		/// <returns></returns>
		public static bool CanAccept(CodeItemTarget acceptingTargets, CodeItemTarget acceptableTargets)
		{
			// Every bit of acceptableTargets must be set in acceptingTargets. None is accepted by
			// anything, since x & 0 is 0.
			return (acceptingTargets & acceptableTargets) == acceptableTargets;
		}
	}

	/// <summary>
	/// Specifies targets where a C# code item can be placed.
	/// </summary>
	public sealed class CodeTargetAttribute : CodeTargetBaseAttribute
	{
		/// <summary>
		/// Constructs the instance all parameters as default.
		/// </summary>
		public CodeTargetAttribute()
			: base()
		{ }
	}
}
