using System;

namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет оболочку произвольного значения ресурса: управляет значением и его клонированием,
	/// сохраняется, загружается, клонируется и освобождается.
	/// </summary>
	public interface ICustomResource : IManagedCloneableValue, ISaveable, ILoadable, ICloneable, IDisposable
	{
	}
}
