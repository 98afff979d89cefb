/*
 * Holds four behaviour settings for resources: three boolean flags and a CustomCloningMode. Each
 * setting has a Changed event, and the class adds a cancelable Resetting event and a Resetted
 * event. Set assigns all four settings at once, either from explicit values or from another
 * provider. Resource keeps one provider in its behaviour field.
 */
using System;
using System.ComponentModel;

namespace Ralsavel.Resources
{
   public sealed class ResourceBehaviourProvider : MarshalByRefObject, IResettable, ICloneable, IManagedEvents
   {
      /// <summary>
      /// Each of the four settings fields has a public property and a Changed event of its own.
      /// </summary>
      private bool cloneArraysFlag;
      private bool dontUseDefaultValueFlag;
      private bool dontConvertTypesFlag;
      private CustomCloningMode customCloningMode;
      private EventHandler cloneArraysFlagChanged;
      private EventHandler dontUseDefaultValueFlagChanged;
      private EventHandler dontConvertTypesFlagChanged;
      private EventHandler customCloningModeChanged;
      /// <summary>
      /// Resetting uses CancelEventHandler, whose argument carries a Cancel flag, while Resetted is
      /// a plain EventHandler.
      /// </summary>
      private CancelEventHandler resetting;
      private EventHandler resetted;

      /// <summary>
      /// Private, so outside code can reset the provider only through the public Reset.
      /// </summary>
      private void reset()
      {
      }

      private void OnCloneArraysFlagChanged(EventArgs e)
      {
      }
      private void OnDontUseDefaultValueFlagChanged(EventArgs e)
      {
      }
      private void OnDontConvertTypesFlagChanged(EventArgs e)
      {
      }

      private void OnCustomCloningModeChanged(EventArgs e)
      {
      }

      private void OnResetting(CancelEventArgs e)
      {
      }
      private void OnResetted(EventArgs e)
      {
      }

      public bool CloneArraysFlag
      {
         get
         {
            return default(bool);
         }
         set
         {
         }
      }
      public bool DontUseDefaultValueFlag
      {
         get
         {
            return default(bool);
         }
         set
         {
         }
      }
      public bool DontConvertTypesFlag
      {
         get
         {
            return default(bool);
         }
         set
         {
         }
      }
      public CustomCloningMode CustomCloningMode
      {
         get
         {
            return default(CustomCloningMode);
         }
         set
         {
         }
      }
      /// <summary>
      /// Explicit add and remove accessors mean subscribing runs through them instead of touching
      /// the delegate fields.
      /// </summary>
      public event EventHandler CloneArraysFlagChanged
      {
         add
         {
         }
         remove
         {
         }
      }
      public event EventHandler DontUseDefaultValueFlagChanged
      {
         add
         {
         }
         remove
         {
         }
      }
      public event EventHandler DontConvertTypesFlagChanged
      {
         add
         {
         }
         remove
         {
         }
      }
      public event EventHandler CustomCloningModeChanged
      {
         add
         {
         }
         remove
         {
         }
      }
      public event CancelEventHandler Resetting
      {
         add
         {
         }
         remove
         {
         }
      }
      public event EventHandler Resetted
      {
         add
         {
         }
         remove
         {
         }
      }
      /// <summary>
      /// The parameter names match the property names, so inside this method they shadow the
      /// properties, which are then reachable only as this.CloneArraysFlag and so on.
      /// </summary>
      public void Set(bool CloneArraysFlag, bool DontUseDefaultValueFlag, bool DontConvertTypesFlag, CustomCloningMode CustomCloningMode)
      {
      }
      /// <summary>
      /// Copy form of Set: another provider is the source of all four settings.
      /// </summary>
      public void Set(ResourceBehaviourProvider behaviour)
      {
      }

      public void Reset()
      {
      }

      /// <summary>
      /// Returns object, as ICloneable requires, so callers cast the result back to
      /// ResourceBehaviourProvider.
      /// </summary>
      public object Clone()
      {
         object e = default;
         return e;
      }

      public void SetupEvents(IManagedEvents obj)
      {
      }

      public void ClearEvents()
      {
      }
   }
}
