/*
 * Turns location strings from two sources into a latitude, a longitude and an accuracy radius in
 * metres. Numbers are parsed with the invariant culture, so a dot is always the decimal separator.
 */
using System;
using System.Linq;
using System.Globalization; 

namespace Comet.ServiceUtils.Helpers
{
    public static class LocationHelper
    {
        #region Decoding
        public static bool TryDecodeULoggerLocationData(string locData, out int status, out double lat, out double lng, out int radius)
        {
            // Exception
            if(locData == null)
            {
                throw new ArgumentNullException();
            }


            // Set defaults
            lat = double.NaN;
            lng = double.NaN;
            status = int.MinValue;
            radius = 1;


            // Convert
            string[] ss = locData.Split(',');
            // Needs at least three comma-separated fields: status, latitude and longitude. Later
            // fields are ignored and radius stays 1. For example, "1,55.6,12.5" yields status 1
            // and returns true. A failed TryParse sets its output to 0, which replaces the
            // default.
            return (((ss.Length >= 3) && int.TryParse(ss[0], out status) && double.TryParse(ss[1], NumberStyles.Float, NumberFormatInfo.InvariantInfo, out lat)
                && double.TryParse(ss[2], NumberStyles.Float, NumberFormatInfo.InvariantInfo, out lng)));
        }




        public static bool TryDecodeLoraLocationData(
            string latitude, string longitude, int? rssi, int sf,
            out double lat, out double lng, out int radius
        )
        {
            int ConvKmToM(double v)
            {
                return Convert.ToInt32(1000 * v);
            }

            lat = double.NaN;
            lng = double.NaN;
            // The 17 km default (17000 m) is kept when the RSSI is missing or gives an estimate
            // outside the accepted range.
            radius = ConvKmToM(17);

            if (string.IsNullOrWhiteSpace(latitude) || string.IsNullOrWhiteSpace(longitude))
            {
                return false;
            }

            if (!double.TryParse(latitude, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out lat) ||
                !double.TryParse(longitude, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out lng))
            {
                return false;
            }

            // Decode radius from RSSI
            if (rssi.HasValue)
            {
                double k = sf;
                double r = rssi.Value;
                // Equals (3·sf − 16)(1 − 20/|rssi|). For sf 10 and rssi −100 this is 14 × 0.8 =
                // 11.2, so radius becomes 11200 m. Only results from 2 to 17 km replace the
                // default.
                double c = 3 * k - 16 - (3 * k - 16) / (Math.Abs(r) * 0.05);
                if (c >= 2 && c <= 17)
                {
                    radius = ConvKmToM(c);
                }
            }

            return true;
        }
        #endregion


        #region Constants
        public readonly static TimeSpan ULOGGER_ONLINE_MAX_AGE = TimeSpan.FromMinutes(5);
        public readonly static TimeSpan ULOGGER_HISTORY_MAX_ABS_TIMEDIF_BETWEEN_DATASAMPLE_AND_LOCATIONSAMPLE = TimeSpan.FromMinutes(5);
        #endregion
    }
}
