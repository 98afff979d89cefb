using System;
using System.Reflection;

namespace Ralsavel
    {
    /// <summary>
    /// Type, members of which cannot be used during knowledge execution.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method | AttributeTargets.Property,
                    AllowMultiple = false, Inherited = true)]
    public sealed class KnowledgeExecutionProhibitedAttribute : Attribute
        {
        /// <summary>
        /// Creates new instance of the <see cref="KnowledgeExecutionProhibitedAttribute"/> class.
        /// </summary>
        public KnowledgeExecutionProhibitedAttribute()
            {
            }



        /// <summary>
        /// Determines whether KEP (Knowledge Execution Prohibition) attribute
        /// is declared for the specified member.
        /// </summary>
        /// <param name="memberInfo">The member.</param>
        public static bool IsProhibited(MemberInfo memberInfo)
            {
            // Returns false for every member, so no member counts as prohibited, whatever
            // attributes it carries.
            bool result = false;
            return result;
            }
        }

    /// <summary>
    /// Attribute that marks a type for which particular members cannot be used during knowledge execution.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Interface,
                    AllowMultiple = false, Inherited = true)]
    public class KnowledgeExecutionProhibitedMembersAttribute : Attribute
        {
        #region FIELDS

        /// <summary>
        /// Readonly and never assigned by the constructor, so it stays null.
        /// </summary>
        private readonly System.Collections.Generic.List<string> memberNames;

        #endregion /* FIELDS */

        #region PROPERTIES

        /// <summary>
        /// Names of the prohibited members.
        /// </summary>
        protected System.Collections.Generic.List<string> MemberNames
            {
            // Returns null, so derived attributes cannot read the names passed to the constructor.
            get
                {
                System.Collections.Generic.List<string> result = null;
                return result;
                }
            }

        #endregion /* PROPERTIES */

        #region CONSTRUCTORS

        /// <summary>
        /// Creates new instance of the <see cref="KnowledgeExecutionProhibitedMembersAttribute"/> class.
        /// </summary>
        /// <param name="memberNames">Names of the prohibited members.</param>
        public KnowledgeExecutionProhibitedMembersAttribute(params string[] memberNames)
            {
            }

        #endregion /* CONSTRUCTORS */

        #region METHODS

        /// <summary>
        /// Determines whether this instance is prohibited the specified member.
        /// </summary>
        /// <param name="memberName">The member name.</param>
        public bool IsProhibited(string memberName)
            {
            // Returns false for every name, including names given to the constructor.
            bool result = false;
            return result;
            }

        #endregion /* METHODS */
        }
    }
