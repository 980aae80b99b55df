using System;
using System.ComponentModel;
using System.Reflection;

namespace selveLin.Classes
{
    /// <summary>
    /// Enum helpers: parsing a text to an enum and reading a member's description.
    /// </summary>
    public static class EnumHelper
    {
        /// <summary>
        /// Prefixes of the setting names under which the voucher rules and taxes of a connection
        /// are stored (Vergi_Alis_#code, #Kural_Alis_n#, ...).
        /// </summary>
        public enum EntKuralAyarAdi
        {
            [Description("Vergi_Alis_")]
            Vergi_Alis_,
            [Description("Vergi_Satis_")]
            Vergi_Satis_,
            [Description("#Kural_Alis_")]
            Kural_Alis_,
            [Description("#Kural_Satis_")]
            Kural_Satis_
        }

        /// <summary>
        /// Parses a member name or number, ignoring case, like Enum.TryParse.
        /// </summary>
        public static bool TryParse<T>(string value, out T result) where T : struct
        {
            return Enum.TryParse(value, true, out result);
        }

        /// <summary>
        /// The member's Description attribute, or its name when it has none.
        /// </summary>
        public static string GetDescription(Enum value)
        {
            FieldInfo field = value.GetType().GetField(value.ToString());
            DescriptionAttribute attribute = field == null ? null : field.GetCustomAttribute<DescriptionAttribute>();
            return attribute != null ? attribute.Description : value.ToString();
        }
    }
}
