using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Security.Permissions;
using Ralsavel.ObjectModel;

namespace SelreNor.Raise.Presentation.Localization
{
	/// <summary>
	/// Представляет контейнер для потокобезопасного хранения экземпляров класса <see cref="LocalizationLanguage"/>, соответствующих поддерживаемым языкам локализации.
	/// </summary>
	/// <remarks>
	/// Класс не может быть наследован.
	/// <para/>
	/// Класс не может быть создан напрямую, вместо него используется свойство <see cref="Singleton{T}.Instance"/> для доступа к экземпляру класса.
	/// </remarks>
	public sealed class SupportedLocalizationLanguages : Singleton<SupportedLocalizationLanguages>, IEnumerable<LocalizationLanguage>
	{
		#region Constructor
		/// <summary>
		/// Private so that instances come only through Singleton&lt;T&gt;.Instance.
		/// </summary>
		private SupportedLocalizationLanguages()
			: base()
		{ }
		#endregion Constructor

		/// <summary>
		/// Возвращает число поддерживаемых языков локализации.
		/// </summary>
		/// <remarks>
		/// Поддерживаемый язык локализации обозначает класс <see cref="LocalizationLanguage"/>, помещённый в локализованную коллекцию.
		/// </remarks>
		/// <seealso cref="SupportedLocalizationLanguages"/>
		public int Count
		{
			get { return supportedLanguages.Count; }
		}

		#region Поля.
		/// <summary>
		/// Also used as the lock object for every access that takes a lock.
		/// </summary>
		[Mutable]
		private readonly ICollection<LocalizationLanguage> supportedLanguages = new ObjectCollection<LocalizationLanguage>(null, false);
		#endregion Поля.

		/// <summary>
		/// Добавляет в локализованную коллекцию экземпляр класса <see cref="LocalizationLanguage"/>, соответствующий поддерживаемому языку локализации, если он её ещё не содержит.
		/// </summary>
		/// <remarks>
		/// Поддерживаемый язык локализации обозначает класс <see cref="LocalizationLanguage"/>, помещённый в локализованную коллекцию.
		/// </remarks>
		/// <param name="language">
		/// Экземпляр класса <see cref="LocalizationLanguage"/>, соответствующий поддерживаемому языку локализации, который помещается в локализованную коллекцию.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="language"/> is <see langword="null"/>.
		/// </exception>
		/// <seealso cref="SupportedLocalizationLanguages"/>
		public void AddLanguage(LocalizationLanguage language)
		{
			if (language == null) { throw new ArgumentNullException("language"); }
			Contract.EndContractBlock();

			// Duplicate handling depends on ObjectCollection, which is constructed with false;
			// this method does not check for duplicates itself.
			lock (supportedLanguages) { supportedLanguages.Add(language); }
		}

		/// <summary>
		/// Добавляет в локализованную коллекцию экземпляры класса <see cref="LocalizationLanguage"/>, соответствующие поддерживаемым языкам локализации, если какой-либо из них её ещё не содержит.
		/// </summary>
		/// <remarks>
		/// Поддерживаемый язык локализации обозначает класс <see cref="LocalizationLanguage"/>, помещённый в локализованную коллекцию.
		/// </remarks>
		/// <param name="languages">
		/// Перечисляемая коллекция экземпляров класса <see cref="LocalizationLanguage"/>, соответствующих поддерживаемым языкам локализации, которые помещаются в локализованную коллекцию.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="languages"/> is <see langword="null"/>.
		/// </exception>
		/// <seealso cref="SupportedLocalizationLanguages"/>
		public void AddMultipleLanguages(IEnumerable<LocalizationLanguage> languages)
		{
			if (languages == null) { throw new ArgumentNullException("languages"); }
			Contract.EndContractBlock();

			// One lock covers the whole batch, so other locked readers never see a partly added
			// set. The argument is enumerated while the lock is held.
			lock (supportedLanguages) { foreach (LocalizationLanguage lang in languages) { supportedLanguages.Add(lang); } }
		}

		/// <summary>
		/// Удаляет все поддерживаемые языки в локализованной коллекции.
		/// </summary>
		/// <remarks>
		/// Поддерживаемый язык локализации обозначает класс <see cref="LocalizationLanguage"/>, помещённый в локализованную коллекцию.
		/// </remarks>
		/// <seealso cref="SupportedLocalizationLanguages"/>
		public void ResetLanguages()
		{
			// Count is read without the lock. The lock covers only Clear.
			if (supportedLanguages.Count > 0) { lock (supportedLanguages) { supportedLanguages.Clear(); } }
		}
		
