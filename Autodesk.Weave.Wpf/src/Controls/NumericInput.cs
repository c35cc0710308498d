namespace Autodesk.Weave.Wpf.Controls
{
    using static Autodesk.Weave.Wpf.ElementProperties.TextBoxProperties;

    using System;
    using System.Windows;
    using System.Windows.Input;

    /// <summary>
    /// Class to implement input Textbox that accepts Key.Up,Down Command
    /// </summary>
    public class NumericInput : System.Windows.Controls.TextBox
    {
        /// <summary>
        /// The identifier of the dependency property that indicates message text.
        /// </summary>
        public static readonly DependencyProperty MessageTextProperty = DependencyProperty.Register(
            nameof(MessageText),
            typeof(string),
            typeof(NumericInput),
            new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// The identifier of the dependency property that indicates hint text.
        /// </summary>
        public static readonly DependencyProperty HintTextProperty = DependencyProperty.Register(
            nameof(HintText),
            typeof(string),
            typeof(NumericInput),
            new FrameworkPropertyMetadata(string.Empty));

        /// <summary>
        /// The identifier of the dependency property that indicates variant.
        /// </summary>
        public static readonly DependencyProperty VariantProperty = DependencyProperty.Register(
            nameof(Variant),
            typeof(TextBoxVariant),
            typeof(NumericInput),
            new FrameworkPropertyMetadata(TextBoxVariant.Box));

        /// <summary>
        /// The identifier of the dependency property that indicates whether err lighter should be sent.
        /// </summary>
        public static readonly DependencyProperty ErrorLighterProperty =
            DependencyProperty.Register(nameof(ErrorLighter), typeof(bool), typeof(NumericInput));

        /// <summary>
        /// The identifier of the dependency property that indicates user command.
        /// </summary>
        public static readonly DependencyProperty NumericUpCommandProperty = DependencyProperty.Register(
            nameof(NumericUpCommand),
            typeof(ICommand),
            typeof(NumericInput));

        /// <summary>
        /// The identifier of the dependency property that indicates user command parameter.
        /// </summary>
        public static readonly DependencyProperty NumericUpCommandParameterProperty = DependencyProperty.Register(
            nameof(NumericUpCommandParameter),
            typeof(object),
            typeof(NumericInput));

        /// <summary>
        /// The identifier of the dependency property that indicates the element to which the command is issued.
        /// </summary>
        public static readonly DependencyProperty NumericUpCommandTargetProperty = DependencyProperty.Register(
            nameof(NumericUpCommandTarget),
            typeof(object),
            typeof(NumericInput));

        /// <summary>
        /// The identifier of the dependency property that indicates user command.
        /// </summary>
        public static readonly DependencyProperty NumericDownCommandProperty = DependencyProperty.Register(
            nameof(NumericDownCommand),
            typeof(ICommand),
            typeof(NumericInput));

        /// <summary>
        /// The identifier of the dependency property that indicates user command parameter.
        /// </summary>
        public static readonly DependencyProperty NumericDownCommandParameterProperty = DependencyProperty.Register(
            nameof(NumericDownCommandParameter),
            typeof(object),
            typeof(NumericInput));

        /// <summary>
        /// The identifier of the dependency property that indicates the element to which the command is issued.
        /// </summary>
        public static readonly DependencyProperty NumericDownCommandTargetProperty = DependencyProperty.Register(
            nameof(NumericDownCommandTarget),
            typeof(object),
            typeof(NumericInput));

        /// <summary>
        /// One command and one binding are shared by every instance. CanExecute is always true, so
        /// the default command runs whenever it reaches a box that holds the binding.
        /// </summary>
        static NumericInput()
        {
            _upDownCommandBinding.CanExecute += (s, e) =>
            {
                e.CanExecute = true;
            };

            _upDownCommandBinding.Executed += UpDownExecuted;
        }

        /// <summary>
        /// Gets or sets a value of message text.
        /// </summary>
        public string MessageText
        {
            get => (string)GetValue(MessageTextProperty);
            set => SetValue(MessageTextProperty, value);
        }

        /// <summary>
        /// Gets or sets a value of hint text.
        /// </summary>
        public string HintText
        {
            get => (string)GetValue(HintTextProperty);
            set => SetValue(HintTextProperty, value);
        }

        /// <summary>
        /// Gets or sets a variant enum.
        /// </summary>
        public TextBoxVariant Variant
        {
            get => (TextBoxVariant)GetValue(VariantProperty);
            set => SetValue(VariantProperty, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether gets or sets if the error lighter should be shown.
        /// </summary>
        public bool ErrorLighter
        {
            get => (bool)GetValue(ErrorLighterProperty);
            set => SetValue(ErrorLighterProperty, value);
        }

        /// <summary>
        /// Gets or sets a value to be executed when Key.Up is sent.
        /// </summary>
        public ICommand NumericUpCommand
        {
            get => (ICommand)GetValue(NumericUpCommandProperty);
            set => SetValue(NumericUpCommandProperty, value);
        }

        /// <summary>
        /// Gets or sets a user defined type providing information about the command. This data will be passed to the command implementation when it is executed or when CanExecute is called.
        /// </summary>
        public object NumericUpCommandParameter
        {
            get => GetValue(NumericUpCommandParameterProperty);
            set => SetValue(NumericUpCommandParameterProperty, value);
        }

        /// <summary>
        /// Gets or sets a value of the element to which the command is issued.
        /// </summary>
        public object NumericUpCommandTarget
        {
            get => GetValue(NumericUpCommandTargetProperty);
            set => SetValue(NumericUpCommandTargetProperty, value);
        }

        /// <summary>
        /// Gets or sets a value to be executed when Key.Down is sent.
        /// </summary>
        public ICommand NumericDownCommand
        {
            get => (ICommand)GetValue(NumericDownCommandProperty);
            set => SetValue(NumericDownCommandProperty, value);
        }

        /// <summary>
        /// Gets or sets a user defined type providing information about the command. This data will be passed to the command implementation when it is executed or when CanExecute is called.
        /// </summary>
        public object NumericDownCommandParameter
        {
            get => GetValue(NumericDownCommandParameterProperty);
            set => SetValue(NumericDownCommandParameterProperty, value);
        }

        /// <summary>
        /// Gets or sets a value of the element to which the command is issued.
        /// </summary>
        public object NumericDownCommandTarget
        {
            get => GetValue(NumericDownCommandTargetProperty);
            set => SetValue(NumericDownCommandTargetProperty, value);
        }

        // Initialize the Defalt Command Binding
        private static readonly RoutedCommand _upDownCommand = new();
        /// <summary>
        /// Static initializers run in textual order and before the static constructor body. This
        /// must therefore stay below _upDownCommand so it captures a non-null Command. It is
        /// already built when the constructor attaches handlers.
        /// </summary>
        private static readonly CommandBinding _upDownCommandBinding = new()
        {
            Command = _upDownCommand,
        };

        // Iitializes a new instance of NumericInput
        public NumericInput()
        {
            // Defaults are filled in on Initialized, after properties from markup are applied.
            // Values set there are kept, and only null ones are replaced.
            this.Initialized += this.NumericInput_Initialized;
            this.IsEnabledChanged += this.NumericInput_IsEnabledChanged;
        }

        private void NumericInput_Initialized(object sender, System.EventArgs e)
        {
            if (this.NumericUpCommand == null)
            {
                this.NumericUpCommand = _upDownCommand;
            }

            if (this.NumericDownCommand == null)
            {
                this.NumericDownCommand = _upDownCommand;
            }

            if (this.NumericUpCommandTarget == null)
            {
                this.NumericUpCommandTarget = this;
            }

            if (this.NumericDownCommandTarget == null)
            {
                this.NumericDownCommandTarget = this;
            }

            // UpDownExecuted picks the direction by comparing the parameter with Key.Up and
            // Key.Down. Any other parameter used with the default command leaves the number
            // unchanged and only moves the caret.
            if (this.NumericUpCommandParameter == null)
            {
                this.NumericUpCommandParameter = Key.Up;
            }

            if (this.NumericDownCommandParameter == null)
            {
                this.NumericDownCommandParameter = Key.Down;
            }

            // Add Command Binding to myself if I'm using the default Command
            if (this.NumericUpCommand == _upDownCommand || this.NumericDownCommand == _upDownCommand)
            {
                // Added only when at least one direction still uses the shared command, so a box
                // with two custom commands never handles it.
                this.CommandBindings.Add(_upDownCommandBinding);
            }
        }

        private void NumericInput_IsEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (!this.IsEnabled)
            {
                // When disabled, the text scrolls back to the start so the beginning of the value
                // stays visible.
                this.ScrollToHome();
            }
        }

        // Command Execution
        private static void UpDownExecuted(object sender, ExecutedRoutedEventArgs e)
        {
            // Get Source Element
            if (e.Source is System.Windows.Controls.TextBox textBox)
            {
                // Try Parse the int value
                if (int.TryParse(textBox.Text, out int outValue))
                {
                    // Only whole numbers parse, using the current culture. Empty text, decimals
                    // and values outside the int range stay as typed. Example: "41" becomes "42"
                    // with Key.Up and "40" with Key.Down.
                    if (Key.Up.Equals(e.Parameter))
                    {
                        outValue++;
                    }

                    if (Key.Down.Equals(e.Parameter))
                    {
                        outValue--;
                    }

                    textBox.Text = outValue.ToString();
                }

                // Replacing Text resets the caret, so it is moved to the end after every step,
                // including when parsing failed.
                textBox.CaretIndex = textBox.Text.Length;
            }
        }

        /// <inheritdoc/>
        protected override void OnPreviewKeyDown(KeyEventArgs e)
        {
            base.OnPreviewKeyDown(e);

            // Read-only boxes keep normal arrow-key behaviour; only editable ones step.
            if (this.IsReadOnly)
            {
                return;
            }

            switch (e.Key)
            {
                case Key.Up:
                    if (this.NumericUpCommand != null && this.NumericUpCommand.CanExecute(this.NumericUpCommandParameter))
                    {
                        this.NumericUpCommand.Execute(this.NumericUpCommandParameter);
                    }

                    // Marked handled even when the command cannot run, so arrow keys never move
                    // the caret or focus in an editable box.
                    e.Handled = true;
                    break;
                case Key.Down:
                    if (this.NumericDownCommand != null && this.NumericDownCommand.CanExecute(this.NumericDownCommandParameter))
                    {
                        this.NumericDownCommand.Execute(this.NumericDownCommandParameter);
                    }

                    e.Handled = true;
                    break;
            }
        }

        /// <inheritdoc/>
        protected override void OnPreviewMouseWheel(MouseWheelEventArgs e)
        {
            base.OnPreviewMouseWheel(e);

            // When read-only or disabled, the wheel event is left unhandled so an enclosing scroll
            // viewer still scrolls.
            if (this.IsReadOnly || !this.IsEnabled)
            {
                return;
            }

            // Only a focused box steps, so wheeling over other boxes while scrolling a page leaves
            // them unchanged.
            if (this.IsFocused)
            {
                // One step per event whatever the size of Delta, so 120 and 240 both step once. A
                // Delta of 0 steps nothing but is still handled.
                if (e.Delta > 0)
                {
                    if (this.NumericUpCommand != null && this.NumericUpCommand.CanExecute(this.NumericUpCommandParameter))
                    {
                        this.NumericUpCommand.Execute(this.NumericUpCommandParameter);
                    }
                }
                else if (e.Delta < 0)
                {
                    if (this.NumericDownCommand != null && this.NumericDownCommand.CanExecute(this.NumericDownCommandParameter))
                    {
                        this.NumericDownCommand.Execute(this.NumericDownCommandParameter);
                    }
                }

                // Marked handled so the enclosing scroll viewer does not also scroll while a
                // focused box steps.
                e.Handled = true;
            }
        }
    }
}
