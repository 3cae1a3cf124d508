/*
 * Accepts a carved file only when half its offset span reaches 51,200 bytes, so spans under
 * 102,400 bytes fail.
 */
using Carving;

namespace Dialogs
{
    class FileSizeValidator
    {
        private static int minimumSize = 1024 * 50;
        public static bool IsLargeEnough(CarvedFile file)
        {
            double size = (file.EndOffset - file.StartOffset);
            if ((size / 2) < minimumSize)
                return false;
            return true;
        }
    }
}
