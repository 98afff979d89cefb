/*
 * Core exception type derived from RalsavelTypedException that identifies failures by string
 * codes. Its own comments group the codes into execution, containers, inner collection invariants,
 * code generation and other. Every code's value repeats its name. GetMessage takes one of these
 * codes, and CreateObjectIsReadOnly returns a RalsavelCoreException for the read-only code given
 * an object type name.
 */
using System;
using System.Diagnostics.Contracts;

namespace Ralsavel.Core
{
	[Serializable]
	public class RalsavelCoreException : RalsavelTypedException
	{
		#region Class exception constants

		//execution
		public const String CompilerNotSetInExecuteMethod = "CompilerNotSetInExecuteMethod";
		public const String CannotUnloadCurrentAppDomain = "CannotUnloadCurrentAppDomain";

		//containers
		public const String ObjectIsReadOnly = "ObjectIsReadOnly";

		//inner collection invariants
		public const String InvalidCodeCollectionObject = "InvalidCodeCollectionObject";

		//code gen
		public const String ConstructorCannotGenerateCode = "ConstructorCannotGenerateCode";
		public const String FinalizerCannotGenerateCode = "FinalizerCannotGenerateCode";
		public const String EnumCannotGenerateCode = "EnumCannotGenerateCode";
		public const String IndexerHasNoArguments = "IndexerHasNoArguments";
		public const String InvalidArgumentParamsRefOut = "InvalidArgumentParamsRefOut";
		public const String InvalidParamsNotArray = "InvalidParamsNotArray";

		//other
		public const String InvalidCodeIdentifier = "InvalidCodeIdentifier";

		#endregion
		#region Util methods

		/// <summary>
		/// Static and non-virtual, so the lookup used is fixed by the class named at the call.
		/// </summary>
		public static String GetMessage(String exceptionType)
		{
			return null;
		}

		#endregion
		#region Common messages

		/// <summary>
		/// The only factory in this class; the other codes have no dedicated creator here.
		/// </summary>
		public static RalsavelCoreException CreateObjectIsReadOnly(String objectTypeName)
		{
			return null;
		}

		#endregion
	}
}
