namespace Autodesk.Weave.Wpf.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Implemented class for a NotificationMessage.
    /// </summary>
    public class NotificationMessage : Control
    {
        /// <summary>
        /// The identifier of the dependency property that indicates the variant of the NotificationMessage.
        /// </summary>
        public static readonly DependencyProperty VariantProperty = DependencyProperty.Register(
            nameof(Variant),
            typeof(NotificationMessageVariant),
            typeof(NotificationMessage),
            new PropertyMetadata(NotificationMessageVariant.Simple));

        /// <summary>
        /// The identifier of the dependency property that indicates the status of the NotificationMessage.
        /// </summary>
        public static readonly DependencyProperty StatusProperty = DependencyProperty.Register(
            nameof(Status),
            typeof(NotificationMessageStatus),
            typeof(NotificationMessage),
            new PropertyMetadata(NotificationMessageStatus.None));

        /// <summary>
        /// The identifier of the dependency property that indicates title content of the NotificationMessage.
        /// </summary>
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            nameof(Title),
            typeof(string),
            typeof(NotificationMessage),
            new PropertyMetadata(default(string)));

        /// <summary>
        /// The identifier of the dependency property that indicates message content of the NotificationMessage.
        /// </summary>
        public static readonly DependencyProperty MessageProperty = DependencyProperty.Register(
            nameof(Message),
            typeof(string),
            typeof(NotificationMessage),
            new PropertyMetadata(default(string)));

        /// <summary>
        /// The identifier of the dependency property that indicates hyperlink text.
        /// </summary>
        public static readonly DependencyProperty LinkTextProperty = DependencyProperty.Register(
            nameof(LinkText),
            typeof(string),
            typeof(NotificationMessage),
            new PropertyMetadata(default(string)));

        /// <summary>
        /// The identifier of the dependency property that indicates hyperlink URI.
        /// </summary>
        public static readonly DependencyProperty LinkAddressProperty = DependencyProperty.Register(
            nameof(LinkAddress),
            typeof(Uri),
            typeof(NotificationMessage),
            new PropertyMetadata(default(Uri)));

        /// <summary>
        /// The identifier of the dependency property that indicates time stamp text.
        /// </summary>
        public static readonly DependencyProperty TimeStampTextProperty = DependencyProperty.Register(
            nameof(TimeStampText),
            typeof(string),
            typeof(NotificationMessage),
            new PropertyMetadata(default(string)));

        /// <summary>
        /// The identifier of the dependency property that indicates whether this NotificationMessage can be closed by user.
        /// </summary>
        public static readonly DependencyProperty ClosableProperty = DependencyProperty.Register(
            nameof(Closable),
            typeof(bool),
            typeof(NotificationMessage),
            new PropertyMetadata(default(bool)));

        /// <summary>
        /// The identifier of the dependency property that indicates close button tooltip.
        /// </summary>
        public static readonly DependencyProperty CloseButtonTooltipProperty = DependencyProperty.Register(
            nameof(CloseButtonTooltip),
            typeof(string),
            typeof(NotificationMessage),
            new PropertyMetadata(default(string)));

        /// <summary>
        /// Initializes a new instance of the <see cref="NotificationMessage"/> class.
        /// </summary>
        public NotificationMessage()
        {
            // Empty
        }

        /// <summary>
        /// Gets or sets a value of NotificationMessage Variant which applies to what present to the UI.
        /// </summary>
        public NotificationMessageVariant Variant
        {
            // The class holds values only. How Variant, Status and the other properties appear is
            // left to the control's template.
            get => (NotificationMessageVariant)GetValue(VariantProperty);
            // SetValue replaces a one-way binding on the property; code that must keep the binding
            // should use SetCurrentValue.
            set => SetValue(VariantProperty, value);
        }

        /// <summary>
        /// Gets or sets a value of NotificationMessage Status.
        /// </summary>
        public NotificationMessageStatus Status
        {
            // Defaults to None, the first member of NotificationMessageStatus.
            get => (NotificationMessageStatus)GetValue(StatusProperty);
            set => SetValue(StatusProperty, value);
        }

        /// <summary>
        /// Gets or sets a value of the NotificationMessage Title content.
        /// </summary>
        public string Title
        {
            get => (string)GetValue(TitleProperty);
            // Title, Message, LinkText and TimeStampText are plain strings passed through as
            // given. They default to null, and nothing here formats or checks them.
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Gets or sets a value of the NotificationMessage Message content.
        /// </summary>
        public string Message
        {
            get => (string)GetValue(MessageProperty);
            set => SetValue(MessageProperty, value);
        }

        /// <summary>
        /// Gets or sets a value of hyperlink text inside Message content.
        /// </summary>
        public string LinkText
        {
            get => (string)GetValue(LinkTextProperty);
            set => SetValue(LinkTextProperty, value);
        }

        /// <summary>
        /// Gets or sets a URI value for hyperlink inside Message content.
        /// </summary>
        public Uri LinkAddress
        {
            // The address is stored exactly as given. This class neither validates the address nor
            // opens it, and handles no link click.
            get => (Uri)GetValue(LinkAddressProperty);
            set => SetValue(LinkAddressProperty, value);
        }

        /// <summary>
        /// Gets or sets a value of the NotificationMessage Time Stamp.
        /// </summary>
        public string TimeStampText
        {
            get => (string)GetValue(TimeStampTextProperty);
            set => SetValue(TimeStampTextProperty, value);
        }

        /// <summary>
        /// Gets or sets a value whether this NotificationMessage could be user closed or not.
        /// </summary>
        public bool Closable
        {
            // Defaults to false. The class raises no close event and never removes itself; it only
            // exposes the flag.
            get => (bool)GetValue(ClosableProperty);
            set => SetValue(ClosableProperty, value);
        }

        /// <summary>
        /// Gets or sets a value of close button tooltip.
        /// </summary>
        public string CloseButtonTooltip
        {
            get => (string)GetValue(CloseButtonTooltipProperty);
            set => SetValue(CloseButtonTooltipProperty, value);
        }

        /// <summary>
        /// Specify NotificationMessage Statuses.
        /// </summary>
        public enum NotificationMessageStatus
        {
            /// <summary>
            /// None is value 0, so an unset field or default(NotificationMessageStatus) means no
            /// status. Appending members keeps existing numbers, but inserting or reordering shifts
            /// them for anything that stores the number.
            /// </summary>
            None,
            Info,
            Success,
            Warning,
            Error,
        }

        /// <summary>
        /// Specify NotificationMessage Variants.
        /// </summary>
        public enum NotificationMessageVariant
        {
            /// <summary>
            /// Simple is value 0 and also the registered default, so an unset Variant and
            /// default(NotificationMessageVariant) agree.
            /// </summary>
            Simple,
            Icon,
        }
    }
}
