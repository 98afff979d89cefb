namespace Ralsavel.Core.Models
{
	/// <summary>
	/// Отмечает объект-расширение контейнера модели, чьи дочерние элементы можно получить
	/// методами <see cref="ModelContainerExtension"/>.
	/// </summary>
	public interface IModelContainerExtension
	{
	}
}
