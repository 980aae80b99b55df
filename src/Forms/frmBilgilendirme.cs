/*
 * Shows a read-only window that lists invoice envelope status codes with their explanations. The
 * constructor first builds the layout, then fills an in-memory two-column DataTable with six fixed
 * rows, binds it to the grid, relabels the headers and sizes the columns and rows. The column
 * names used when adding rows must match the names looked up after binding.
 */
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.ComponentModel;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    public class frmBilgilendirme : RadForm
    {
        private Classes.GenisletilebilirRadGridView gvListe; 
        private System.ComponentModel.IContainer components = null;

        public frmBilgilendirme()
        {
            InitializeComponent();
            // The grid's theme can only be set after InitializeComponent, because that method
            // creates the grid.
            this.ThemeName = Ayarlar.SilverTheme;
            this.gvListe.ThemeName = Ayarlar.SilverTheme;

            // Both columns are strings: the code number and its short title share one cell, so the
            // first row's code cell begins with "1200".
            DataTable durumlar = new DataTable();
            durumlar.Columns.Add("DurumKodu", typeof(string));
            durumlar.Columns.Add("DurumAciklamasi", typeof(string));

         
            //durumlar
            DataRow durum = durumlar.NewRow();
            durum["DurumKodu"] = "1200 ZARF BAŞARIYLA İŞLENDİ";
            durum["DurumAciklamasi"] = "Zarf GIB kontrollerinden başarıyla geçmiş ve hata almamıştır. Alıcıya iletme süreci başlayacaktır. Sürecin devamı etmesi beklenmelidir.";
            durumlar.Rows.Add(durum);

            durum = durumlar.NewRow();
            durum["DurumKodu"] = "1210 DOKUMAN BULUNAN ADRESE GÖNDERİLEMEDİ";
            durum["DurumAciklamasi"] = "Zarf alıcıya ulaştırılamamıştır. GİB zarfı göndermeyi üç kere daha deneyecektir. Sürecin devamı etmesi beklenmelidir. Zarf durumunun 1215, 1220, 1230 ya da 1300 ‘e dönmesi beklenmelidir.";
            durumlar.Rows.Add(durum);

            durum = durumlar.NewRow();
            durum["DurumKodu"] = "1215 DOKÜMAN GÖNDERİMİ BAŞARISIZ. TEKRAR GÖNDERME SONLANDI";
            durum["DurumAciklamasi"] = "GIB ikişer saat arayla dört kez denemiş ancak zarf alıcıya teslim edilememiştir. Faturalar tekrar gönderilmelidir, aynı ETTN kullanılabilir.";
            durumlar.Rows.Add(durum);

            durum = durumlar.NewRow();
            durum["DurumKodu"] = "1220 HEDEFTEN SİSTEM YANITI GELMEDİ";
            durum["DurumAciklamasi"] = "Zarf GIB tarafından alıcıya gönderilmiştir. Alıcı kendi kontrollerini yapacak ve sistem yanıtı verecektir. Zarf durumunun 1230 ve ya 1300 durumuna dönmesi beklenmelidir. İki gün içerisinde işlem sonuçlanmazsa alıcı ile görüşülebilir.";
            durumlar.Rows.Add(durum);

            durum = durumlar.NewRow();
            durum["DurumKodu"] = "1230 HEDEFTEN SİSTEM YANITI BAŞARISIZ GELDİ";
            durum["DurumAciklamasi"] = "Alıcı zarfın işlenirken başarısız olduğuna dair bir cevap dönmüştür. Faturalar tekrar gönderilmelidir, aynı ETTN kullanılabilir.";
            durumlar.Rows.Add(durum);

            durum = durumlar.NewRow();
            durum["DurumKodu"] = "1300 BAŞARIYLA TAMAMLANDI";
            durum["DurumAciklamasi"] = "Zarf gönderimi tamamlanmıştır ve başarılıdır.";
            durumlar.Rows.Add(durum);

            // Binding creates grid columns named after the DataTable columns, so the indexer
            // lookups below depend on those exact names.
            this.gvListe.DataSource = durumlar;
            this.gvListe.Columns["DurumKodu"].HeaderText = "Durum Kodu";
            this.gvListe.Columns["DurumAciklamasi"].HeaderText = "Durum Kodu Açıklaması";

            // Columns are fitted to their content before each row gets a fixed 50-pixel height,
            // which users can't change because AllowRowResize is false.
            this.gvListe.BestFitColumns();
            foreach (GridViewRowInfo rr in this.gvListe.Rows)
            {
                rr.Height = 50;
            }
            // Rows[0] needs at least one bound row, which the six added rows guarantee.
            this.gvListe.Rows[0].IsCurrent = false;
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and only the base
        /// disposal runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// The BeginInit/EndInit pairs bracket the property setup. The grid fills the 1328x750
        /// client area and is read-only, with adding and deleting rows turned off.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.gvListe = new selveLin.Classes.GenisletilebilirRadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // gvListe
            // 
            this.gvListe.AutoScroll = true;
            this.gvListe.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.gvListe.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvListe.EnableCustomSorting = true;
            this.gvListe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvListe.ForeColor = System.Drawing.Color.Black;
            this.gvListe.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvListe.Location = new System.Drawing.Point(0, 0);
            this.gvListe.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            // 
            // gvListe.MasterTemplate
            // 
            this.gvListe.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
            this.gvListe.MasterTemplate.AllowAddNewRow = false;
            this.gvListe.MasterTemplate.AllowCellContextMenu = false;
            this.gvListe.MasterTemplate.AllowDeleteRow = false;
            this.gvListe.MasterTemplate.AllowRowResize = false;
            this.gvListe.MasterTemplate.EnableCustomSorting = true;
            this.gvListe.MasterTemplate.EnableFiltering = true;
            this.gvListe.MasterTemplate.EnableGrouping = false;
            this.gvListe.MasterTemplate.MultiSelect = true;
            this.gvListe.MasterTemplate.ShowGroupedColumns = true;
            this.gvListe.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvListe.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvListe.Name = "gvListe";
            this.gvListe.ReadOnly = true;
            this.gvListe.ShowCellErrors = false;
            this.gvListe.ShowRowErrors = false;
            this.gvListe.Size = new System.Drawing.Size(1328, 750);
            this.gvListe.TabIndex = 1;
            this.gvListe.UseCompatibleTextRendering = false;

            // 
            // frmBilgilendirme
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1328, 750);
            this.Controls.Add(this.gvListe);
            this.Name = "frmBilgilendirme";
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.Text = "Fatura Durum Kodları";
            ((System.ComponentModel.ISupportInitialize)(this.gvListe.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
