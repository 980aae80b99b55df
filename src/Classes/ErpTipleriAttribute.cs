/*
 * Attribute that tags an ErpTipleri value with a list of supported version strings and a
 * description.
 */
using System;

namespace selveLin.Classes
{
    class ErpTipleriAttribute : Attribute
    {

        #region Properties

        private ErpTipleri _ErpType;

        public ErpTipleri ErpType
        {
            get
            {
                return _ErpType;
            }
            set
            {
                _ErpType = value;
            }
        }

        private String[] _VersionListesi;

        public String[] VersionListesi
        {
            get
            {
                return _VersionListesi;
            }
            set
            {
                _VersionListesi = value;
            }
        }

        /// <summary>
        /// Because of params, versions can be listed directly, as in [ErpTipleri("1", "2")]. With
        /// no arguments VersionListesi becomes an empty array, not null. ErpType and Aciklama can
        /// only be set as named arguments.
        /// </summary>
        public ErpTipleriAttribute(params String[]values)
        {
            VersionListesi = values;
        }

        /// <summary>
        /// Free description text, null unless set where the attribute is applied.
        /// </summary>
        private String _Aciklama;

        public String Aciklama
        {
            get { return _Aciklama; }
            set { _Aciklama = value; }
        }



        #endregion

    }
}
