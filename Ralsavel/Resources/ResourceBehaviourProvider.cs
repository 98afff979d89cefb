/*
 * Holds four resource settings, three flags and a cloning mode, and each setter raises its own
 * change event only when the stored value actually differs. Reset asks Resetting subscribers
 * first; unless they cancel, it restores all four values to false and CustomCloningMode.Default
 * and then raises Resetted. Clone copies the values and then the subscriber lists, and SetupEvents
 * and ClearEvents let a caller take over or drop subscribers as a group.
 */
using System;
using System.ComponentModel;

namespace Ralsavel.Resources
{
	/// <summary>
	/// Implements setting behaviour for Resource.
	/// </summary>
	public sealed class ResourceBehaviourProvider : MarshalByRefObject, IResettable, ICloneable, IManagedEvents
	{
		#region Событие CloneArraysFlagChanged.
		///////////////////////////////////////////////////////////////////////

		public event EventHandler CloneArraysFlagChanged;

		private void OnCloneArraysFlagChanged(EventArgs e)
		{
			if (CloneArraysFlagChanged != null)
				CloneArraysFlagChanged(this, e);
		}

		///////////////////////////////////////////////////////////////////////
		#endregion
		#region Событие DontUseDefaultValueFlagChanged.
		///////////////////////////////////////////////////////////////////////

		public event EventHandler DontUseDefaultValueFlagChanged;

		private void OnDontUseDefaultValueFlagChanged(EventArgs e)
		{
			if (DontUseDefaultValueFlagChanged != null)
				DontUseDefaultValueFlagChanged(this, e);
		}

		///////////////////////////////////////////////////////////////////////
		#endregion
		#region Событие DontConvertTypesFlagChanged.
		///////////////////////////////////////////////////////////////////////

		public event EventHandler DontConvertTypesFlagChanged;

		private void OnDontConvertTypesFlagChanged(EventArgs e)
		{
			if (DontConvertTypesFlagChanged != null)
				DontConvertTypesFlagChanged(this, e);
		}

		///////////////////////////////////////////////////////////////////////
		#endregion
		#region Событие CustomCloningModeChanged.
		///////////////////////////////////////////////////////////////////////

		public event EventHandler CustomCloningModeChanged;

		private void OnCustomCloningModeChanged(EventArgs e)
		{
			if (CustomCloningModeChanged != null)
				CustomCloningModeChanged(this, e);
		}

		///////////////////////////////////////////////////////////////////////
		#endregion
		#region Property: CloneArraysFlag.
		///////////////////////////////////////////////////////////////////////

		private bool cloneArraysFlag;

		public bool CloneArraysFlag
		{
			get { return cloneArraysFlag; }

			set
			{
				// Assigning the current value again does nothing: no field write and no event, so
				// setting true twice raises CloneArraysFlagChanged once.
				if (cloneArraysFlag != value)
				{
					cloneArraysFlag = value;
					OnCloneArraysFlagChanged(new EventArgs());
				}
			}
		}
		///////////////////////////////////////////////////////////////////////
		#endregion
		#region Property: DontUseDefaultValueFlag.
		///////////////////////////////////////////////////////////////////////

		private bool dontUseDefaultValueFlag;

		public bool DontUseDefaultValueFlag
		{
			get { return dontUseDefaultValueFlag; }

			set
			{
				if (dontUseDefaultValueFlag != value)
				{
					dontUseDefaultValueFlag = value;
					OnDontUseDefaultValueFlagChanged(new EventArgs());
				}
			}
		}
		///////////////////////////////////////////////////////////////////////
		#endregion
		#region Property: DontConvertTypesFlag.
		///////////////////////////////////////////////////////////////////////

		private bool dontConvertTypesFlag;

		public bool DontConvertTypesFlag
		{
			get { return dontConvertTypesFlag; }

			set
			{
				if (dontConvertTypesFlag != value)
				{
					dontConvertTypesFlag = value;
					OnDontConvertTypesFlagChanged(new EventArgs());
				}
			}
		}
		///////////////////////////////////////////////////////////////////////
		#endregion
		#region Property: CustomCloningMode.
		///////////////////////////////////////////////////////////////////////

		private CustomCloningMode customCloningMode;

		public CustomCloningMode CustomCloningMode
		{
			get { return customCloningMode; }

			set
			{
				if (customCloningMode != value)
				{
					customCloningMode = value;
					OnCustomCloningModeChanged(new EventArgs());
				}
			}
		}
		///////////////////////////////////////////////////////////////////////
		#endregion

		private void reset()
		{
			// Writes the fields directly rather than through the properties, so restoring defaults
			// raises none of the four change events; Reset signals the whole change through
			// Resetted instead.
			cloneArraysFlag       = false;
			dontUseDefaultValueFlag     = false;
			dontConvertTypesFlag        = false;
			customCloningMode = CustomCloningMode.Default;
		}

		public ResourceBehaviourProvider() { reset(); }

