using System;
using Ralsavel.ObjectModel;

namespace Ralsavel.Core.Models
{
	/// <summary>
	/// Represents information about model object that can be used in knowledge base.
	/// </summary>
	public sealed class ModelObjectInfo
	{
		#region Member variables
		/// <summary>
		/// Not readonly because UpdateData replaces it with a freshly built ModelObjectData.
		/// </summary>
		private ModelObjectData data;
		private readonly ModelClassInfo classInfo;
		private readonly object instance;
		#endregion

		#region Construction

		/// <summary>
		/// Initializes a new instance of the <see cref="ModelObjectInfo"/> class based on a provided instance.
		/// </summary>
		/// <param name="instance">An instance of model object which must be represented using this <see cref="ModelObjectInfo"/> instance.</param>
		public ModelObjectInfo(object instance)
		{
			if(instance == null)
			{
				throw new ArgumentNullException("instance");
			}
			// The runtime type is used, so properties declared on a subclass are included.
			var type = instance.GetType();

			classInfo = new ModelClassInfo(type);
			this.instance = instance;

			// Must run after classInfo and instance are set, because it reads both.
			setupData();
		}
		#endregion

		#region Properties

		/// <summary>
		/// Gets model object's data.
		/// </summary>
		public ModelObjectData Data
		{
			get { return data; }
		}

		/// <summary>
		/// Gets model object's class.
		/// </summary>
		public ModelClassInfo Class
		{
			get { return classInfo; }
		}
		#endregion

		#region Methods

		/// <summary>
		/// Returns null when the class has no name property or the value is null; otherwise the
		/// value's ToString result.
		/// </summary>
		private string getName()
		{
			var nameProperty = Class.NameProperty;
			if(nameProperty == null)
			{
				return null;
			}
			var name = nameProperty.Get<object>(instance);
			if(name == null)
			{
				return null;
			}
			return name.ToString();
		}

		private void setupData()
		{
			ModelClassData classData = classInfo.Data;
			string objectName = getName();
			ModelObjectData dataRef = new ModelObjectData(classData, objectName);

			// The name is captured here, so a later rename shows up only after UpdateData.
			data = dataRef;
		}

		/// <summary>
		/// Gets value of <see cref="ModelObjectInfo"/> property by its name.
		/// </summary>
		/// <typeparam name="T">Type of property's value.</typeparam>
		/// <param name="propertyName">Name of the property.</param>
		/// <returns>Model object property's value.</returns>
		public T GetProperty<T>(string propertyName)
		{
			if(propertyName == null)
			{
				throw new ArgumentNullException("propertyName");
			}
			return Class.Properties[propertyName].Get<T>(instance);
		}

		/// <summary>
		/// Sets value of <see cref="ModelObjectInfo"/> property by its name.
		/// </summary>
		/// <typeparam name="T">Type of property's value.</typeparam>
		/// <param name="propertyName">Name of the property.</param>
		/// <param name="value">Model object property's value.</param>
		public void SetProperty<T>(string propertyName, T value)
		{
			if(propertyName == null)
			{
				throw new ArgumentNullException("propertyName");
			}
			Class.Properties[propertyName].Set(instance, value);
		}

		/// <summary>
		/// Defines whether this <see cref="ModelObjectInfo"/> represents instance that equals to specified instance by default equality policy (by reference).
		/// </summary>
		/// <param name="instance">The instance, that must be compared to represented instance.</param>
		/// <returns>
		/// A function returns <b>true</b> if the <see cref="ModelObjectInfo"/> holds represented instance that is the same as
		/// provided instance. Otherwise returns <b>false</b>.
		/// </returns>
		public bool HasInstanceOf(object instance)
		{
			if(instance == null)
			{
				throw new ArgumentNullException("instance");
			}
			// Compares identity only; an equal but separate object gives false.
			return ReferenceEquals(this.instance, instance);
		}

		/// <summary>
		/// Updates this <see cref="ModelObjectInfo"/> data to provide actual information.
		/// </summary>
		public void UpdateData()
		{
			// Class data is refreshed first so the rebuilt object data reads the updated
			// classInfo.Data.
			classInfo.UpdateData();
			setupData();
		}

		#endregion
	}
}
