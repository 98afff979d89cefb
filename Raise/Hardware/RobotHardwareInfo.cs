/*
 * Holds a robot hardware item's fixed name and editable description, using code contracts to keep
 * the name non-blank and the description non-null; the copy constructor takes both values from
 * another instance.
 */
using System;
using System.Diagnostics.Contracts;

namespace Raise.Hardware
{
   [Serializable]
   internal sealed class RobotHardwareInfo
   {
      private readonly string name;
      private string description;
      
      public RobotHardwareInfo(string name)
      {
         Contract.Requires(!string.IsNullOrWhiteSpace(name));
      
         // Starting from an empty string means the Description getter never returns null.
         description = string.Empty;
         
         this.name = name;
      }
      
      public RobotHardwareInfo(RobotHardwareInfo other)
      {
         Contract.Requires(other != null);
      
         description = string.Empty;
         
         name = other.name;
         description = other.description;
      }
      
      public string Name
      {
         get
         {
            return name;
         }
      }
      
      public string Description
      {
         get
         {
            Contract.Ensures(Contract.Result<string>() != null);

            return description;
         }
         set
         {
            // Rejecting null here keeps the getter's non-null guarantee.
            Contract.Requires(value != null);
         
            description = value;
         }
      }
   }
}
