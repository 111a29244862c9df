/*
 * Extension methods that parse a string into a number, date or bool and fall back to a default
 * instead of throwing. Null, empty, malformed and out-of-range text all yield the default. The
 * one-argument forms use 0, false or DateTime.MinValue.
 */
using System;

public static class StringExtension
{
    #region To Int32
    public static int ToInt32(this string source)
    {
        return ToInt32(source, 0);
    }
    /// <summary>
    /// For example, "42" gives 42, while "4.2" or "99999999999" give the default because TryParse
    /// rejects them.
    /// </summary>
    public static int ToInt32(this string source, int defaultValue)
    {
        if (string.IsNullOrEmpty(source))
            return defaultValue;
        int iReturn;
        
        if (!int.TryParse(source, out iReturn))
        {
            iReturn = defaultValue;
        }
        return iReturn;
    }
    #endregion
    #region To Int64
    public static long ToLong(this string source)
    {
        return ToLong(source, 0);
    }
    public static long ToLong(this string source, long defaultValue)
    {
        if (string.IsNullOrEmpty(source))
            return defaultValue;
        long lngReturn;
        if (!long.TryParse(source, out lngReturn))
        {
            lngReturn = defaultValue;
        }
        return lngReturn;
    }
    #endregion
    #region To Short
    public static short ToShort(this string source)
    {
        return ToShort(source, 0);
    }
    /// <summary>
    /// Values outside the short range, such as "40000", return the default.
    /// </summary>
    public static short ToShort(this string source, short defaultValue)
    {
        if (string.IsNullOrEmpty(source))
            return defaultValue;
        short shtReturn;
        if (!short.TryParse(source, out shtReturn))
        {
            shtReturn = defaultValue;
        }
        return shtReturn;
    }
    #endregion
    #region To Decimal
    public static decimal ToDecimal(this string source)
    {
        return ToDecimal(source, 0);
    }
    /// <summary>
    /// Uses the current culture, so whether "1,5" or "1.5" is accepted depends on the device
    /// settings.
    /// </summary>
    public static decimal ToDecimal(this string source, decimal defaultValue)
    {
        if (string.IsNullOrEmpty(source))
            return defaultValue;
        decimal decValue;
        if (!decimal.TryParse(source, out decValue))
        {
            decValue = defaultValue;
        }
        return decValue;
    }
    #endregion
    #region To DateTime
    public static DateTime ToDateTime(this string source)
    {
        return ToDateTime(source, DateTime.MinValue);
    }
    /// <summary>
    /// Parses with the current culture's date formats, so the same text can succeed on one device
    /// and fall back on another.
    /// </summary>
    public static DateTime ToDateTime(this string source, DateTime defaultValue)
    {
        if (string.IsNullOrEmpty(source))
            return defaultValue;
        DateTime dtReturn;
        if (!DateTime.TryParse(source, out dtReturn))
        {
            dtReturn = defaultValue;
        }
        return dtReturn;
    }
    #endregion
    #region To Boolean
    public static bool ToBoolean(this string source)
    {
        return ToBoolean(source, false);
    }
    /// <summary>
    /// Only "true" and "false" are accepted, in any letter case and with surrounding spaces; "1" or
    /// "yes" yield the default.
    /// </summary>
    public static bool ToBoolean(this string source, bool defaultValue)
    {
        if (string.IsNullOrEmpty(source))
            return defaultValue;
        bool blnReturn;
        if (!bool.TryParse(source, out blnReturn))
        {
            blnReturn = defaultValue;
        }
        return blnReturn;
    }
    #endregion
}
