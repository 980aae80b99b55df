/*
 * Shows a caller-supplied DataTable in a read-only grid and returns the row the user picks. The
 * constructor binds the table and then wires the events in EventleriOlustur. Both the Seç button
 * and a cell double-click go through Sec, which refuses when no data row is current; otherwise it
 * stores the grid's current row in secilenRow and closes with OK. Cancel closes with
 * DialogResult.Cancel and leaves secilenRow null.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    /// <summary>
    /// Pick list of the setup wizard (SQL servers, databases, firm and period). The caller reads
    /// the chosen row from secilenRow after OK.
    /// </summary>
    public class frmKolayKurulumListe : RadForm
    {
        private RadGridView gvListe;
        private Panel pnlButton;
        private RadButton btnSec;
        private RadButton btnCancel;
        private IContainer components = null;

        /// <summary>
        /// Null until Sec succeeds; callers read the chosen cells through it after OK.
        /// </summary>
        public GridViewRowInfo secilenRow = null;

        public frmKolayKurulumListe(string baslik, DataTable liste)
        {
            InitializeComponent();
            Text = baslik;
            MaximizeBox = false;
            ThemeName = Ayarlar.SilverTheme;
            gvListe.ThemeName = Ayarlar.SilverTheme;
            btnSec.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;

            // Editing, adding and deleting are all turned off, so the list is only for picking a
            // row.
            gvListe.ReadOnly = true;
            gvListe.MasterTemplate.AllowAddNewRow = false;
            gvListe.MasterTemplate.AllowDeleteRow = false;
            gvListe.MasterTemplate.ShowRowHeaderColumn = false;
            gvListe.DataSource = liste;
            gvListe.MasterTemplate.BestFitColumns();

            EventleriOlustur();
        }

        private void EventleriOlustur()
        {
            btnSec.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;
            // The leave color equals the BackColor set in InitializeComponent, so hovering
            // switches a button to the move color and leaving restores its original look.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnSec.MouseMove += (s, e) => { btnSec.BackColor = move; btnSec.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };
            btnSec.MouseLeave += (s, e) => { btnSec.BackColor = leave; };
            btnCancel.MouseLeave += (s, e) => { btnCancel.BackColor = leave; };

            btnSec.Click += (s, e) => Sec();
            gvListe.CellDoubleClick += (s, e) => Sec();
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; };
        }

        private void Sec()
        {
            // A negative Index means the current row is not one of the bound data rows, so it is
            // refused just like a null row.
            if (gvListe.CurrentRow == null || gvListe.CurrentRow.Index < 0)
            {
                MessageBox.Show("Listeden seçim yapmalısınız!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            secilenRow = gvListe.CurrentRow;
            DialogResult = DialogResult.OK;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.gvListe = new RadGridView();
            this.pnlButton = new Panel();
            this.btnSec = new RadButton();
            this.btnCancel = new RadButton();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            //
            // gvListe
            //
            this.gvListe.Dock = DockStyle.Fill;
            this.gvListe.Location = new Point(0, 0);
            this.gvListe.Name = "gvListe";
            this.gvListe.Size = new Size(584, 327);
            this.gvListe.TabIndex = 0;
            //
            // pnlButton
            //
            this.pnlButton.Controls.Add(this.btnSec);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Dock = DockStyle.Bottom;
            this.pnlButton.Location = new Point(0, 327);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new Size(584, 24);
            this.pnlButton.TabIndex = 1;
            //
            // btnSec
            //
            this.btnSec.BackColor = Color.FromArgb(0, 27, 88);
            this.btnSec.Dock = DockStyle.Right;
            this.btnSec.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.btnSec.ForeColor = Color.White;
            this.btnSec.Name = "btnSec";
            this.btnSec.Size = new Size(90, 24);
            this.btnSec.TabIndex = 2;
            this.btnSec.Text = "Seç";
            //
            // btnCancel
            //
            this.btnCancel.BackColor = Color.FromArgb(0, 27, 88);
            this.btnCancel.Dock = DockStyle.Right;
            this.btnCancel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 24);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "İptal";
            //
            // frmKolayKurulumListe
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(584, 351);
            this.Controls.Add(this.gvListe);
            this.Controls.Add(this.pnlButton);
            this.Name = "frmKolayKurulumListe";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
