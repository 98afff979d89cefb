/*
 * Represents a custom resource identified either by a Guid or by a string id, with a uint size and
 * a byte array of data. A nested info class carries the same four values in internal fields, and
 * the private innerValue property holds one instance of it. The four public constructors form two
 * pairs, one pair per kind of identifier. In each pair the shorter constructor chains to the
 * longer one with null data. load and save override the base class's BinaryReader and BinaryWriter
 * hooks.
 */
using System;
using System.IO;
using Ralsavel;

using Ralsavel.Resources;

namespace Ralsavel.Resources.Custom
{
   public sealed class UnknownCustomResource : CustomResource
   {
      /// <summary>
      /// Internal, so code outside the assembly has to supply a GUID or an id through one of the
      /// public constructors.
      /// </summary>
      internal UnknownCustomResource() { }

      internal static UnknownCustomResource Construct()
      {
         return null;
      }
      /// <summary>
      /// Private read-write auto-property of the nested info type, so nothing outside this class
      /// can replace it.
      /// </summary>
      private UnknownCustomResourceInfo innerValue
      {
         get;
         set;
      }
      /// <summary>
      /// Nullable even though the Guid constructors take a plain Guid, so the property can hold no
      /// GUID at all.
      /// </summary>
      public Guid? GUID
      {
         get;
      }
      public string ID
      {
         get;
      }
      public uint Size
      {
         get;
      }
      public byte[] Data
      {
         get;
      }

      public bool IsEmpty
      {
         get;
      }

      public UnknownCustomResource(Guid GUID, uint Size, byte[] Data)
      {
      }
      /// <summary>
      /// Chains to the three-argument Guid constructor with null for Data, so a resource built this
      /// way is handed no byte array.
      /// </summary>
      public UnknownCustomResource(Guid GUID, uint Size) : this(GUID, Size, null)
      {
      }
      public UnknownCustomResource(string id, uint Size, byte[] Data)
      {
      }
      /// <summary>
      /// Same chaining as the Guid pair: the string id and size go to the three-argument
      /// constructor and Data is null.
      /// </summary>
      public UnknownCustomResource(string id, uint Size) : this(id, Size, null)
      {
      }

      /// <summary>
      /// Protected overrides, so only the CustomResource hierarchy can call load and save directly.
      /// </summary>
      protected override void load(BinaryReader reader)
      {
      }

      /// <summary>
      /// Whatever layout save writes is what load has to read back, so a change on one side needs
      /// the same change on the other.
      /// </summary>
      protected override void save(BinaryWriter writer)
      {
      }
      public override string ToString()
      {
         return null;
      }

      /// <summary>
      /// The fields are internal, so code in this assembly can set them directly while outside code
      /// sees only the get-only properties.
      /// </summary>
      public class UnknownCustomResourceInfo
      {
         internal Guid? guid;
         internal string id;
         internal uint size;
         internal byte[] data;

         internal string ToStringParams
         {
            get
            {
               return null;
            }
         }
         public Guid? GUID
         {
            get;
         }
         public string ID
         {
            get;
         }
         /// <summary>
         /// Declared long while the field and the outer Size are uint; every uint, up to
         /// 4294967295, fits in a long, so widening never overflows.
         /// </summary>
         public long Size
         {
            get
            {
               return default(long);
            }
         }
         public byte[] Data
         {
            get;
         }

         public override string ToString()
         {
            return null;
         }
      }
   }
}
