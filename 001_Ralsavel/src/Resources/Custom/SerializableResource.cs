/*
 * Sealed CustomResource that holds an arbitrary object value together with an IFormatter, and
 * overrides save, load and clone; it imports the BinaryFormatter namespace. Outside the assembly,
 * an instance can only be made with a value, through the public constructor, because the
 * parameterless constructor and the static Construct are internal. As written, the properties,
 * clone, ToString and Construct return null, and the other members take no action.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using Ralsavel.Resources.Custom;

namespace Ralsavel.Resources.Custom
    {
    public sealed class SerializableResource : CustomResource
        {
        #region FIELDS

        /// <summary>
        /// Typed as the IFormatter interface rather than as a concrete formatter class.
        /// </summary>
        private IFormatter formatter;

        #endregion /* FIELDS */



        #region PROPERTIES

        public IFormatter SerializationFormatter
            {
            get
                {
                IFormatter result;
                result = null;
                return result;
                }
            set
                {
                }
            }

        public object Value
            {
            get
                {
                object result;
                result = null;
                return result;
                }
            set
                {
                }
            }

        #endregion /* PROPERTIES */



        #region SAVE / LOAD METHODS

        protected override void save(BinaryWriter writer)
            {
            }

        protected override void load(BinaryReader reader)
            {
            }

        #endregion /* SAVE / LOAD METHODS */


        #region CLONE METHOD

        protected override object clone()
            {
            object result;
            result = null;
            return result;
            }

        #endregion /* CLONE METHOD */



        #region SERVICE METHODS

        public override string ToString()
            {
            string result;
            result = null;
            return result;
            }

        #endregion /* SERVICE METHODS */


        #region CONSTRUCTORS

        /// <summary>
        /// Internal, like Construct beside it, so only code in this assembly can create an instance
        /// without a value.
        /// </summary>
        internal SerializableResource()
            {
            }

        internal static SerializableResource Construct()
            {
            SerializableResource result;
            result = null;
            return result;
            }
        
        public SerializableResource(object value)
            {
            }

        #endregion /* CONSTRUCTORS */
        }
    }
