/*
 * A button for one breadcrumb step, fixed to its position when it is constructed, with flags and
 * margins for the template to use. There are two margins, one for the divider and one for the
 * icon. Each is set as four separate double properties, and after any side changes a callback
 * reads all four and writes the combined Thickness property.
 */
using System.Windows;
using System.Windows.Controls;

namespace Autodesk.Weave.Wpf.Controls
{
    public class BreadcrumbBarItem : Button
    {
        /// <summary>
        /// Index has a private setter, so the constructor is the only place it is set.
        /// BreadcrumbBar passes 0 for the first item and counts up, and the panel's overflow button
        /// uses -1.
        /// </summary>
        public BreadcrumbBarItem(int index)
        {
            Index = index;
        }

        /// <summary>
        /// Registered as attached, so it can be set on any element. The callback then writes
        /// DeviderMargin onto that element, not only onto a BreadcrumbBarItem.
        /// </summary>
        public static readonly DependencyProperty DeviderMarginLeftProperty = DependencyProperty.RegisterAttached(
            nameof(DeviderMarginLeft),
            typeof(double),
            typeof(BreadcrumbBarItem),
            new PropertyMetadata(0.0, RecalculateDeviderMargin)
        );

        public static readonly DependencyProperty DeviderMarginTopProperty = DependencyProperty.RegisterAttached(
            nameof(DeviderMarginTop),
            typeof(double),
            typeof(BreadcrumbBarItem),
            new PropertyMetadata(0.0, RecalculateDeviderMargin)
        );

        public static readonly DependencyProperty DeviderMarginRightProperty = DependencyProperty.RegisterAttached(
            nameof(DeviderMarginRight),
            typeof(double),
            typeof(BreadcrumbBarItem),
            new PropertyMetadata(0.0, RecalculateDeviderMargin)
        );

        public static readonly DependencyProperty DeviderMarginBottomProperty = DependencyProperty.RegisterAttached(
            nameof(DeviderMarginBottom),
            typeof(double),
            typeof(BreadcrumbBarItem),
            new PropertyMetadata(0.0, RecalculateDeviderMargin)
        );

        /// <summary>
        /// Holds the composed divider margin. Its default of Thickness(0) matches the default of 0
        /// on each of the four sides.
        /// </summary>
        public static readonly DependencyProperty DeviderMarginProperty = DependencyProperty.Register(
            nameof(DeviderMargin),
            typeof(Thickness),
            typeof(BreadcrumbBarItem),
            new PropertyMetadata(new Thickness(0))
        );

        public double DeviderMarginLeft
        {
            get { return (double)GetValue(DeviderMarginLeftProperty); }
            set { SetValue(DeviderMarginLeftProperty, value); }
        }

        public double DeviderMarginTop
        {
            get { return (double)GetValue(DeviderMarginTopProperty); }
            set { SetValue(DeviderMarginTopProperty, value); }
        }

        public double DeviderMarginRight
        {
            get { return (double)GetValue(DeviderMarginRightProperty); }
            set { SetValue(DeviderMarginRightProperty, value); }
        }

        public double DeviderMarginBottom
        {
            get { return (double)GetValue(DeviderMarginBottomProperty); }
            set { SetValue(DeviderMarginBottomProperty, value); }
        }

        /// <summary>
        /// Reads all four sides rather than only the one that changed, so the result reflects every
        /// side: setting Left to 4 and then Right to 8 gives Thickness(4, 0, 8, 0). An element that
        /// is not a FrameworkElement is left untouched.
        /// </summary>
        private static void RecalculateDeviderMargin(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement fd)
            {
                var left = (double)fd.GetValue(DeviderMarginLeftProperty);
                var top = (double)fd.GetValue(DeviderMarginTopProperty);
                var right = (double)fd.GetValue(DeviderMarginRightProperty);
                var bottom = (double)fd.GetValue(DeviderMarginBottomProperty);
                fd.SetValue(DeviderMarginProperty, new Thickness(left, top, right, bottom));
            }
        }

        /// <summary>
        /// Can also be set directly, but a direct value is not split back into the four sides, and
        /// the next change to any side overwrites it with the composed value.
        /// </summary>
        public Thickness DeviderMargin
        {
            get { return (Thickness)GetValue(DeviderMarginProperty); }
            set { SetValue(DeviderMarginProperty, value); }
        }

