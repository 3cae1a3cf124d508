/*
 * Converts between byte counts and size text such as "4.5 KB", with each unit 1024 times the one
 * below.
 */
using System;

namespace RawRecoveryWizard
{
    public class SizeConversion
    {
        /// <summary>
        /// Expects a number, one space and a unit of Bytes, KB, MB or GB; for example "4.5 KB"
        /// gives 4.5 * 1024 = 4608. Any other unit text gives 0.
        /// </summary>
        public static double Convert_Size_To_Bytes(string sizestring) // This function converts size to Bytes
        {
            string[] strarr = sizestring.Split(' ');
            double size = Convert.ToDouble(strarr[0]);

            if (strarr[1] == "MB")
            {
                return (size * 1024 * 1024);
            }
            else if (strarr[1] == "GB")
            {
                return (size * 1024 * 1024 * 1024);
            }
            else if (strarr[1] == "KB")
            {
                return (size * 1024);
            }
            else if (strarr[1] == "Bytes")
            {
                return size;
            }
            else
                return 0;
        }

        /// <summary>
        /// Uses the largest unit the size reaches; for example 6656 gives 6656 / 1024 = 6.5, shown
        /// as "6.5 KB". Zero is handled first because the ## format prints nothing for zero.
        /// </summary>
        public static string GB_MB_KB_String(double size)
        {
            if (size == 0)
            {
                return string.Format("0 Bytes");
            }
            else if (size < 1024)
            {
                return string.Format("{0:##.##} Bytes", size);
            }
            else if (size < (1024 * 1024))
            {
                return string.Format("{0:##.##} KB", size / 1024);
            }
            else if (size < (1024 * 1024 * 1024))
            {
                return string.Format("{0:##.##} MB", size / 1048576);
            }
            else if (size >= (1024 * 1024 * 1024))
            {
                return string.Format("{0:##.##} GB", size / 1073741824);
            }
            return string.Empty;
        }
    }
}
