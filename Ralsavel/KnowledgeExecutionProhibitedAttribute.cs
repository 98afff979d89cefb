/*
 * Flags members as prohibited in one of two ways: by marking the member itself with
 * KnowledgeExecutionProhibitedAttribute, or by naming it in a
 * KnowledgeExecutionProhibitedMembersAttribute on its declaring type. The static IsProhibited
 * checks the direct mark first, including inherited ones, and only then falls back to the
 * declaring type's name list.
 */
namespace Ralsavel
{
    using Ralsavel.Resources;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface, AllowMultiple = false, Inherited = true)]
    public class KnowledgeExecutionProhibitedMembersAttribute : Attribute
    {
        #region Fields & Attributes

        private readonly List<string> memberNames;

        #endregion

        #region Protected members

        protected List<string> MemberNames => memberNames;

        #endregion

        #region Create methods

        public KnowledgeExecutionProhibitedMembersAttribute(params string[] memberNames)
        {
            // A null params array, such as a single explicit null argument, gives an empty list,
            // so IsProhibited then returns false instead of throwing.
            if (memberNames == null)
                this.memberNames = new List<string>();

            else this.memberNames = new List<string>(memberNames);
        }

        #endregion

        #region Public members

        /// <summary>
        /// The match is by exact, case-sensitive name, so every overload that shares the name
        /// counts as prohibited.
        /// </summary>
        public bool IsProhibited(string memberName) => MemberNames.Contains(memberName);

        #endregion
    }

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class KnowledgeExecutionProhibitedAttribute : Attribute
    {
        #region Create methods

        public KnowledgeExecutionProhibitedAttribute() { }

        #endregion

        #region Public members

        public static bool IsProhibited(MemberInfo memberInfo)
        {
            if (memberInfo == null)
                throw new ArgumentNullException(nameof(memberInfo));

            var result = memberInfo.GetCustomAttributes(typeof(KnowledgeExecutionProhibitedAttribute), true).Any();

            if (!result)
            {
                // For a top-level type DeclaringType is null, and the null-conditional makes the
                // whole chain null, so result stays false.
                var attribute = (KnowledgeExecutionProhibitedMembersAttribute)memberInfo.DeclaringType?.
                    GetCustomAttributes(typeof(KnowledgeExecutionProhibitedMembersAttribute), true).
                    FirstOrDefault();

                if (attribute != null)
                    result = attribute.IsProhibited(memberInfo.Name);
            }

            return result;
        }

        #endregion
    }
}
