/*
 * Adds one public ListeTipleri field to the partial SistemiGuncelle class, so any code holding an
 * instance can read or set it.
 */
using Telerik.WinControls.UI;
using System.Resources;
using System.Windows.Forms;
using selveLin.Tools;
using selveLin.Classes;
using Telerik.WinControls;
using FirebirdSql.Data.FirebirdClient;
using selveLin.eSMMService;
using selveLin.eArsivService;
using System.Data.SqlClient;
using Ionic.Zip;
using System.Data.OleDb;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.Data;
using System.Xml.Serialization;

namespace selveLin.Classes
{
    public partial class SistemiGuncelle
    {
        /// <summary>
        /// Has no initializer, so it holds the default for ListeTipleri until a caller assigns it.
        /// </summary>
        public ListeTipleri belgeListesiTipi;
    }
}
