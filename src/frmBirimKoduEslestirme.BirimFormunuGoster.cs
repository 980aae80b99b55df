/*
 * Lets the user pick an ERP unit code for the selected row of the unit-matching grid.
 * ShowBirimForm reads the configured ERP name and the row's FaturaTuru value to choose a query. It
 * runs that query on the form's shared connection and transaction through a provider-specific data
 * adapter, then filters or trims the resulting codes and shows them in frmErpBirimSec. SqlDegeri
 * escapes the row's product code before it is spliced into the query text. BlockInput briefly
 * disables the form and pumps pending window messages before enabling it again.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using selveLin.Classes;
using FirebirdSql.Data.FirebirdClient;

namespace selveLin
{
    public partial class frmBirimKoduEslestirme : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Builds a query for the current grid row's ERP unit codes, keeps only codes carrying a
        /// "_1".."_6" slot suffix when the query adds one, and writes the user's pick back into the
        /// row.
        /// </summary>
        private void ShowBirimForm()
        {
            var dt = new DataTable();
            // The connection is typed dynamically, so the command comes from whichever provider
            // the form holds (Firebird, OLE DB or SQL Server), and every query below is plain text
            // for that provider.
            var cmd = ((dynamic)connection).CreateCommand();
            cmd.CommandType = CommandType.Text;
            if (Ayarlar.EfaturaErpAdi == ErpTipleri.Logo.ToString())
            {
                switch ((int)gvListe.CurrentRow.Cells["FaturaTuru"].Value)
                {
                    case 1:
                        // Logo tables are named per firm, so with firm code 001 this joins
                        // LG_001_ITEMS to LG_001_UNITSETL through the shared unit set reference
                        // and returns every unit line of the item.
                        cmd.CommandText += "select UNIT.CODE AS ErpBirimKod from LG_" + Ayarlar.EfaturaFirmaKodu + "_ITEMS S INNER JOIN LG_" + Ayarlar.EfaturaFirmaKodu + "_UNITSETL UNIT ON UNIT.UNITSETREF=S.UNITSETREF where S.CODE = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "'";
                        break;
                    case 2:
                        cmd.CommandText += "select UNIT.CODE AS ErpBirimKod from LG_" + Ayarlar.EfaturaFirmaKodu + "_SRVCARD S INNER JOIN LG_" + Ayarlar.EfaturaFirmaKodu + "_UNITSETL UNIT ON UNIT.UNITSETREF=S.UNITSETREF where S.CARDTYPE = 1 and S.CODE = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "'";
                        break;
                    case 3:
                        // This returns the fixed unit ADET as a single row when at least one
                        // matching card exists, and an empty table otherwise. The other TOP 1
                        // 'ADET' queries below work the same way.
                        cmd.CommandText = "select TOP 1 'ADET' AS ErpBirimKod from LG_" + Ayarlar.EfaturaFirmaKodu + "_DECARDS where CARDTYPE = 3 ";
                        break;
                    case 4:
                        cmd.CommandText += "select UNIT.CODE AS ErpBirimKod from LG_" + Ayarlar.EfaturaFirmaKodu + "_ITEMS S INNER JOIN LG_" + Ayarlar.EfaturaFirmaKodu + "_UNITSETL UNIT ON UNIT.UNITSETREF=S.UNITSETREF where S.CARDTYPE = 4 and S.CODE = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "'";
                        break;
                    case 5:
                        cmd.CommandText = "select TOP 1 'ADET' AS ErpBirimKod from MUHASEBE_HESAP_PLANI WITH (NOLOCK) order by muh_hesap_kod, muh_hesap_isim1 asc";
                        break;
                }
            }
            else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Mikro.ToString())
            {
                switch ((int)gvListe.CurrentRow.Cells["FaturaTuru"].Value)
                {
                    case 1:
                        // Each of the four unit slots on the stock card is read by its own select.
                        // The selects are joined with UNION, which also drops duplicates, so an
                        // item whose slots repeat a name shows that name once.
                        cmd.CommandText += "select top 1 sto_birim1_ad ErpBirimKod from STOKLAR where sto_kod = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "' union ";
                        cmd.CommandText += "select top 1 sto_birim2_ad ErpBirimKod from STOKLAR where sto_kod = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "' union ";
                        cmd.CommandText += "select top 1 sto_birim3_ad ErpBirimKod from STOKLAR where sto_kod = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "' union ";
                        cmd.CommandText += "select top 1 sto_birim4_ad ErpBirimKod from STOKLAR where sto_kod = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "'";
                        break;
                    case 2:
                        cmd.CommandText = "select TOP 1 'ADET' AS ErpBirimKod from HIZMET_HESAPLARI order by hiz_kod, hiz_isim asc";
                        break;
                    case 3:
                        cmd.CommandText = "select TOP 1 'ADET' AS ErpBirimKod from MASRAF_HESAPLARI order by his_kod, his_isim asc";
                        break;
                    case 4:
                        cmd.CommandText = "select TOP 1 'ADET' AS ErpBirimKod from DEMIRBASLAR order by dem_kod, dem_isim asc";
                        break;
                    case 5:
                        cmd.CommandText = "select TOP 1 'ADET' AS ErpBirimKod from MUHASEBE_HESAP_PLANI WITH (NOLOCK) order by muh_hesap_kod, muh_hesap_isim1 asc";
                        break;
                }
            }
            else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Netsis.ToString())
            {
                switch ((int)gvListe.CurrentRow.Cells["FaturaTuru"].Value)
                {
                    case 1:
                        // The slot number is appended to each unit name, so a stock whose second
                        // unit is KG yields KG_2. The filter after the query looks for this
                        // suffix.
                        cmd.CommandText += "select top 1 OLCU_BR1 + '_' + '1' ErpBirimKod from TBLSTSABIT where STOK_KODU = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "' union ";
                        cmd.CommandText += "select top 1 OLCU_BR2 + '_' + '2' ErpBirimKod from TBLSTSABIT where STOK_KODU = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "' union ";
                        cmd.CommandText += "select top 1 OLCU_BR3 + '_' + '3' ErpBirimKod from TBLSTSABIT where STOK_KODU = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "'";
                        break;
                    case 5:
                        cmd.CommandText = "select TOP 1 'ADET' AS ErpBirimKod from TBLMUPLAN WITH (NOLOCK)";
                        break;
                }
            }
            else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Zirve.ToString())
            {
                switch ((int)gvListe.CurrentRow.Cells["FaturaTuru"].Value)
                {
                    case 1:
                        cmd.CommandText += "select S.STB AS ErpBirimKod from STOKGEN S where S.STK = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "'";
                        break;
                    case 2:
                        cmd.CommandText = "select BIRIM as ErpBirimKod from GIDER where GIDERKOD = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "'";
                        break;
                    case 3:
                        cmd.CommandText = "select BIRIM as ErpBirimKod from GIDER where GIDERKOD = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "'";
                        break;
                }
            }
            else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Eta.ToString())
            {
                switch ((int)gvListe.CurrentRow.Cells["FaturaTuru"].Value)
                {
                    case 1:
                        // The five suffixed selects are wrapped in a derived table only so that
                        // the combined result can be sorted by code.
                        cmd.CommandText += "select ErpBirimKod from (";
                        cmd.CommandText += "select top 1 STKBIRIM + '_' + '1' ErpBirimKod from STKKART where STKKOD = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "' union ";
                        cmd.CommandText += "select top 1 STKBIRIM2 + '_' + '2' ErpBirimKod from STKKART where STKKOD = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "' union ";
                        cmd.CommandText += "select top 1 STKBIRIM3 + '_' + '3' ErpBirimKod from STKKART where STKKOD = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "' union ";
                        cmd.CommandText += "select top 1 STKBIRIM4 + '_' + '4' ErpBirimKod from STKKART where STKKOD = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "' union ";
                        cmd.CommandText += "select top 1 STKBIRIM5 + '_' + '5' ErpBirimKod from STKKART where STKKOD = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "'";
                        cmd.CommandText += ") as data order by data.ErpBirimKod asc";
                        break;
                    case 2:
                        cmd.CommandText = "select HIZBIRIM as ErpBirimKod from HIZMET where HIZKOD = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "'";
                        break;
                    case 3:
                        // A blank or null expense unit is shown as ADET instead of an empty code.
                        cmd.CommandText = "select case when isnull(MASBIRIM,'') = '' then 'ADET' else MASBIRIM end as ErpBirimKod from MASRAF where MASKOD = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "'";
                        break;
                }
            }
            else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Akinsoft.ToString())
            {
                switch ((int)gvListe.CurrentRow.Cells["FaturaTuru"].Value)
                {
                    case 1:
                        // The alias is quoted because Firebird turns unquoted identifiers to upper
                        // case, and the code below reads the column by its mixed-case name
                        // ErpBirimKod.
                        cmd.CommandText += "select S.BIRIMI AS \"ErpBirimKod\" from STOK S where S.STOKKODU = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "'";
                        break;
                }

            }
            else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Atiker.ToString())
            {
                switch ((int)gvListe.CurrentRow.Cells["FaturaTuru"].Value)
                {
                    case 1:
                        cmd.CommandText += "select S.OLCU_BIRIMI_KODU AS ErpBirimKod from TBLSTOKSB S where S.STOK_KODU = '" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "'";
                        break;
                }

            }
            else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Link.ToString())
            {
                if (Ayarlar.EfaturaErpVersiyon == ErpVersions.YeniNesilGenel.ToString())
                {
                    switch ((int)gvListe.CurrentRow.Cells["FaturaTuru"].Value)
                    {
                        case 1:
                            // Here the firm code serves as the schema that owns the STK005 table.
                            cmd.CommandText += "select S.STK005_Birim as ErpBirimKod from " + Ayarlar.EfaturaFirmaKodu + ".STK005 S where S.STK005_MalKodu='" + SqlDegeri(gvListe.CurrentRow.Cells["ErpUrunKodu"].Value) + "'";
                            break;
                    }
                }

            }
            // The command is attached to the form's current transaction so the read runs alongside
            // the form's other statements on the same connection.
            cmd.Transaction = (dynamic)transaction;
            dynamic adap = null;
            // The adapter type has to match the connection type, because each provider's adapter
            // takes its own command class.
            if (connection is FbConnection)
                adap = new FbDataAdapter(cmd);
            else if (connection is OleDbConnection)
                adap = new OleDbDataAdapter(cmd);
            else if (connection is SqlConnection)
                adap = new SqlDataAdapter(cmd);
            adap.Fill(dt);
            // Six suffixes are listed, while the queries above produce at most five. Codes are
            // matched against all six.
            var now = new { liste = new List<string> { "_1", "_2", "_3", "_4", "_5", "_6" } };
            // Only the Netsis and Eta stock card queries add the suffix; their rows are kept only
            // if the code contains one of the suffixes anywhere in the text, not just at the end.
            // The matches are collected into a list first, because rows cannot be removed while
            // the table is being enumerated.
            var sonekliMi = (Ayarlar.EfaturaErpAdi == ErpTipleri.Netsis.ToString() || Ayarlar.EfaturaErpAdi == ErpTipleri.Eta.ToString()) && (int)gvListe.CurrentRow.Cells["FaturaTuru"].Value == 1;
            // sonekliMi is false for every other ERP and invoice type, so nothing is removed in
            // those cases. When an empty slot makes the concatenated code null, its text has no
            // suffix and the row is dropped, while a row such as KG_2 is kept.
            var deleteRows = dt.AsEnumerable().Where(x => sonekliMi && !now.liste.Any(d => x["ErpBirimKod"].ToString().Contains(d))).ToList();
            for (var i = 0; i < deleteRows.Count; i++)
            {
                dt.Rows.Remove(deleteRows[i]);
            }
            if (Ayarlar.EfaturaErpAdi != ErpTipleri.Netsis.ToString())
            {
                foreach (DataRow dr in dt.AsEnumerable())
                {
                    // For every ERP except Netsis the suffixes are stripped, so an Eta row KG_1 is
                    // shown as KG. Netsis keeps KG_2, so the chosen code still names its slot.
                    // Replace removes these pairs wherever they occur in the text, not only at the
                    // end.
                    dr["ErpBirimKod"] = dr["ErpBirimKod"].ToString().Replace("_1", "").Replace("_2", "").Replace("_3", "").Replace("_4", "").Replace("_5", "").Replace("_6", "");
                }
            }

            // The picker receives the filtered table and exposes the chosen code through
            // erpBirimKod. When the dialog is cancelled, the row is left unchanged.
            var frm = new frmErpBirimSec(dt);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                gvListe.CurrentRow.Cells["ErpBirimKod"].Value = frm.erpBirimKod;
                // EndEdit commits the new cell value to the grid so that it is not left in an open
                // edit.
                gvListe.EndEdit();
            }
        }

        private static string SqlDegeri(object deger)
        {
            // Doubling each single quote keeps the value inside its SQL string literal, so O'NEIL
            // becomes O''NEIL.
            return Convert.ToString(deger).Replace("'", "''");
        }

        /// <summary>
        /// Keeps the form from taking mouse and keyboard input for the given time, so a click
        /// that opened the unit picker is not also taken by the grid underneath.
        /// </summary>
        private void BlockInput(TimeSpan sure)
        {
            Enabled = false;
            // Sleep blocks the UI thread for the whole span, so the form neither repaints nor
            // handles messages until it returns.
            System.Threading.Thread.Sleep(sure);
            // DoEvents processes the messages queued during the pause while the form is still
            // disabled. A disabled window does not receive mouse or keyboard input, so clicks and
            // keys from that span are not acted on.
            Application.DoEvents();
            Enabled = true;
        }
    }
}
