namespace App.Recovery
{
    using System;

    /// <summary>
    /// Times as ReiserFS keeps them: seconds since 1970-01-01 (UTC).
    /// </summary>
    internal class Class35
    {
        public static DateTime smethod_0(uint seconds)
        {
            return new DateTime(1970, 1, 1).AddSeconds(seconds);
        }
    }
}
