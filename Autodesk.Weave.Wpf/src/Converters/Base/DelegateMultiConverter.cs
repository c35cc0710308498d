using System;
using System.Globalization;
using System.Windows.Data;

namespace Autodesk.Weave.Wpf.Converters.Base
{
    /// <summary>
    /// IMultiConverter which converts using delegates, allowing implementation to be defined in place, in XAML or a standalone subclass.
    /// </summary>
    internal class DelegateMultiConverter : IMultiValueConverter
    {
        /// <summary>
        /// Delegate for convert functionality
        /// </summary>
        /// <param name="values"></param>
        /// <param name="targetType"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>Converted object</returns>
        public delegate object ConvertDelegate(object[] values, System.Type targetType, object parameter, CultureInfo culture);

        /// <summary>
        /// Delegate for convert back functionality
        /// </summary>
        /// <param name="value"></param>
        /// <param name="targetTypes"></param>
        /// <param name="parameter"></param>
        /// <param name="culture"></param>
        /// <returns>Converted object array</returns>
        public delegate object[] ConvertBackDelegate(object value, System.Type[] targetTypes, object parameter, CultureInfo culture);

        /// <summary>
        /// Construct a new DelegateMultiConverter. If convertBack is not provided, ConvertBack will throw <see cref="NotImplementedException"></see> if invoked.
        /// </summary>
        /// <param name="convert">ConvertDelegate to be invoked. May not be null</param>
        /// <param name="convertBack">ConvertBackDelegate to be invoked. May be null</param>
        public DelegateMultiConverter(ConvertDelegate convert, ConvertBackDelegate convertBack = null)
        {
            // Convert must always be available, so a null delegate is rejected at construction
            // instead of failing at binding time.
            m_convert = convert ?? throw new ArgumentNullException(nameof(convert));
            // ConvertBack is optional; leaving it null makes two-way use throw.
            m_convertBack = convertBack;
        }

        private ConvertDelegate m_convert { get; }
        private ConvertBackDelegate m_convertBack { get; }

        public object Convert(object[] values, System.Type targetType, object parameter, CultureInfo culture)
        {
            // Arguments go to the delegate unchanged; any validation or exception is the
            // delegate's own.
            return m_convert(values, targetType, parameter, culture);
        }

        public object[] ConvertBack(object value, System.Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // With no ConvertBack delegate, two-way or OneWayToSource bindings fail here with
            // NotImplementedException rather than a null reference.
            if (m_convertBack == null)
            {
                throw new NotImplementedException();
            }

            return m_convertBack(value, targetTypes, parameter, culture);
        }
    }
}