        /// <summary>
        /// Follows the same scheme as the divider margin: four attached doubles feed IconMargin
        /// through RecalculateIconMargin.
        /// </summary>
        public static readonly DependencyProperty IconMarginLeftProperty = DependencyProperty.RegisterAttached(
            nameof(IconMarginLeft),
            typeof(double),
            typeof(BreadcrumbBarItem),
            new PropertyMetadata(0.0, RecalculateIconMargin)
        );

        public static readonly DependencyProperty IconMarginTopProperty = DependencyProperty.RegisterAttached(
            nameof(IconMarginTop),
            typeof(double),
            typeof(BreadcrumbBarItem),
            new PropertyMetadata(0.0, RecalculateIconMargin)
        );

        public static readonly DependencyProperty IconMarginRightProperty = DependencyProperty.RegisterAttached(
            nameof(IconMarginRight),
            typeof(double),
            typeof(BreadcrumbBarItem),
            new PropertyMetadata(0.0, RecalculateIconMargin)
        );

        public static readonly DependencyProperty IconMarginBottomProperty = DependencyProperty.RegisterAttached(
            nameof(IconMarginBottom),
            typeof(double),
            typeof(BreadcrumbBarItem),
            new PropertyMetadata(0.0, RecalculateIconMargin)
        );

        public static readonly DependencyProperty IconMarginProperty = DependencyProperty.Register(
            nameof(IconMargin),
            typeof(Thickness),
            typeof(BreadcrumbBarItem),
            new PropertyMetadata(new Thickness(0))
        );

        public double IconMarginLeft
        {
            get { return (double)GetValue(IconMarginLeftProperty); }
            set { SetValue(IconMarginLeftProperty, value); }
        }

        public double IconMarginTop
        {
            get { return (double)GetValue(IconMarginTopProperty); }
            set { SetValue(IconMarginTopProperty, value); }
        }

        public double IconMarginRight
        {
            get { return (double)GetValue(IconMarginRightProperty); }
            set { SetValue(IconMarginRightProperty, value); }
        }

        public double IconMarginBottom
        {
            get { return (double)GetValue(IconMarginBottomProperty); }
            set { SetValue(IconMarginBottomProperty, value); }
        }

        /// <summary>
        /// Mirrors RecalculateDeviderMargin for the icon sides; for example, IconMarginLeft 2 and
        /// IconMarginBottom 1 give Thickness(2, 0, 0, 1).
        /// </summary>
        private static void RecalculateIconMargin(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            if (d is FrameworkElement fd)
            {
                var left = (double)fd.GetValue(IconMarginLeftProperty);
                var top = (double)fd.GetValue(IconMarginTopProperty);
                var right = (double)fd.GetValue(IconMarginRightProperty);
                var bottom = (double)fd.GetValue(IconMarginBottomProperty);
                fd.SetValue(IconMarginProperty, new Thickness(left, top, right,bottom));
            }
        }

        public Thickness IconMargin
        {
            get { return (Thickness)GetValue(IconMarginProperty); }
            set { SetValue(IconMarginProperty, value); }
        }

        /// <summary>
        /// Has no default and no callback. BreadcrumbBarPanel sets it to "MoreS" on its overflow
        /// button.
        /// </summary>
        public static readonly DependencyProperty IconNameProperty = DependencyProperty.Register(
            nameof(IconName),
            typeof(string),
            typeof(BreadcrumbBarItem),
            new PropertyMetadata(null, null, null)
        );

        /// <summary>
        /// BreadcrumbBar sets this on the final item after each rebuild. Nothing here resets it;
        /// fresh buttons are created on each rebuild instead.
        /// </summary>
        public static readonly DependencyProperty IsLastProperty = DependencyProperty.Register(
            nameof(IsLast),
            typeof(bool),
            typeof(BreadcrumbBarItem),
            new PropertyMetadata(false)
        );

        public static readonly DependencyProperty IndexProperty = DependencyProperty.Register(
            nameof(Index),
            typeof(int),
            typeof(BreadcrumbBarItem),
            new PropertyMetadata(0)
        );

        public string IconName
        {
            get { return (string)GetValue(IconNameProperty); }
            set { SetValue(IconNameProperty, value); }
        }

        public bool IsLast
        {
            get { return (bool)GetValue(IsLastProperty); }
            set { SetValue(IsLastProperty, value); }
        }

        /// <summary>
        /// The button's position in the bar. BreadcrumbBar's click handler ignores negative values
        /// and reports the rest through ItemClicked.
        /// </summary>
        public int Index
        {
            get { return (int)GetValue(IndexProperty); }
            private set { SetValue(IndexProperty, value); }
        }
    }
}
