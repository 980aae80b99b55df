/*
 * Lets the user pick one firm from a drop-down when a login matches users of several firms, and
 * returns the pick through FirmaId. The constructor fills the list from the given users and the
 * entity context, then wires the buttons. OK stores the selected item's value and closes with
 * DialogResult.OK, while Cancel closes and leaves FirmaId at 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.Tools;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    /// <summary>
    /// Shown by the login when the same user name and password match users of several firms. The
    /// caller reads the chosen firm from FirmaId after OK.
    /// </summary>
    public class frmKullaniciGirisiFirmaSec : RadForm
    {
        private RadLabel lblFirma;
        private RadDropDownList drpFirmalar;
        private Panel pnlButton;
        private RadButton btnOK;
        private RadButton btnCancel;
        private IContainer components = null;

        /// <summary>
        /// Stays 0 unless OK is pressed with an item selected, so callers should check the dialog
        /// result before reading it.
        /// </summary>
        public int FirmaId = 0;

        public frmKullaniciGirisiFirmaSec(List<eF_Firma_Kullanicilari> kullanicilar, Entities eFinansEnt)
        {
            InitializeComponent();
            MaximizeBox = false;
            ThemeName = Ayarlar.SilverTheme;
            drpFirmalar.ThemeName = Ayarlar.SilverTheme;
            btnOK.ThemeName = Ayarlar.SilverTheme;
            btnCancel.ThemeName = Ayarlar.SilverTheme;
            drpFirmalar.DropDownStyle = Telerik.WinControls.RadDropDownStyle.DropDownList;

            // One entry per firm of the matching users: "Unvan (Vkn/Tckn)", value the firm id.
            foreach (eF_Firma_Kullanicilari kullanici in kullanicilar)
            {
                // Each user's Firma_Id is looked up separately. A user whose firm is not found
                // adds no entry, and two users of the same firm add that firm twice.
                eF_Firmalar firma = eFinansEnt.eF_Firmalar.FirstOrDefault(x => x.Id == kullanici.Firma_Id);
                if (firma != null)
                    drpFirmalar.Items.Add(new RadListDataItem(firma.Unvan + " (" + firma.Vkn_Tckn + ")", firma.Id));
            }
            // Preselects the first firm so OK works without touching the list. With no entries
            // nothing is selected, and OK only shows the warning.
            if (drpFirmalar.Items.Count > 0)
                drpFirmalar.SelectedIndex = 0;

            EventleriOlustur();
        }

        private void EventleriOlustur()
        {
            btnOK.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;
            // The hover colour is set on MouseMove and replaced by the base colour from
            // InitializeComponent on MouseLeave.
            Color leave = Color.FromArgb(0, 27, 88);
            Color move = Color.FromArgb(136, 23, 96);
            btnOK.MouseMove += (s, e) => { btnOK.BackColor = move; btnOK.Cursor = Cursors.Hand; };
            btnCancel.MouseMove += (s, e) => { btnCancel.BackColor = move; btnCancel.Cursor = Cursors.Hand; };
            btnOK.MouseLeave += (s, e) => { btnOK.BackColor = leave; };
            btnCancel.MouseLeave += (s, e) => { btnCancel.BackColor = leave; };

            btnOK.Click += (s, e) =>
            {
                if (drpFirmalar.SelectedItem == null)
                {
                    MessageBox.Show("Firma seçmelisiniz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The item value is the firm id stored when the list was filled, so converting it
                // gives back that int.
                FirmaId = Convert.ToInt32(drpFirmalar.SelectedItem.Value);
                DialogResult = DialogResult.OK;
            };
            btnCancel.Click += (s, e) => { DialogResult = DialogResult.Cancel; };
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblFirma = new RadLabel();
            this.drpFirmalar = new RadDropDownList();
            this.pnlButton = new Panel();
            this.btnOK = new RadButton();
            this.btnCancel = new RadButton();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            //
            // lblFirma
            //
            this.lblFirma.Font = new Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(162)));
            this.lblFirma.Location = new Point(12, 14);
            this.lblFirma.Name = "lblFirma";
            this.lblFirma.Size = new Size(42, 18);
            this.lblFirma.TabIndex = 0;
            this.lblFirma.Text = "Firma :";
            //
            // drpFirmalar
            //
            this.drpFirmalar.Location = new Point(70, 12);
            this.drpFirmalar.Name = "drpFirmalar";
            this.drpFirmalar.Size = new Size(400, 20);
            this.drpFirmalar.TabIndex = 1;
            //
            // pnlButton
            //
            this.pnlButton.Controls.Add(this.btnOK);
            this.pnlButton.Controls.Add(this.btnCancel);
            this.pnlButton.Dock = DockStyle.Bottom;
            this.pnlButton.Location = new Point(0, 46);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new Size(484, 24);
            this.pnlButton.TabIndex = 2;
            //
            // btnOK
            //
            this.btnOK.BackColor = Color.FromArgb(0, 27, 88);
            this.btnOK.Dock = DockStyle.Right;
            this.btnOK.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.btnOK.ForeColor = Color.White;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(90, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "Giriş";
            //
            // btnCancel
            //
            this.btnCancel.BackColor = Color.FromArgb(0, 27, 88);
            this.btnCancel.Dock = DockStyle.Right;
            this.btnCancel.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.btnCancel.ForeColor = Color.White;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "İptal";
            //
            // frmKullaniciGirisiFirmaSec
            //
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(484, 70);
            this.Controls.Add(this.lblFirma);
            this.Controls.Add(this.drpFirmalar);
            this.Controls.Add(this.pnlButton);
            this.Name = "frmKullaniciGirisiFirmaSec";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Firma Seçiniz";
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
