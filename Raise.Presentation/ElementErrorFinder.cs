/*
 * Walks the logical tree below a root element and gathers WPF validation errors into readable
 * text. HasErrors starts a recursive walk over every child that is a dependency object. For each
 * child of the requested type with errors, it appends a quoted label from the caller's delegate,
 * then each error's content on its own line prefixed by a space. An empty result means no errors
 * were found.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Raise.Presentation
{
	public sealed class ElementErrorFinder
	{
		private readonly DependencyObject root;

		public ElementErrorFinder(DependencyObject root)
		{
			#region Contracts

			if (root == null)
				throw new ArgumentNullException("root");

			#endregion

			this.root = root;
		}

		#region Private

		/// <summary>
		/// Recurses into every dependency object child, so errors below other element types are
		/// reached too.
		/// </summary>
		private static void getErrors<T>(Func<T, string> getElementText, System.Text.StringBuilder sb, DependencyObject obj)
			where T : DependencyObject
		{
			// The logical tree can hold non-element children such as plain strings, so each child
			// is tested by type.
			var children = LogicalTreeHelper.GetChildren(obj);
			foreach (var child in children)
			{
				T elem = child as T;
				if (elem != null)
				{
					if (Validation.GetHasError(elem))
					{
						// A blank line separates element blocks, and none precedes the first
						// block.
						if (sb.Length > 0)
							sb.AppendLine();

						sb.Append('"');
						sb.Append(getElementText(elem));
						sb.AppendLine("\" contains errors:");

						foreach (var error in Validation.GetErrors(elem))
						{
							sb.Append(' ');
							sb.AppendLine(error.ErrorContent.ToString());
						}
					}
				}

				// Elements of other types are still descended into, so errors nested below them
				// are found.
				DependencyObject depChild = child as DependencyObject;
				if (depChild != null)
					getErrors(getElementText, sb, depChild);
			}
		}

		#endregion

		public bool HasErrors<T>(Func<T, string> getElementText, out string errorsMessage)
			where T : DependencyObject
		{
			#region Contracts

			if (getElementText == null)
				throw new ArgumentNullException("getElementText");

			#endregion

			var sb = new System.Text.StringBuilder();
			getErrors(getElementText, sb, this.root);
			errorsMessage = sb.ToString();
			// For example, one invalid box labelled Speed gives "\"Speed\" contains errors:"
			// followed by one line per error, and the method returns true.
			return errorsMessage.Length > 0;
		}
	}
}