		/// <summary>
		/// Возвращает значение, указывающее, содержится ли заданный класс в локализованной коллекции
		/// поддерживаемых языков локализации.
		/// </summary>
		/// <remarks>
		/// Проверяет является ли заданный объект экземпляром класса <see cref="LocalizationLanguage"/>,
		/// соответствующим поддерживаемому языку локализации, помещённым в локализованную коллекцию.
		/// </remarks>
		/// <param name="language">
		/// Экземпляр класса <see cref="LocalizationLanguage"/>, соответствующий поддерживаемому языку локализации, для поиска.
		/// </param>
		/// <returns>
		/// <see langword="true"/>, если заданный класс содержится в локализованной коллекции
		/// поддерживаемых языков локализации; в противном случае <see langword="false"/>.
		/// </returns>
		[Pure]
		public bool ContainsLanguage(LocalizationLanguage language)
		{
			lock (supportedLanguages) { return supportedLanguages.Contains(language); }
		}

		/// <summary>
		/// Возвращает значение, указывающее, содержится ли в локализованной коллекции
		/// поддерживаемых языков локализации экземпляр класса <see cref="LocalizationLanguage"/> с заданным полем <see cref="LocalizationLanguage.CultureName"/>.
		/// </summary>
		/// <remarks>
		/// Проверяет является ли поле <see cref="LocalizationLanguage.CultureName"/> заданного объекта экземпляром класса <see cref="LocalizationLanguage"/>,
		/// соответствующим поддерживаемому языку локализации, помещённым в локализованную коллекцию.
		/// </remarks>
		/// <param name="cultureName">
		/// Поле <see cref="LocalizationLanguage.CultureName"/> экземпляра класса <see cref="LocalizationLanguage"/> для поиска.
		/// </param>
		/// <returns>
		/// <see langword="true"/>, если экземпляр класса <see cref="LocalizationLanguage"/> с заданным полем <see cref="LocalizationLanguage.CultureName"/>
		/// содержится в локализованной коллекции поддерживаемых языков локализации; в противном случае <see langword="false"/>.
		/// </returns>
		[Pure]
		public bool ContainsLanguage(string cultureName)
		{
			// Compares names by ordinal string equality, so the case of the culture name matters.
			// A null cultureName matches only languages whose CultureName is null.
			lock (supportedLanguages) { return supportedLanguages.Any(language => language.CultureName == cultureName); }
		}

		#region IEnumerable<LocalizationLanguage> Members
		/// <summary>
		/// Возвращает перечислитель, выполняющий перебор экземпляров класса <see cref="LocalizationLanguage"/>, соответствующих поддерживаемым языкам локализации и находящихся в локализованной коллекции.
		/// </summary>
		/// <remarks>
		/// Поддерживаемый язык локализации обозначает класс <see cref="LocalizationLanguage"/>, помещённый в локализованную коллекцию.
		/// </remarks>
		/// <returns>
		/// Объект <see cref="System.Collections.Generic.IEnumerator{LocalizationLanguage}" />, который может выполнять итерацию по экземплярам класса <see cref="LocalizationLanguage"/>, соответствующим поддерживаемым языкам локализации и находящимся в локализованной коллекции.
		/// </returns>
		/// <seealso cref="SupportedLocalizationLanguages"/>
		/// <seealso cref="System.Collections.Generic.IEnumerator{LocalizationLanguage}" />
		/// <filterpriority>1</filterpriority>
		[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
		public IEnumerator<LocalizationLanguage> GetEnumerator()
		{
			// Returns the collection's enumerator directly and takes no lock.
			return supportedLanguages.GetEnumerator();
		}
		#endregion IEnumerable<LocalizationLanguage> Members

		#region IEnumerable Members
		/// <summary>
		/// Возвращает перечислитель, выполняющий перебор экземпляров класса <see cref="LocalizationLanguage"/>, соответствующих поддерживаемым языкам локализации и находящихся в локализованной коллекции.
		/// </summary>
		/// <remarks>
		/// Поддерживаемый язык локализации обозначает класс <see cref="LocalizationLanguage"/>, помещённый в локализованную коллекцию.
		/// </remarks>
		/// <returns>
		/// Объект <see cref="System.Collections.IEnumerator" />, который может выполнять итерацию по экземплярам класса <see cref="LocalizationLanguage"/>, соответствующим поддерживаемым языкам локализации и находящимся в локализованной коллекции.
		/// </returns>
		/// <seealso cref="SupportedLocalizationLanguages"/>
		/// <seealso cref="System.Collections.IEnumerator" />
		/// <filterpriority>2</filterpriority>
		[SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
		#endregion IEnumerable Members
	}
}
