/*
 * Converts between byte counts and text of the form "number unit", using the 1024-based units
 * Bytes, KB, MB and GB.
 */
using System;

namespace Layout
{
    internal class SizeConverter
    {
        private static double megabyte = 1048576d;
        private static double gigabyte = 1073741824d;
        private static double kilobyte = 1024d;

        public SizeConverter()
        {
        }

        /// <summary>
        /// The input must be a number, one space, then a unit. With no space, parts[1] throws
        /// IndexOutOfRangeException, and the number is parsed with the current culture. For
        /// example, "1.5 MB" gives 1.5 × 1048576 = 1572864, and any other unit text gives 0.
        /// </summary>
        public static double ParseSize(string text)
        {
            string[] parts = text.Split(new char[] { ' ' });
            double value = Convert.ToDouble(parts[0]);
            if (parts[1] == "MB")
            {
                return value * megabyte;
            }
            if (parts[1] == "GB")
            {
                return value * gigabyte;
            }
            if (parts[1] == "KB")
            {
                return value * kilobyte;
            }
            if (parts[1] == "Bytes")
            {
                return value;
            }
            return 0d;
        }

        /// <summary>
        /// Picks the largest unit not above the value and prints at most two decimals, so a round
        /// trip through ParseSize can lose bytes. For example, 1000000 is below a megabyte, and
        /// 1000000 / 1024 = 976.5625 prints as "976.56 KB", which parses back to 999997.44.
        /// </summary>
        public static string FormatSize(double bytes)
        {
            if (bytes == 0d)
            {
                return string.Format("0 Bytes", new object[0]);
            }
            if (bytes < kilobyte)
            {
                return string.Format("{0:##.##} Bytes", bytes);
            }
            if (bytes < megabyte)
            {
                return string.Format("{0:##.##} KB", bytes / kilobyte);
            }
            if (bytes < gigabyte)
            {
                return string.Format("{0:##.##} MB", bytes / megabyte);
            }
            if (bytes >= gigabyte)
            {
                return string.Format("{0:##.##} GB", bytes / gigabyte);
            }
            return string.Empty;
        }
    }
}
