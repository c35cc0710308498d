using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Autodesk.Weave.Wpf.Controls
{
    /// <summary>
    /// Container control for hyperlink element.
    /// Used (For now) to override the default dotted outlines on hyperlinks that appear on mouse click 
    /// </summary>
    public class HyperlinkContainer : ContentControl
    {
        public HyperlinkContainer() : base()
        {
            // Removes the dotted focus rectangle drawn around the container itself.
            FocusVisualStyle = null;
        }

        protected override void OnContentChanged(object oldContent, object newContent)
        {
            // Null is accepted so content can be cleared. Anything other than a Hyperlink throws,
            // and the content-change handling in the base class is skipped.
            if (newContent == null || newContent is Hyperlink)
            {
                base.OnContentChanged(oldContent, newContent);
            }
            else
            {
                throw new InvalidOperationException("The HyperlinkContainer requires an Hyperlink to be present. Please enclose Hyperlink in an HyperlinkContainer.");
            }
        }
    }
}
