/*
 * Button that, after its normal click handling, returns focus to the TextBox whose template holds
 * it and puts the caret after the last character.
 */
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.Controls.Internal
{
    internal class NumericUpDownButton : Button
    {
        protected override void OnClick()
        {
            base.OnClick();

            TextBox textBox = TemplatedParent as TextBox;
            if (textBox == null)
            {
                return;
            }

            textBox.Focus();
            textBox.Select(textBox.Text.Length, 0);
        }
    }
}
