/*
 * Converts values between the model's data types and their text in XML.
 */
using System;
using System.Globalization;
using System.Xml;

using FenteNor.Cafe.Model;

namespace FenteNor.Cafe.DataTypes
{
  public static class CafeConvert
  {
    /// <summary>
    /// Converts a value of sourceDataType in the technical form from to the model's dataType in
    /// the form to.
    /// </summary>
    public static object ToTechnicalDataType( object value, TechnicalDataType from, TechnicalDataType to, DataType sourceDataType, DataType dataType )
    {
      // XML text is first parsed as sourceDataType, then converted to dataType. For example, "42"
      // with Integer source and Decimal target becomes 42, then 42m.
      if( from == TechnicalDataType.DotNetXml && to == TechnicalDataType.System )
      {
        return ToValue( ToValue( value, DataType.String, sourceDataType ), sourceDataType, dataType );
      }
      if( from == TechnicalDataType.System && to == TechnicalDataType.DotNetXml )
      {
        // The reverse runs in the opposite order: the value goes from dataType to sourceDataType,
        // then to text.
        return ToValue( ToValue( value, dataType, sourceDataType ), sourceDataType, DataType.String );
      }
      return ToValue( value, sourceDataType, dataType );
    }

    public static object ToValue( object value, DataType fromDataType, DataType toDataType )
    {
      // A string with an unspecified source still passes on to parsing. Any other value is
      // returned unchanged.
      if( value == null || fromDataType == toDataType || toDataType == DataType.Unspecified || fromDataType == DataType.Unspecified && !( value is string ) )
      {
        return value;
      }
      if( toDataType == DataType.String )
      {
        return ToText( value );
      }
      string text = value as string;
      if( text != null )
      {
        // Empty text becomes null for every non-string target.
        return text.Length == 0 && toDataType != DataType.String ? null : FromText( text, toDataType );
      }
      // Non-text values are converted directly. The Date and DateTimeUtc casts throw
      // InvalidCastException unless the value is a DateTime, and ToUniversalTime treats an
      // unspecified kind as local time.
      switch( toDataType )
      {
        case DataType.Integer:
        case DataType.Duration: return Convert.ToInt32( value, CultureInfo.InvariantCulture );
        case DataType.Decimal: return Convert.ToDecimal( value, CultureInfo.InvariantCulture );
        case DataType.Boolean: return Convert.ToBoolean( value, CultureInfo.InvariantCulture );
        case DataType.Date: return ( (DateTime)value ).Date;
        case DataType.DateTimeUtc: return ( (DateTime)value ).ToUniversalTime();
        default: return value;
      }
    }

    private static string ToText( object value )
    {
      if( value is bool ) return XmlConvert.ToString( (bool)value );
      // RoundtripKind keeps the kind: a UTC time ends in "Z", a local time carries its offset, and
      // an unspecified time has neither.
      if( value is DateTime ) return XmlConvert.ToString( (DateTime)value, XmlDateTimeSerializationMode.RoundtripKind );
      if( value is TimeSpan ) return ( (TimeSpan)value ).ToString( "c", CultureInfo.InvariantCulture );
      // Enums are IFormattable too, so this check must come first to keep their names.
      if( value is Enum ) return value.ToString();
      IFormattable formattable = value as IFormattable;
      return formattable != null ? formattable.ToString( null, CultureInfo.InvariantCulture ) : value.ToString();
    }

    private static object FromText( string text, DataType dataType )
    {
      switch( dataType )
      {
        // Lowercasing lets "True" parse. XmlConvert.ToBoolean accepts "true", "false", "1" and
        // "0", and throws FormatException otherwise.
        case DataType.Boolean: return XmlConvert.ToBoolean( text.ToLowerInvariant() );
        case DataType.Integer:
        // int.Parse uses the Integer style, so group separators throw FormatException and values
        // too large throw OverflowException.
        case DataType.Duration: return int.Parse( text, CultureInfo.InvariantCulture );
        case DataType.Decimal: return decimal.Parse( text, CultureInfo.InvariantCulture );
        case DataType.Date:
        case DataType.DateTime:
        // A Date is not cut to midnight here.
        case DataType.DateTimeUtc: return XmlConvert.ToDateTime( text, XmlDateTimeSerializationMode.RoundtripKind );
        case DataType.Time: return TimeSpan.Parse( text, CultureInfo.InvariantCulture );
        case DataType.VersionNumber:
          ModelVersionNumber versionNumber = new ModelVersionNumber();
          versionNumber.Parse( text );
          return versionNumber;
        default: return text;
      }
    }
  }
}
