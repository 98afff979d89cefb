/*
 * Holds a required root DependencyObject and a static generic helper that takes an element, a
 * function mapping elements of type T to text, and a StringBuilder to write into.
 */
using System.Diagnostics.Contracts;
using System.Windows;
using System.Text;
using System;

namespace Raise.Presentation
{
    public sealed class ElementErrorFinder
    {
        private readonly DependencyObject root;

        public ElementErrorFinder(DependencyObject root)
        {
            // Under the Code Contracts rewriter, a null root throws ArgumentNullException.
            Contract.Requires<ArgumentNullException>(root != null);
        }

        private static void getErrors<T>(Func<T, string> getElementText, StringBuilder sb, DependencyObject obj)
            where T : DependencyObject
        {
        }
    }
}
