/*
 * Pairs a Type with a CustomResourceConstructor delegate. Both properties have private setters, so
 * after construction only this class can change them.
 */
using System;
using Ralsavel.Resources.Custom;

namespace Ralsavel.Resources
{
   public sealed class CustomResourceRegisterItem
   {
      public Type InnerType
      {
         get;
         private set;
      }
      public CustomResourceConstructor ConstructFunc
      {
         get;
         private set;
      }

      public CustomResourceRegisterItem(Type innerType, CustomResourceConstructor constructFunc)
      {
      }
   }
}
