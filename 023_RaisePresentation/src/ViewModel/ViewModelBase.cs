/*
 * Implements INotifyPropertyChanged and IDisposable and links each view model to its owning
 * WindowViewModel, which only this assembly can set. It gives subclasses a SetProperty helper and
 * event raisers. VerifyPropertyName checks names in debug builds, and ThrowOnInvalidPropertyName
 * is a virtual switch with a private setter.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;

namespace Raise.Presentation.ViewModel
{
    /// <summary>
    ///    The base ViewModel class that implements basic view model functionality.
    /// </summary>
    public abstract class ViewModelBase : INotifyPropertyChanged, IDisposable
    {
        private WindowViewModel window;

        /// <summary>
        /// Initializes a new instance of the <see cref="ViewModelBase"/> class.
        /// </summary>
        protected ViewModelBase()
        {
        }

        #region Methods

        #region Protected Methods

        /// <summary>
        /// state is passed by ref so the helper can write the caller's backing field. The optional
        /// callbacks receive the old value and the new value, for example to unhook and hook
        /// handlers.
        /// </summary>
        protected void SetProperty<T>(ref T state, T value, string propertyName,
            Action<T> oldPropertyDeinitializer = null, Action<T> newPropertyInitializer = null)
        {
        }

        protected void OnEvent(EventHandler handler)
        {
        }

        protected void OnEvent<T>(EventHandler<T> handler, T eventArgs)
            where T : EventArgs
        {
        }

        #endregion //Protected Methods

        #region Public Methods

        /// <summary>
        /// Conditional("DEBUG") drops calls from callers compiled without DEBUG, and
        /// DebuggerStepThrough makes the debugger step over it.
        /// </summary>
        [Conditional("DEBUG"), DebuggerStepThrough]
        public void VerifyPropertyName(string propertyName)
        {
        }

        #endregion //Public Methods

        #endregion //Methods

        #region Properties

        public WindowViewModel Window
        {
            get
            {
                return default(WindowViewModel);
            }
            // Internal setter: only code in this assembly can attach a view model to a window.
            internal set
            {
            }
        }

        public virtual string DisplayName { get; protected set; }

        protected virtual bool ThrowOnInvalidPropertyName { get; private set; }

        #endregion //Properties

        #region INotifyPropertyChanged Members

        public event PropertyChangedEventHandler PropertyChanged
        {
            add { }
            remove { }
        }

        protected virtual void OnPropertyChanged(string propertyName)
        {
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
        }

        /// <summary>
        /// Protected virtual half of the dispose pattern, which subclasses override to release
        /// their own resources.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        #endregion
    }
}
