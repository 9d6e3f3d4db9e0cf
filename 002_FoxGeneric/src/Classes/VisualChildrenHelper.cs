using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace FoxGeneric.Classes
{
    public static class VisualChildrenHelper
    {
        /// <summary>
        /// Every element of type T below the parent in the visual tree, depth first.
        /// </summary>
        public static List<T> GetVisualChildCollection<T>(DependencyObject Parent) where T : DependencyObject
        {
            List<T> children = new List<T>();
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(Parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(Parent, i);
                if (child is T)
                    children.Add((T)child);
                children.AddRange(GetVisualChildCollection<T>(child));
            }
            return children;
        }
    }
}
