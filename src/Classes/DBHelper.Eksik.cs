using selveLin.Tools;
using System.Collections.Generic;

namespace selveLin.Classes
{
    public partial class DBHelper
    {
        /// <summary>
        /// The older name of lanraVoEnt, still used by the list screens.
        /// </summary>
        public Entities eFinansEnt
        {
            get { return lanraVoEnt; }
            set { lanraVoEnt = value; }
        }

        #region Entegratörden sorgulama
        /// <summary>
        /// The list screens' "query from the integrator" actions: each runs the matching status
        /// sync for the given document ids, or for all pending documents when the list is null.
        /// </summary>
        public void GonderilenFaturalariXmleYaz(List<int> secilenBelgeIdListesi)
        {
            SistemiGuncelle sg = new SistemiGuncelle();
            sg.secilenBelgeIdListesi = secilenBelgeIdListesi;
            sg.eFaturaGidenFaturalariGuncelle();
            sg.eArsivGidenFaturalariGuncelle();
        }

        /// <summary>
        /// The incoming sync always fetches the XML of documents that have none, so the flag only
        /// names that.
        /// </summary>
        public void GelenFaturalariXmleYaz(List<int> secilenBelgeIdListesi, bool xmlleriAlinsinMi)
        {
            SistemiGuncelle sg = new SistemiGuncelle();
            sg.secilenBelgeIdListesi = secilenBelgeIdListesi;
            sg.eFaturaGelenFaturalariGuncelle();
        }

        public void GonderilenMakbuzlariXmleYaz(List<int> secilenBelgeIdListesi)
        {
            SistemiGuncelle sg = new SistemiGuncelle();
            sg.secilenBelgeIdListesi = secilenBelgeIdListesi;
            sg.eMMGidenFaturalariGuncelle();
            sg.eSMMGidenFaturalariGuncelle();
        }

        public void GonderilenIrsaliyeleriXmleYaz(List<int> secilenBelgeIdListesi)
        {
            SistemiGuncelle sg = new SistemiGuncelle();
            sg.secilenBelgeIdListesi = secilenBelgeIdListesi;
            sg.eIrsaliyeGidenIrsaliyeleriGuncelle();
        }

        public void GelenIrsaliyeleriXmleYaz(List<int> secilenBelgeIdListesi, bool xmlleriAlinsinMi)
        {
            SistemiGuncelle sg = new SistemiGuncelle();
            sg.secilenBelgeIdListesi = secilenBelgeIdListesi;
            sg.eIrsaliyeGelenIrsaliyeleriGuncelle();
        }
        #endregion
    }
}
