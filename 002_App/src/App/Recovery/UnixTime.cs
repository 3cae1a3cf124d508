namespace App.Recovery
{
    using System;

    /// <summary>
    /// Times as ReiserFS keeps them: seconds since 1970-01-01 (UTC).
    /// </summary>
    internal class UnixTime
    {
        public static DateTime ToDateTime(uint seconds)
        {
            return new DateTime(1970, 1, 1).AddSeconds(seconds);
        }
    }
}
