using System;
using System.Diagnostics.Contracts;
using System.Windows;

namespace SelreNor.Raise.Presentation.ViewModel.Extensions
{
	/// <summary>
	/// Статический класс содержащий методы расширения для класса <see cref="ViewModelBase"/>.
	/// </summary>
	[ContractVerification(true)]
	public static class ViewModelBaseExtensions
	{
		/// <summary>
		/// Отображает заданное информационное сообщение с заданным заголовком в центре родительского окна или на его английском аналоге.
		/// При отсутствии родительского окна или заголовка - в центре экрана и на их английском аналоге.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления <see cref="ViewModelBase"/>, использующаяся как дополнительный источник родительского окна и единой темы.
		/// </param>
		/// <param name="message">
		/// Отображаемый текст сообщения.
		/// </param>
		/// <param name="caption">
		/// Необязательное значение.
		/// Отображаемый текст заголовка сообщения.
		/// </param>
		/// <param name="isErrorDialog">
		/// Необязательное значение.
		/// <see langword="true"/> если отображаемое сообщение является критической ошибкой; в противном случае <see langword="false"/>.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="viewModel"/> is <see langword="null"/>.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="message"/> is <see langword="null"/>, empty or consists only of white-space characters.
		/// </exception>
		/// <seealso cref="WindowViewModelExtensions.ShowMessage(WindowViewModel,string,string,bool)"/>
		public static void ShowMessage(this ViewModelBase viewModel, string message, string caption = null, bool isErrorDialog = false)
		{
			// The message is validated once here. Each of the three branches receives it
			// unchanged.
			if (viewModel == null) { throw new ArgumentNullException("viewModel"); }
			if (!MessageHelper.MessageIsValid(message)) { throw new ArgumentException("message"); }
			Contract.EndContractBlock();

			// Если модель представления является также моделью окна.
			if (viewModel is WindowViewModel) { ((WindowViewModel)viewModel).ShowMessage(message, caption, isErrorDialog); }
			// Если есть родительское окно.
			else if (viewModel.Window != null) { viewModel.Window.ShowMessage(message, caption, isErrorDialog); }
			// В противном случае базовый вариант.
			else { MessageHelper.ShowMessage(message, caption, isErrorDialog ? MessageBoxImage.Error : MessageBoxImage.Information); }
		}
		
		/// <summary>
		/// Задает вопрос с возможностью внести в качестве ответа "да" или "нет" с заданным информационным сообщением и заданным заголовком в центре родительского окна или на его английском аналоге.
		/// В случае ответа "да" выполняется заданное действие.
		/// При отсутствии родительского окна или заголовка - в центре экрана и на их английском аналоге.
		/// </summary>
		/// <param name="viewModel">
		/// Модель представления <see cref="ViewModelBase"/>, использующаяся как дополнительный источник родительского окна и единой темы.
		/// </param>
		/// <param name="message">
		/// Отображаемый текст сообщения.
		/// </param>
		/// <param name="caption">
		/// Необязательное значение.
		/// Отображаемый текст заголовка сообщения.
		/// </param>
		/// <param name="okAction">
		/// Необязательное значение.
		/// Действие выполняемое в случае ответа "да".
		/// </param>
		/// <param name="isErrorDialog">
		/// Необязательное значение.
		/// <see langword="true"/> если отображаемое сообщение является критической ошибкой; в противном случае <see langword="false"/>.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="viewModel"/> is <see langword="null"/>.
		/// </exception>
		/// <exception cref="ArgumentException">
		/// <paramref name="message"/> is <see langword="null"/>, empty or consists only of white-space characters.
		/// </exception>
		/// <seealso cref="WindowViewModelExtensions.AskConfirmation(WindowViewModel,string,string,Action,bool)"/>
		public static void AskConfirmation(this ViewModelBase viewModel, string message, string caption = null, Action okAction = null, bool isErrorDialog = false)
		{
			if (viewModel == null) { throw new ArgumentNullException("viewModel"); }
			if (!MessageHelper.MessageIsValid(message)) { throw new ArgumentException("message"); }
			Contract.EndContractBlock();
			
			// Если модель представления является также моделью окна.
			if (viewModel is WindowViewModel) { ((WindowViewModel)viewModel).AskConfirmation(message, caption, okAction, isErrorDialog); }
			// Если есть родительское окно.
			else if (viewModel.Window != null) { viewModel.Window.AskConfirmation(message, caption, okAction, isErrorDialog); }
			// В противном случае базовый вариант.
			else { if (MessageHelper.AskConfirmation(message, caption, isErrorDialog ? MessageBoxImage.Error : MessageBoxImage.Question) && okAction != null) { okAction(); } }
		}
	}
}
