/*
 * Attribute that pairs a DosyaUzantilari value with a MIME code string, both set as named
 * arguments where it is applied.
 */
using System;

namespace selveLin.Classes
{
    class DosyaUzantilariAttribute : Attribute
    {
        private DosyaUzantilari _FileExtension;
        
        public DosyaUzantilari FileExtension
        {
            get
            {
                return _FileExtension;
            }
            set
            {
                _FileExtension = value;
            }
        }

        /// <summary>
        /// Kept as free text and not checked against the extension value.
        /// </summary>
        private string _MimeCode;

        public string MimeCode
        {
            get
            {
                return _MimeCode;
            }
            set
            {
                _MimeCode = value;
            }
        }
    }
}
