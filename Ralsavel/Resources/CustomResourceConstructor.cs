namespace Ralsavel.Resources
{
	/// <summary>
	/// Представляет конструктор произвольного значимого типа, определения реализуемые данным типом.
	/// </summary>
	/// <returns>Метод возвращается значение произвольного типа.</returns>
	public delegate ICustomResource/*!*/ CustomResourceConstructor();
}
