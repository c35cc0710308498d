/*
 * Code-behind whose constructor only loads the window's XAML-defined content.
 */
using System.Windows;

namespace WeaveExample;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
    }
}
