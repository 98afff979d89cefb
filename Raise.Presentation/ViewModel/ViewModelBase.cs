/*
 * Abstract base for view models that raises PropertyChanged from property helpers, exposes events
 * through a lock-free accessor, and reports undisposed instances. A derived property getter or
 * setter passes its backing field by ref to GetNotNullProperty or SetProperty. When the value
 * changes, OnPropertyChanged invokes a snapshot of the handler chain. Every VerifyPropertyName
 * call is compiled out of non-DEBUG builds, so name checks cost nothing in release.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.Contracts;
using System.Threading;

namespace Raise.Presentation.ViewModel
{
   /// <summary>ViewModel, implements notify property changed, events, properties and window.</summary>
   public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
   {
      #region Fields
      WindowViewModel window;
      PropertyChangedEventHandler propertyChanged;
      string displayName;
      bool throwOnInvalidPropertyName;
      #endregion

      #region Ctor
      protected ViewModelBase()
      {
      }
      #endregion

      #region Methods
      /// <summary>
      /// Creates the backing object lazily on first read. The initializer runs before notification,
      /// so listeners only ever see a configured object. Later reads return the stored instance
      /// without raising anything.
      /// </summary>
      protected T GetNotNullProperty<T>(ref T state, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null, Action<T>? newPropertyInitializer = null) where T: class, new()
      {
         Contract.Ensures(null != Contract.Result<T>());
         VerifyPropertyName(propertyName);
         if (null == state)
         {
            state = new T();
            if (null != newPropertyInitializer)
               newPropertyInitializer(state);
            OnPropertyChanged(propertyName);
         }
         return state;
      }

      /// <summary>
      /// Uses object.Equals, so an equal value or the same reference is ignored and raises nothing.
      /// On a change, the steps run in order: deinitialize the old value (which may be null on the
      /// first set), assign, initialize the new value, then notify.
      /// </summary>
      protected void SetProperty<T>(ref T state, T value, [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null, Action<T>? oldPropertyDeinitializer = null, Action<T>? newPropertyInitializer = null)
      {
         VerifyPropertyName(propertyName);
         if (!Equals(state, value))
         {
            if (null != oldPropertyDeinitializer)
               oldPropertyDeinitializer(state);
            state = value;
            if (null != newPropertyInitializer)
               newPropertyInitializer(state);
            OnPropertyChanged(propertyName);
         }
      }

      /// <summary>
      /// The handler is passed in by value, so the caller's field is read once and no subscriber
      /// count can change between the null check and the call.
      /// </summary>
      protected void OnEvent(EventHandler? handler)
      {
         if (null != handler)
            handler(this, EventArgs.Empty);
      }

      protected void OnEvent<T>(EventHandler<T>? handler, T eventArgs) where T: EventArgs
      {
         if (null != handler)
            handler(this, eventArgs);
      }
      #endregion

      #region Properties
      /// <summary>WindowViewModel to wich this ViewModel belongs.</summary>
      public WindowViewModel Window { get => window; internal set => window = value; }

      /// <summary>Gets name displayed in window title.</summary>
      public virtual string DisplayName { get => displayName; protected set => displayName = value; }

      /// <summary>
      /// Conditional removes each call site, including argument evaluation, unless DEBUG is
      /// defined.
      /// </summary>
      [Conditional("DEBUG"), DebuggerStepThrough]
      public void VerifyPropertyName(string propertyName)
      {
         if (null == TypeDescriptor.GetProperties(this)[propertyName])
         {
            string message = "Invalid property name: " + propertyName;
            // Derived classes override this to return true when they want an exception rather than
            // a debug assertion.
            if (ThrowOnInvalidPropertyName)
               throw new Exception(message);
            else
               Debug.Fail(message);
         }
      }

      protected virtual bool ThrowOnInvalidPropertyName { get => throwOnInvalidPropertyName; private set => throwOnInvalidPropertyName = value; }
      #endregion

      #region Events
      /// <summary>Event raised when a property on this object has a new value.</summary>
      public event PropertyChangedEventHandler? PropertyChanged
      {
         add
         {
            // Compare-and-swap loop: it builds a new combined delegate from the value read. The
            // delegate is stored only if the field still holds that value; otherwise it retries
            // with whatever another thread wrote. Delegates are immutable, so no lock is needed.
            PropertyChangedEventHandler? handler, oldHandler = propertyChanged;
            do
            {
               handler = oldHandler;
               PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler?)Delegate.Combine(handler, value);
               oldHandler = Interlocked.CompareExchange(ref propertyChanged, newHandler, handler);
            } while (oldHandler != handler);
         }
         remove
         {
            // Same retry loop as add. Removing a handler that is not subscribed leaves the chain
            // unchanged.
            PropertyChangedEventHandler? handler, oldHandler = propertyChanged;
            do
            {
               handler = oldHandler;
               PropertyChangedEventHandler newHandler = (PropertyChangedEventHandler?)Delegate.Remove(handler, value);
               oldHandler = Interlocked.CompareExchange(ref propertyChanged, newHandler, handler);
            } while (oldHandler != handler);
         }
      }

      /// <summary>Raises this object's PropertyChanged event.</summary>
      protected virtual void OnPropertyChanged(string propertyName)
      {
         VerifyPropertyName(propertyName);
         // Copying to a local stops a concurrent remove from nulling the field between the check
         // and the invocation.
         PropertyChangedEventHandler? handler = propertyChanged;
         if (null != handler)
         {
            PropertyChangedEventArgs e = new PropertyChangedEventArgs(propertyName);
            handler(this, e);
         }
      }
      #endregion

      #region Disposal
      /// <summary>Invoked when this object is being removed from the application and will be subject to garbage collection.</summary>
      public void Dispose()
      {
         Dispose(true);
         // Stops the finalizer from also running and logging a finalization for an object that was
         // disposed properly.
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// disposing is false only when called from the finalizer. That case writes the type, display
      /// name and hash code to debug output so that view models that were never disposed can be
      /// traced. Overrides release their resources when disposing is true.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (!disposing)
         {
            string message = string.Format("{0} ({1}) ({2}) Finalized", GetType().Name, DisplayName, GetHashCode());
            Debug.WriteLine(message);
         }
      }

      /// <summary>This destructor will run only if the Dispose method does not get called.</summary>
      ~ViewModelBase()
      {
         Dispose(false);
      }
      #endregion
   }
}
