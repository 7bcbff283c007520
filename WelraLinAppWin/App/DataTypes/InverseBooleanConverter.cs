/*
 * Converts a bool to its opposite so a binding can use the negated flag; it works one way only.
 */
using System;
using System.Windows.Data;

namespace FenteNor.App.DataTypes
{
    [ValueConversion(typeof(bool), typeof(bool))] 
    public class InverseBooleanConverter : IValueConverter 
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType,
          object parameter, System.Globalization.CultureInfo culture)
        {
            if (targetType != typeof(bool)) 
            { 
                throw new InvalidOperationException("The target must be a boolean"); 
            } 
            // A null or non-bool value makes this unboxing cast throw.
            return !(bool)value; 
        } 

        public object ConvertBack(object value, Type targetType, 
          object parameter, System.Globalization.CultureInfo culture) 
        {
            // Converting back is not offered, so bindings that use this converter must be one-way.
            throw new NotSupportedException();
        }

        #endregion
    }
}
