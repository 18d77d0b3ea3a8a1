/*
 * Divides a value by 1000 and rounds it to four decimal places; the nullable overload returns 0
 * for null and otherwise passes the value to the non-nullable overload.
 */
namespace Dial.Weltarel.Data.Converter
{
    /// <summary>
    ///     Dieser Konverter wird verwendet, um numerische Daten zu konvertieren.
    /// </summary>
    public static class DxConverter
    {
        #region Methods

        public static double ConvertMmToDxScale(double? value)
        {
            if(!value.HasValue)
            {
                return 0;
            }
            
            return ConvertMmToDxScale(value.Value);
        }

        public static double ConvertMmToDxScale(double value)
        {
            // Example: 1234.56789 / 1000 = 1.23456789, which rounds to 1.2346; Math.Round rounds
            // exact midpoints to even by default.
            return System.Math.Round(value / 1000, 4);
        }

        #endregion
    }
}
