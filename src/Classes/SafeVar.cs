using System;

namespace selveLin.Classes
{
    /// <summary>
    /// Reads values of data rows and grid cells that may be null or DBNull.
    /// </summary>
    public static class SafeVar
    {
        /// <summary>
        /// The value as text; null and DBNull give an empty string.
        /// </summary>
        public static string GetString(object deger)
        {
            if (deger == null || deger == DBNull.Value)
                return string.Empty;
            return deger.ToString();
        }
    }
}
