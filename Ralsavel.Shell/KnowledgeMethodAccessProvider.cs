using System;

namespace Ralsavel.Shell
{
	/// <summary>
	/// Провайдер доступа к полю, свойству или методу сущности, наследуемой от <see cref="Knowledge"/>.
	/// </summary>
	/// <remarks>
	/// Результат проверки доступа к методу сущности, наследуемой от <see cref="Knowledge"/>,
	/// зависит от т.н. объекта проверки, который и сравнивается с заданным объектом.
	/// По умолчанию у каждого провайдера доступа есть заданный объект.
	/// Если в проверяемом методе вызывается метод <see cref="SetCheckingObject(object)"/>,
	/// то объектом проверки становится объект, переданный в метод.
	/// Если объекты не совпадают, то доступ к данному методу запрещен.
	/// При проверке достаточности выполнения метода сущности, наследуемой от класса <see cref="Knowledge" />,
	/// объект проверки автоматически сбрасывается.
	/// </remarks>
	public sealed class KnowledgeMethodAccessProvider
	{
		private readonly Object initialObject;
		private Object checkingObject;

		/// <summary>
		/// Создает экземпляр класса <see cref="KnowledgeMethodAccessProvider" />.
		/// </summary>
		/// <param name="initialObject">Заданный объект.</param>
		/// <exception cref="System.ArgumentNullException">
		/// Значение параметра <paramref name="initialObject" /> равно <see langword="null"/>.
		/// </exception>
		public KnowledgeMethodAccessProvider(object initialObject)
		{
			// The initial object must be non-null, otherwise an unset checking object (null) would
			// match it and pass Check.
			if (Object.ReferenceEquals(initialObject, null))
			{
				throw new ArgumentNullException("initialObject");
			}
			this.initialObject = initialObject;
		}

		/// <summary>
		/// Устанавливает объект проверки.
		/// </summary>
		/// <param name="checkingObject">Объект проверки.</param>
		public void SetCheckingObject(object checkingObject)
		{
			// Any object, including null, is accepted; the comparison happens only in Check.
			this.checkingObject = checkingObject;
		}

		/// <summary>
		/// Выполняет проверку объекта проверки и заданного объекта.
		/// </summary>
		/// <exception cref="Ralsavel.Shell.RalsavelShellException">Доступ к методу сущности запрещен.</exception>
		public void Check()
		{
			// Reference identity, not Equals, decides access, so an equal but distinct object is
			// refused.
			if (object.ReferenceEquals(initialObject, checkingObject))
			{
				// Resetting after a successful check means each access needs a fresh
				// SetCheckingObject call; a second Check without it throws.
				checkingObject = null;
				return;
			}
			throw new RalsavelShellException("KnowledgeMethodAccessFailed");
		}
	}
}
