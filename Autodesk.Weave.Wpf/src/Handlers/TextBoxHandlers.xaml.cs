/*
 * When a TextBox loads, this subscribes to its IsEnabledChanged event. Whenever the box becomes
 * disabled, it is scrolled back to the start of its content.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.Handlers;

public partial class TextBoxHandlers
{
    private void TextBox_Loaded(object sender, EventArgs e)
    {
        var textBox = sender as TextBox;
        if (textBox != null)
        {
            textBox.IsEnabledChanged += new DependencyPropertyChangedEventHandler(IsEnabledChanged);
        }
    }
    private void IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
    {
        var textBox = sender as TextBox;
        if (textBox != null)
        {
            // Only the change to disabled scrolls; re-enabling leaves the scroll position as it
            // is.
            if (textBox.IsEnabled != true)
            {
                textBox.ScrollToHome();
            }
        }
    }
}
