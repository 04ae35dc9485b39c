using System;
using System.Globalization;

namespace GlobalData
{
    /// <summary>
    /// Turns times into the text the program stores in its call and history tables.
    /// </summary>
    public static class DateTimeFormatConvertor
    {
        /// <summary>
        /// The general date and time of the current culture, to the second: the text that
        /// DateTime.ToString() gives and DateTime.Parse reads back, so times written here and
        /// elsewhere compare and subtract alike.
        /// </summary>
        public static string ConvertDateTimeToString(DateTime dateTime)
        {
            return dateTime.ToString("G", CultureInfo.CurrentCulture);
        }
    }
}
