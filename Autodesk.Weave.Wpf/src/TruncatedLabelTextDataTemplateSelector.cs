using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf
{
    /// <summary>
    /// Selects between a default template for text and a specialized template for presenting
    /// Text with underlined access key characters. This should be used with <see cref="Label"/>
    /// controls in order to present the correct visual cues to the user.
    /// </summary>
    /// <remarks>
    /// Only use this <see cref="DataTemplateSelector"/> with <see cref="ContentPresenter"/>s that are
    /// a child of a control that will recognize AccessKeys; otherwise, the access key marker character
    /// will be inaccurately presented to the user.
    /// </remarks>
    internal class TruncatedLabelTextDataTemplateSelector : TruncatedTextDataTemplateSelector
    {
        /// <summary>
        /// Underscore is the character WPF uses to mark the following letter as an access key.
        /// </summary>
        private const char _accessKeyMarker = '_';

        // Purpose: Gets or sets the data template to use when text contains an Access Key.
        /// <summary>
        /// Gets or sets the data template to use when text contains an Access Key.
        /// </summary>
        public DataTemplate AccessTextContentTemplate
        {
            get;
            set;
        }

        /// <inheritdoc />
        public override DataTemplate SelectTemplate( object item, DependencyObject container )
        {
            var presenter = container as ContentPresenter;

            if( presenter != null )
            {
                // A null or non-string item skips the access-key template but can still reach the
                // string check below.
                string value = item as string;

                // All four conditions must hold; a string with an underscore shown by a presenter
                // that does not recognize access keys keeps the trimming template, so the
                // underscore is displayed literally.
                if(
                    value != null &&
                    AccessTextContentTemplate != null &&
                    presenter.RecognizesAccessKey &&
                    value.IndexOf( _accessKeyMarker ) > -1 )
                {
                    return AccessTextContentTemplate;
                }
            }

            // Reached for non-presenter containers too, so access-key handling needs a
            // ContentPresenter while trimming does not.
            if( TruncatedTextTemplate != null && item is string )
                return TruncatedTextTemplate;

            return base.SelectTemplate( item, container );
        }
    }
}
