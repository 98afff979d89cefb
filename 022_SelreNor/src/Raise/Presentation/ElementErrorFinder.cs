using System;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;

namespace Raise.Presentation
{
    /// <summary>
    /// Находит ошибки валидации во всех дочерних элементах указанного объекта <see cref="DependencyObject"/>.
    /// </summary>
    /// <preliminary/>
    public sealed class ElementErrorFinder
    {
        /// <summary>
        /// Инициализирует новый экземпляр класса <see cref="ElementErrorFinder"/> с
        /// указанным элементом верхнего уровня.
        /// </summary>
        /// <param name="root">Элемент верхнего уровня, в котором выполняется поиск ошибок.
        /// Не может быть пустой ссылкой (<see langword="null"/> в C#, <see langword="Nothing"/> в Visual Basic).</param>
        /// <exception cref="ArgumentNullException"><paramref name="root"/> является пустой ссылкой
        /// (<see langword="null"/> в C#, <see langword="Nothing"/> в Visual Basic).</exception>
        public ElementErrorFinder(DependencyObject root)
        {
            // Only the direct logical children of root are visited, so root's own validation
            // errors are not reported.
            if (root == null)
            {
                throw new ArgumentNullException(nameof(root));
            }

            Contract.EndContractBlock();

            this.root = root;
        }

        private static void getErrors<T>(Func<T, string> getElementText, StringBuilder sb, DependencyObject obj)
            where T : DependencyObject
        {
            foreach (var item in LogicalTreeHelper.GetChildren(obj))
            {
                var element = item as T;
                // A child that is not a T is skipped along with its whole subtree, because the
                // recursion below is reached only for T children.
                if (element == null)
                {
                    continue;
                }

                if (Validation.GetHasError(element))
                {
                    // A blank line separates element blocks, and the first block gets none.
                    if (sb.Length > 0)
                    {
                        sb.AppendLine();
                    }

                    sb.Append('"');
                    sb.Append(getElementText(element));
                    sb.AppendLine("\" contains errors:");

                    foreach (var error in Validation.GetErrors(element))
                    {
                        // Each error goes on its own line, indented by one space.
                        sb.Append(' ');
                        sb.AppendLine(error.ErrorContent.ToString());
                    }
                }

                getErrors(getElementText, sb, element);
            }
        }

        private readonly DependencyObject root;
    }
}
