using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Autodesk.Weave.Wpf.Handlers
{
    /// <summary>
    /// Visual tree searches for the data grid's commands and attached properties.
    /// </summary>
    public static class DataGridUtils
    {
        /// <summary>
        /// The nearest ancestor of type T in the visual tree, or null when there is none.
        /// </summary>
        public static T GetParentByChild<T>( this DependencyObject child ) where T : DependencyObject
        {
            var parent = VisualTreeHelper.GetParent( child );
            while( parent != null && parent is not T )
            {
                parent = VisualTreeHelper.GetParent( parent );
            }

            return parent as T;
        }

        /// <summary>
        /// Every descendant of the given type, depth first in visual tree order.
        /// </summary>
        public static List<T> GetChildObjects<T>( DependencyObject parent, Type type ) where T : DependencyObject
        {
            var found = new List<T>();
            for( var i = 0; i < VisualTreeHelper.GetChildrenCount( parent ); i++ )
            {
                var child = VisualTreeHelper.GetChild( parent, i );
                if( type.IsInstanceOfType( child ) && child is T match )
                {
                    found.Add( match );
                }

                found.AddRange( GetChildObjects<T>( child, type ) );
            }

            return found;
        }
    }
}