		public ResourceBehaviourProvider(
			bool CloneArraysFlag,
			bool DontUseDefaultValueFlag,
			bool DontConvertTypesFlag,
			CustomCloningMode CustomCloningMode)
		{
			// Goes through the property setters; a freshly constructed object has no subscribers,
			// so the change events they raise reach no one.
			Set(
				CloneArraysFlag,
				DontUseDefaultValueFlag,
				DontConvertTypesFlag,
				CustomCloningMode);
		}

		/// <summary>
		/// Copies only the four values; subscribers of behaviour are not carried over, and a null
		/// behaviour throws ArgumentNullException from Set.
		/// </summary>
		public ResourceBehaviourProvider(ResourceBehaviourProvider behaviour)
		{
			Set(behaviour);
		}


		#region Методы: Set.

		public void Set(bool CloneArraysFlag, bool DontUseDefaultValueFlag, bool DontConvertTypesFlag, CustomCloningMode CustomCloningMode)
		{
			// Each assignment fires its own change event if the value differs, in this order, so a
			// CloneArraysFlagChanged handler still sees the old values of the later three
			// settings.
			this.CloneArraysFlag = CloneArraysFlag;
			this.DontUseDefaultValueFlag = DontUseDefaultValueFlag;
			this.DontConvertTypesFlag = DontConvertTypesFlag;
			this.CustomCloningMode = CustomCloningMode;
		}

		public void Set(ResourceBehaviourProvider behaviour)
		{
			if (behaviour == null)
				throw new ArgumentNullException("behaviour");

			// Reads the other instance's private fields, then applies them through the
			// four-argument Set so change events fire on this instance for each value that
			// differs.
			Set(
				behaviour.cloneArraysFlag,
				behaviour.dontUseDefaultValueFlag,
				behaviour.dontConvertTypesFlag,
				behaviour.customCloningMode);
		}
		///////////////////////////////////////////////////////////////////////
		#endregion
		#region Методы: Resetting event.

		public event CancelEventHandler Resetting;

		private void OnResetting(CancelEventArgs e)
		{
			if (Resetting != null)
				Resetting(this, e);
		}

		///////////////////////////////////////////////////////////////////////
		#endregion
		#region Методы: Resetted event.

		public event EventHandler Resetted;

		private void OnResetted(EventArgs e)
		{
			if (Resetted != null)
				Resetted(this, e);
		}

		///////////////////////////////////////////////////////////////////////
		#endregion

		/// <summary>
		/// Сбрасывает значения.
		/// </summary>
		public void Reset()
		{
			// Every Resetting handler receives the same arguments object, so the value of Cancel
			// left after the last handler decides whether the reset goes ahead.
			CancelEventArgs e = new CancelEventArgs();
			OnResetting(e);
			if (e.Cancel)
				return;

			reset();

			OnResetted(new EventArgs());
		}

		/// <summary>
		/// Создает точную копию этого объекта.
		/// </summary>
		/// <returns>Новый объект, который является точной копией этого экземпляра.</returns>
		public object Clone()
		{
			// The copy constructor runs while the new object has no subscribers, so copying values
			// raises nothing; only afterwards are the subscriber lists taken over.
			ResourceBehaviourProvider behaviour = new ResourceBehaviourProvider(this);
			// The clone gets the same handlers as this instance, so its later changes notify this
			// instance's subscribers too.
			behaviour.SetupEvents(this);

			return behaviour;
		}

		#region IManagedEvents
		///////////////////////////////////////////////////////////////////////

		public void SetupEvents(IManagedEvents obj)
		{
			if (obj == null)
				throw new ArgumentNullException("SetupEvents.obj");

			ResourceBehaviourProvider behaviourProvider = obj as ResourceBehaviourProvider;
			// The null case throws ArgumentNullException and the other-type case is passed to
			// ResourceTools.ThrowSetupEventsException, both before any event is touched.
			if (behaviourProvider == null)
				ResourceTools.ThrowSetupEventsException("ResourceBehaviourProvider");

			// Assignment replaces rather than adds to this instance's subscribers; since delegates
			// are immutable, handlers added to either object later are not seen by the other.
			CloneArraysFlagChanged = behaviourProvider.CloneArraysFlagChanged;
			DontUseDefaultValueFlagChanged = behaviourProvider.DontUseDefaultValueFlagChanged;
			DontConvertTypesFlagChanged = behaviourProvider.DontConvertTypesFlagChanged;
			CustomCloningModeChanged = behaviourProvider.CustomCloningModeChanged;
			Resetted = behaviourProvider.Resetted;
			Resetting = behaviourProvider.Resetting;
		}

		public void ClearEvents()
		{
			// Drops every subscriber of all six events, including Resetting, so a later Reset can
			// no longer be cancelled by a handler.
			CloneArraysFlagChanged = null;
			DontUseDefaultValueFlagChanged = null;
			DontConvertTypesFlagChanged = null;
			CustomCloningModeChanged = null;
			Resetted = null;
			Resetting = null;
		}

		///////////////////////////////////////////////////////////////////////
		#endregion
	}
}
