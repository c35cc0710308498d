using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf
{
    /// <summary>
    /// Selects between a default template for text and a specialized template for use
    /// with <see cref="TruncatedLabel"/> which handles ellipsis / text trimming.
    /// </summary>
    internal class TruncatedTextDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Gets or sets the data template to use for trimmed text.
        /// </summary>
        public DataTemplate TruncatedTextTemplate
        {
            get;
            set;
        }

        /// <inheritdoc />
        public override DataTemplate SelectTemplate( object item, DependencyObject container )
        {
            // Only plain strings get the trimming template; any other content, or a null template,
            // falls back to the base selector, which returns null and lets the presenter choose
            // its default.
            if( TruncatedTextTemplate != null && item is string )
                return TruncatedTextTemplate;

            return base.SelectTemplate( item, container );
        }
    }
}
