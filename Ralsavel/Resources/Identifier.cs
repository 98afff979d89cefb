/*
 * A resource name that is trimmed and validated whenever it is set, with equality and hashing
 * based on that trimmed text. Matching against a mask is left to ResourceTools.
 */
using System;

namespace Ralsavel.Resources
{
	public sealed class Identifier : IEquatable<Identifier>
	{
        #region Закрытые поля

        private string name;

		#endregion Закрытые поля

		#region Свойства

		public string Name
		{
			get { return name; }
			set
			{
                if (value == null)
                {
                    throw new ArgumentNullException(
                        "Поле Identifier.Name не может быть пустым");
                }

                // Trimming happens before validation, so "  Main " is checked and stored as "Main"
                // and equals an Identifier made from "Main".
                string val = value.Trim();

                ResourceTools.ValidateIdentifier(val);

                name = val;
			}
		}

		#endregion Свойства

		#region Конструирование

		public Identifier(string name)
		{
			Name = name;
		}

        #endregion Конструирование

        #region Методы

        public bool IsCoincident(string mask)
        {
            return ResourceTools.IdentifierIsCoincident(name, mask);
        }

        public override string ToString()
		{
			return name.ToString();
		}

        public override bool Equals(object obj)
        {
            if (object.ReferenceEquals(obj, null))
            {
                return false;
            }

            Identifier id = obj as Identifier;

            if (id == null)
            {
                return false;
            }

            return Equals(id);
        }

        public override int GetHashCode()
        {
            // The hash follows Name, which can still be reassigned, so an identifier must not be
            // renamed while it sits in a hashed collection.
            return name.GetHashCode();
        }

        public bool Equals(Identifier obj)
        {
            if (obj == null)
            {
                return false;
            }

            // string.Equals compares ordinally and case-sensitively, so "main" and "Main" differ.
            return string.Equals(Name, obj.Name);
        }

        #endregion Методы
    }
}
