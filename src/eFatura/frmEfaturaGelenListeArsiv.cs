/*
 * Shows the archive of incoming e-invoices in a shared grid control and wires that control's menu
 * items to accept/reject responses, transfer to the configured ERP and open a document viewer. The
 * constructor first lets the grid control set itself up, then adds this form's handlers. When ERP
 * transfer is enabled for Logo (object mode) or Netsis, it logs in only if no session is stored
 * yet, and keeps the session in the static Ayarlar settings for later transfers. The transfer
 * handler picks an ERP class by comparing setting strings with enum names. For Mikro and Akinsoft
 * it then compares the version or connection type. Opening a document, by menu or double-click,
 * looks up a missing XML path in the database and refills the grid when the viewer records an
 * accept/reject status.
 */
using selveLin.Classes;
using selveLin.ErpClasses;
using selveLin.ErpClasses.Akinsoft;
using selveLin.Forms;
using selveLin.Tools;
using NetOpenX50;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace selveLin.eFatura
{
    public class frmEfaturaGelenListeArsiv : RadForm
    {
        /// <summary>
        /// Handlers reach inside this control by control name ("gvListe", "pnlProcessMain",
        /// "btnIslemler", "pnlDonem", "drpDonem"). The `as` casts give null on a mismatch, so
        /// renaming those controls makes the later member access throw.
        /// </summary>
        private ucCommonGrid ucEfaturaGelenListeArsiv;
        /// <summary>
        /// One context per form, built from the configured connection string and passed to every
        /// ERP transfer call and to each document viewer.
        /// </summary>
        private Entities lanraVoEnt = new Entities((Ayarlar.EntityConnectionString()));
        private IContainer components = null;

        public frmEfaturaGelenListeArsiv()
        {
            // The wait box stays up for the whole setup, ERP logins included; SetValues changes
            // its text just before a login starts.
            using (LutfenBekleyiniz waiting = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz..."))
            {
                InitializeComponent();
                ucEfaturaGelenListeArsiv.BelgeListesiTipi = ListeTipleri.EfaturaGelenListeArsiv;
                ucEfaturaGelenListeArsiv.EventleriOlustur();
                ucEfaturaGelenListeArsiv.FormuHazirla();
                EventleriOlustur();
                // Set after InitializeComponent, so it replaces the "ControlDefault" theme the
                // designer assigns.
                ThemeName = Ayarlar.SilverTheme;

                // Logo needs a live session only for direct object transfer. With XML export
                // turned on, no login happens here and the transfer handler does not pass the
                // session.
                if (Ayarlar.EfaturaErpAdi == ErpTipleri.Logo.ToString() && Ayarlar.EfaturalarinErpyeAktarilmasiAktifMi && !Ayarlar.LogoFaturalariXmlOlarakAktar)
                {
                    if (Ayarlar.unityApp == null)
                    {
                        waiting.SetValues("LOBJECTS.dll'ine bağlanılıyor, lütfen bekleyiniz...");
                        Logo _logo = new Logo();
                        Ayarlar.unityApp = _logo.Login();
                    }
                }
                else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Netsis.ToString() && Ayarlar.EfaturalarinErpyeAktarilmasiAktifMi)
                {
                    // Kernel and company are stored as a pair, but only the company is tested, so
                    // a stored company skips the login even if the kernel is null.
                    if (Ayarlar.sirket == null)
                    {
                        waiting.SetValues("NetOpenX50.dll'ine bağlanılıyor, lütfen bekleyiniz...");
                        Netsis netsis = new Netsis();
                        Tuple<NetOpenX50.Kernel, NetOpenX50.Sirket> netOpenXClasses = netsis.Login();
                        Ayarlar.kernel = netOpenXClasses.Item1;
                        Ayarlar.sirket = netOpenXClasses.Item2;
                    }
                }


            }




        }

        private void EventleriOlustur()
        {
            // The handlers below capture this grid and this split button, so every click acts on
            // whatever rows are selected at that moment.
            RadGridView gvDocumentList = ucEfaturaGelenListeArsiv.Controls["gvListe"] as RadGridView;
            var btnIslemler = ucEfaturaGelenListeArsiv.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;

            var rmiApplicationResponse = (btnIslemler.Items["rmiApplicationResponse"] as RadMenuItem);
            var rmiKabul = rmiApplicationResponse.Items["rmiKabul"];
            // A new frmEfaturaGelenListe is created on each click only to call its
            // response-building method on this grid; the instance is not shown here.
            rmiKabul.Click += delegate
            {
                frmEfaturaGelenListe _frm = new frmEfaturaGelenListe();
                _frm.FaturaCevabiniOlustur(gvDocumentList,eFaturaCevapKodlari.KabulEdildi);
            }; 
            

            var rmiRed = rmiApplicationResponse.Items["rmiRed"];
            rmiRed.Click += delegate
            {
                frmEfaturaGelenListe _frm = new frmEfaturaGelenListe();
                _frm.FaturaCevabiniOlustur(gvDocumentList, eFaturaCevapKodlari.Reddedildi);
            };

            var rmiSendToErp = btnIslemler.Items["rmiSendToErp"];
            // Ctrl+S also raises this click (shortcut set below). An ERP name that matches no
            // branch, or a Mikro version other than the two listed, does nothing and shows no
            // message.
            rmiSendToErp.Click += delegate (object s, EventArgs e)
            {
                if (!Ayarlar.EfaturalarinErpyeAktarilmasiAktifMi)
                {
                    MessageBox.Show("Erpye aktarılma ayarı kapalı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    if (Ayarlar.EfaturaErpAdi == ErpTipleri.Logo.ToString())
                    {
                        Logo _logo = new Logo();
                        // The XML path takes no session argument; the object path passes
                        // Ayarlar.unityApp as set in the constructor.
                        if (Ayarlar.LogoFaturalariXmlOlarakAktar)
                            _logo.FaturalariAktarXml(ucEfaturaGelenListeArsiv, lanraVoEnt, this, gvDocumentList);
                        else
                            _logo.FaturalariAktar(ucEfaturaGelenListeArsiv, lanraVoEnt, this, gvDocumentList, Ayarlar.unityApp);
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Mikro.ToString())
                    {
                        if (Ayarlar.EfaturaErpVersiyon == ErpVersions.MikroGenel.ToString())
                        {
                            Mikro _mikro = new Mikro();
                            _mikro.FaturalariAktar(ucEfaturaGelenListeArsiv, lanraVoEnt, this, gvDocumentList);
                        }
                        else if (Ayarlar.EfaturaErpVersiyon == ErpVersions.MikroV16.ToString())
                        {
                            MikroV16 _mikroV16 = new MikroV16();
                            _mikroV16.FaturalariAktar(ucEfaturaGelenListeArsiv, lanraVoEnt, this, gvDocumentList);
                        }
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Netsis.ToString())
                    {
                        Netsis _netsis = new Netsis();
                        // Uses the kernel and company stored by the constructor's Netsis login.
                        _netsis.FaturalariAktar(ucEfaturaGelenListeArsiv, lanraVoEnt, this, gvDocumentList, Ayarlar.kernel, Ayarlar.sirket);
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Zirve.ToString())
                    {
                        Zirve _zirve = new Zirve();
                        _zirve.FaturalariAktar(ucEfaturaGelenListeArsiv, lanraVoEnt, this, gvDocumentList);
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Eta.ToString())
                    {
                        Eta _eta = new Eta();
                        _eta.FaturalariAktar(ucEfaturaGelenListeArsiv, lanraVoEnt, this, gvDocumentList);
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Akinsoft.ToString())
                    {
                        // Firebird connection type goes to the Firebird class; any other
                        // connection type goes to the Akinsoft class.
                        if (Ayarlar.EfaturaErpBaglantiTipi == BaglantiTipleri.FirebirdConnection.ToString())
                        {
                            Firebird _akinsoft = new Firebird();
                            _akinsoft.FaturalariAktar(ucEfaturaGelenListeArsiv, lanraVoEnt, this, gvDocumentList);
                        }
                        else
                        {
                            Akinsoft _akinsoft = new Akinsoft();
                            _akinsoft.FaturalariAktar(ucEfaturaGelenListeArsiv, lanraVoEnt, this, gvDocumentList);
                        }
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Atiker.ToString())
                    {
                        Atiker _atiker = new Atiker();
                        _atiker.FaturalariAktar(ucEfaturaGelenListeArsiv, lanraVoEnt, this, gvDocumentList);
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Luca.ToString())
                    {
                        Telerik.WinControls.UI.RadDropDownList drpDonem =
                                       ucEfaturaGelenListeArsiv.Controls["pnlProcessMain"].Controls["pnlDonem"].Controls["drpDonem"] as RadDropDownList;

                        // The checks run left to right, so null DataSource or Items is caught
                        // before Count is read. Index 0 counts as no choice: with items loaded and
                        // SelectedIndex 0, only the warning appears.
                        if (drpDonem.DataSource == null || drpDonem.Items == null || drpDonem.Items.Count == 0 || drpDonem.SelectedIndex == 0)
                        {
                            MessageBox.Show("Dönem Seçmelisiniz!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                        else
                        {
                            Luca _luca = new Luca();
                            // The selected period value is passed as a string to the Luca voucher
                            // transfer.
                            _luca.AlisMuhasebeFisleriniAktar(ucEfaturaGelenListeArsiv, lanraVoEnt, this, gvDocumentList, drpDonem.SelectedValue.ToString());
                        }
                    }
                    else if (Ayarlar.EfaturaErpAdi == ErpTipleri.Mikrokom.ToString())
                    {
                        Mikrokom _mikrokom = new Mikrokom();
                        // Mikrokom gets the fixed "E-FATURA" argument instead of a chosen period.
                        _mikrokom.AlisMuhasebeFisleriniAktar(ucEfaturaGelenListeArsiv, lanraVoEnt, this, gvDocumentList, "E-FATURA");
                    }
                }
            };



            var rmiIrsaliyedenErpyeAktar = btnIslemler.Items["rmiIrsaliyedenErpyeAktar"];
            // Only Mikro is handled. Without braces the else-if pairs with the inner version test,
            // so every other ERP name falls through silently.
            rmiIrsaliyedenErpyeAktar.Click += delegate (object s, EventArgs e)
            {
                if (Ayarlar.EfaturaErpAdi == ErpTipleri.Mikro.ToString())
                    if (Ayarlar.EfaturaErpVersiyon == ErpVersions.MikroGenel.ToString())
                    {
                        Mikro _mikro = new Mikro();
                        _mikro.IrsaliyedenAktar(ucEfaturaGelenListeArsiv, lanraVoEnt, this, gvDocumentList);
                    }
                    else if (Ayarlar.EfaturaErpVersiyon == ErpVersions.MikroV16.ToString())
                    {
                        MikroV16 _mikroV16 = new MikroV16();
                        _mikroV16.IrsaliyedenAktar(ucEfaturaGelenListeArsiv, lanraVoEnt, this, gvDocumentList);
                    }
            };

            //Form ekranına basıldığında ctrl F tuşu ile filtreleme modu aktif edilir
            KeyDown += delegate (object s, KeyEventArgs e)
            {
                // This fires even while the grid has focus because KeyPreview is set to true in
                // InitializeComponent.
                if (e.Control)
                {
                    switch (e.KeyCode)
                    {
                        case Keys.F:
                            // Setting -1 makes GvDocumentList_MouseDoubleClick ignore
                            // double-clicks until the grid control sets the index again, so
                            // clicking into the filter row does not open a document.
                            ucEfaturaGelenListeArsiv.satirIndex = -1;
                            gvDocumentList.MasterView.TableFilteringRow.Cells["IrsaliyeNumarasi"].IsSelected = true;
                            gvDocumentList.MasterView.TableFilteringRow.Cells["IrsaliyeNumarasi"].BeginEdit();
                            break;
                    }
                }
            };

            ((btnIslemler.Items["rmiDownloadPdf"] as RadMenuItem)).Shortcuts.Clear();
            ((btnIslemler.Items["rmiDownloadPdf"] as RadMenuItem)).Shortcuts.Add(new Telerik.WinControls.RadShortcut(Keys.Control, Keys.N));
            ((btnIslemler.Items["rmiPrint"] as RadMenuItem)).Shortcuts.Clear();
            ((btnIslemler.Items["rmiPrint"] as RadMenuItem)).Shortcuts.Add(new Telerik.WinControls.RadShortcut(Keys.Control, Keys.P));
            ((btnIslemler.Items["rmiSendToErp"] as RadMenuItem)).Shortcuts.Clear();
            ((btnIslemler.Items["rmiSendToErp"] as RadMenuItem)).Shortcuts.Add(new Telerik.WinControls.RadShortcut(Keys.Control, Keys.S));

            // The double-click and the context-menu item below share the same viewer logic, but
            // only the double-click checks satirIndex.
            gvDocumentList.MouseDoubleClick += GvDocumentList_MouseDoubleClick;

            var rmiBelgeyiAc = ucEfaturaGelenListeArsiv.rcmBelgeIslemleri.Items["miBelgeyiAc"];
            rmiBelgeyiAc.Click += rmiBelgeyiAc_Click;



        }

        /// <summary>
        /// Opens the viewer for the first selected row. It needs a selected row and non-null
        /// FaturaProfili, CevapNotu, XmlDosyaYolu and XmlDosyaId cell values, because ToString is
        /// called on each of them.
        /// </summary>
        private void rmiBelgeyiAc_Click(object sender, EventArgs e)
        {
            RadGridView gvDocumentList =
                           ucEfaturaGelenListeArsiv.Controls["gvListe"] as RadGridView;
            GridViewRowInfo row = gvDocumentList.SelectedRows[0];
            string FaturaProfili = (row.Cells["FaturaProfili"].Value).ToString();
            string CevapNotu = (row.Cells["CevapNotu"].Value).ToString();
            frmBelgeyiGoster _frm = new frmBelgeyiGoster(ucEfaturaGelenListeArsiv.BelgeListesiTipi, FaturaProfili, CevapNotu);
            _frm.lanraVoEnt = lanraVoEnt;
            // Convert.ToInt32 turns a null Value into 0 rather than throwing.
            _frm.belgeId = Convert.ToInt32(row.Cells["Id"].Value);
            string xmlDosyaYolu = (row.Cells["XmlDosyaYolu"].Value).ToString();
            // Fallback for rows with a file id but no stored path. For a path of "" and an
            // XmlDosyaId of 42, one (42, ETTN) pair is sent, and Item2 of the first returned tuple
            // becomes the path. A row with both empty keeps the empty path.
            if (String.IsNullOrEmpty(xmlDosyaYolu) && !String.IsNullOrEmpty((row.Cells["XmlDosyaId"].Value).ToString()))
            {
                var liste =
                          GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> {
                    new Tuple<int, string> (Convert.ToInt32(row.Cells["XmlDosyaId"].Value),
                                            (row.Cells["EttnNumarasi"].Value).ToString()),
                });
                xmlDosyaYolu = liste[0].Item2;
            }

            _frm.xmlDosyaYolu = xmlDosyaYolu;

            _frm.ShowDialog();

            // A non-empty status means the viewer accepted or rejected the invoice, so the grid is
            // refilled to show the new state. Closing without a decision skips the reload.
            if (_frm.kabulRedDurumu.Length > 0)
            {
                ucEfaturaGelenListeArsiv.GridiDoldur();
            }

            // WinForms does not dispose a form shown with ShowDialog when it closes, so the viewer
            // is disposed here after its status has been read.
            _frm.Dispose();


        }

        private void GvDocumentList_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // satirIndex is -1 after Ctrl+F, which keeps double-clicks in the filter row from
            // opening a document.
            if (ucEfaturaGelenListeArsiv.satirIndex > -1)
            {
                RadGridView gvDocumentList =
                ucEfaturaGelenListeArsiv.Controls["gvListe"] as RadGridView;
                GridViewRowInfo row = gvDocumentList.SelectedRows[0];
                string FaturaProfili = (row.Cells["FaturaProfili"].Value).ToString();
                string CevapNotu = (row.Cells["CevapNotu"].Value).ToString();
                frmBelgeyiGoster _frm = new frmBelgeyiGoster(ucEfaturaGelenListeArsiv.BelgeListesiTipi, FaturaProfili, CevapNotu);
                _frm.lanraVoEnt = lanraVoEnt;
                _frm.belgeId = Convert.ToInt32(row.Cells["Id"].Value);
                string xmlDosyaYolu = (row.Cells["XmlDosyaYolu"].Value).ToString();
                if (String.IsNullOrEmpty(xmlDosyaYolu) && !String.IsNullOrEmpty((row.Cells["XmlDosyaId"].Value).ToString()))
                {
                    var liste =
                              GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> {
                    new Tuple<int, string> (Convert.ToInt32(row.Cells["XmlDosyaId"].Value),
                                            (row.Cells["EttnNumarasi"].Value).ToString()),
                });
                    xmlDosyaYolu = liste[0].Item2;
                }

                _frm.xmlDosyaYolu = xmlDosyaYolu;

                _frm.ShowDialog();

                // Same reload rule as the context-menu path: refill only when an accept/reject
                // status came back.
                if (_frm.kabulRedDurumu.Length > 0) ucEfaturaGelenListeArsiv.GridiDoldur();

                _frm.Dispose();
            }
        }

        /// <summary>
        /// Disposes the designer container, then the base form. The entity context field is not
        /// touched here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The visibility flags on the grid control decide which menu items exist for the user. ERP
        /// transfer, delivery-note transfer, accept/reject and remove-from-archive are visible;
        /// send-to-archive, cancel and send-response are hidden. KeyPreview lets the form's Ctrl+F
        /// handler see keys before the focused grid does.
        /// </summary>
        private void InitializeComponent()
        {
            this.ucEfaturaGelenListeArsiv = new selveLin.Tools.ucCommonGrid();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ucEfaturaGelenListeArsiv
            // 
            this.ucEfaturaGelenListeArsiv.BelgeListesiTipi = selveLin.Classes.ListeTipleri.EfaturaGelenListeArsiv;
            this.ucEfaturaGelenListeArsiv.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucEfaturaGelenListeArsiv.Location = new System.Drawing.Point(0, 0);
            this.ucEfaturaGelenListeArsiv.Margin = new System.Windows.Forms.Padding(2);
            this.ucEfaturaGelenListeArsiv.Name = "ucEfaturaGelenListeArsiv";
            this.ucEfaturaGelenListeArsiv.ShowApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListeArsiv.ShowCancelDocumentContextMenuItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaGelenListeArsiv.ShowCancelDocumentSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaGelenListeArsiv.ShowDigerIslemlerSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListeArsiv.ShowDuzenleApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaGelenListeArsiv.ShowErpDurumGuncelleButton = false;
            this.ucEfaturaGelenListeArsiv.ShowIrsaliyedenErpyeAktarSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListeArsiv.ShowKabulApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListeArsiv.ShowKayitlariGuncelleButton = true;
            this.ucEfaturaGelenListeArsiv.ShowOkunduSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaGelenListeArsiv.ShowOkunmadiSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaGelenListeArsiv.ShowOkunmamislariGosterCheckBox = false;
            this.ucEfaturaGelenListeArsiv.ShowProcessButton = true;
            this.ucEfaturaGelenListeArsiv.ShowRedApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListeArsiv.ShowRemoveFromArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListeArsiv.ShowSendDocumentResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaGelenListeArsiv.ShowSendToArchiveSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaGelenListeArsiv.ShowSendToErpSplitButtonItem = Telerik.WinControls.ElementVisibility.Visible;
            this.ucEfaturaGelenListeArsiv.ShowSilApplicationResponseSplitButtonItem = Telerik.WinControls.ElementVisibility.Hidden;
            this.ucEfaturaGelenListeArsiv.ShowYenidenGonderButton = false;
            this.ucEfaturaGelenListeArsiv.Size = new System.Drawing.Size(1120, 570);
            this.ucEfaturaGelenListeArsiv.TabIndex = 0;
            // 
            // frmEfaturaGelenListeArsiv
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1120, 570);
            this.Controls.Add(this.ucEfaturaGelenListeArsiv);
            this.KeyPreview = true;
            this.Name = "frmEfaturaGelenListeArsiv";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Gelen e-Faturalar Arşiv";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
