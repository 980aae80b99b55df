/*
 * Holds the shared state of a partial class: a product type, a firm record, an exception slot, the
 * firm's unit and currency code lists, a customer record, and four web service clients.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using selveLin.Tools;
using System.Web.Services;
// ReSharper disable InconsistentNaming

namespace selveLin.Classes
{
    public partial class BelgeIslemleri
    {
        public UrunTipleri urunTipi;
        public eF_Firmalar firma;
        public Exception exception;
        public List<eF_Firma_Birim_Kodlari> birimKodlari;
        public List<ef_Firma_Doviz_Kodlari> dovizKodlari;
        /// <summary>
        /// Private, unlike the other fields, so only this class's members can set it; it starts
        /// null.
        /// </summary>
        eF_Firma_Musterileri musteri;

        #region EF DLL'ler
        /// <summary>
        /// Each client field starts null and must be assigned before any call goes through it.
        /// </summary>
        public selveLin.eFaturaService.connectorService eFaturaService;
        public selveLin.eArsivService.EarsivWebService eArsivService;
        public selveLin.eMMService.MustahsilWebService eMMService;
        public selveLin.eSMMService.SerbestMeslekWebService eSMMService;
        #endregion
    }
}
