/*
 * Loads the receipts the ERP returns for a date range into a master grid, with their lines in a
 * child template linked by FaturaNumarasi, and lets the user tick receipts, set codes and designs,
 * preview one receipt and send the ticked ones. The constructor creates the controls, sets today's
 * range on the pickers, wires every handler and then does the first load; the search button
 * repeats that load with the current range. Tick state lives in the Secili column of the master
 * DataTable: the row checkbox, the Space key and the header checkbox all write there, and the
 * fireCheckBox flag keeps programmatic header changes from rewriting every row. Preview and send
 * both pass the rows, the line DataTable and the unit and currency code lists from the last load
 * to a new BelgeIslemleri and call eSMMFaturalariGonder; preview sets belgeyiGoster to true and
 * asks for a PDF, while send runs on a worker task and uses Invoke for grid updates.
 */
using selveLin.Classes;
using selveLin.eSMMService;
using selveLin.Forms;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.UI.Data;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.UI.Localization;

namespace selveLin.eSMM
{
    /// <summary>
    /// e-SMM (freelance receipt) send page: lists the receipts the ERP query returns for the
    /// date range with their lines, edits codes and designs, previews and sends them. It follows
    /// frmEmm; e-SMM has no XML folder mode.
    /// </summary>
    public partial class frmEsmm : RadForm
    {
        /// <summary>
        /// Time of day captured when a date picker's popup opens and written back when it closes,
        /// so choosing a day in the calendar keeps the time the picker already had. Both pickers
        /// share these fields; each Opening overwrites them before its matching Closed reads them.
        /// </summary>
        int saat = 0, dakika = 0, saniye = 0;
        /// <summary>
        /// Row index of the last cell click, or -1 when the click hit a header or other non-data
        /// row; the right-click menu and FaturayiAc do nothing while it is -1.
        /// </summary>
        int satirIndex = -1;
        /// <summary>
        /// Set by GridiDoldur; its string form is the key under which column layouts are saved and
        /// loaded.
        /// </summary>
        ListeTipleri belgeListesiTipi;
        /// <summary>
        /// Unit and currency code lists for the session company, reloaded by each FormuHazirla call
        /// and passed as they are to every BelgeIslemleri used for preview and send.
        /// </summary>
        List<eF_Firma_Birim_Kodlari> birimKodlari = new List<eF_Firma_Birim_Kodlari>();
        List<ef_Firma_Doviz_Kodlari> dovizKodlari = new List<ef_Firma_Doviz_Kodlari>();
        /// <summary>
        /// While false, the header checkbox's CheckStateChanged handler writes nothing to the rows.
        /// Code that sets cbTumunuSec.Checked itself clears this flag first and sets it back
        /// afterwards, so bringing the header into line never ticks or unticks every row.
        /// </summary>
        bool fireCheckBox = true;
        private System.ComponentModel.IContainer components = null;
        private RadButton btnFaturalariGonder;
        private RadGroupBox gbErpDocument;
        private RadButton btnAra;
        private RadDateTimePicker dtpIssueDateEndTime;
        private RadLabel lblOrderShipmentEndDate;
        private RadLabel lblOrderShipmentStartDate;
        private RadDateTimePicker dtpIssueDateStartTime;
        private RadButton btnGorunumuKaydet;
        private RadContextMenu rcmFaturaIslemleri;
        private RadMenuItem rmiFaturayiAc;
        private GenisletilebilirRadGridView gvListe;
        private RadPanel pnlKayitBilgisi;
        private RadMenuItem rmiVergiIstisnaMuafiyetKoduGir;
        private RadContextMenu rcmFaturaDetayIslemleri;
        private RadMenuItem rmiOtvVergiTipiniDegistir;
        private RadMenuItem rmiKalemVergiIstisnaMuafiyetKoduGir;
        private RadLabel lblBilgilendirme;
        private System.Windows.Forms.ProgressBar pbBilgilendirme;
        private RadMenuItem rmiIhracKayitliKodGir;
        private RadMenuItem rmiDizaynSec;
        private RadMenuItem rmiFaturaDurumunuGoster;
        private RadCheckBox cbTumunuSec;
        private RadButton btnEsmmKalanKontor;
        /// <summary>
        /// The call order matters: the controls must exist before TakvimleriAyarla sets the picker
        /// values, and FormuHazirla reads those values, so the first load always uses today's
        /// range.
        /// </summary>
        public frmEsmm()
        {
            InitializeComponent();
            TakvimleriAyarla();
            EventleriOlustur();
            FormuHazirla();
            this.ThemeName = Ayarlar.SilverTheme; gvListe.ThemeName = Ayarlar.SilverTheme; rcmFaturaIslemleri.ThemeName = Ayarlar.SilverTheme; cbTumunuSec.ThemeName = Ayarlar.SilverTheme;
            // Theming covers only the RadButton and RadDateTimePicker children of the group box;
            // its labels keep their default theme.
            foreach (var item in gbErpDocument.Controls)
            {
                var ctrl = item as RadButton;
                if (ctrl != null)
                    ctrl.ThemeName = Ayarlar.SilverTheme;
                var ctrl2 = item as RadDateTimePicker;
                if (ctrl2 != null)
                    ctrl2.ThemeName = Ayarlar.SilverTheme;
            }
        }
        /// <summary>
        /// Attaches every handler on the form. It runs once from the constructor; a second call
        /// would attach each handler again and run each action twice.
        /// </summary>
        void EventleriOlustur()
        {
            // Borders are hidden so the hover colours set below make up the whole look of these
            // buttons. MouseMove applies the hover colour and hand cursor on every pointer move,
            // and MouseLeave restores the resting colour.
            btnAra.ButtonElement.ShowBorder = false; btnGorunumuKaydet.ButtonElement.ShowBorder = false; btnFaturalariGonder.ButtonElement.ShowBorder = false; btnEsmmKalanKontor.ButtonElement.ShowBorder = false;
            var leave = System.Drawing.Color.FromArgb(0, 27, 88); var move = System.Drawing.Color.FromArgb(136, 23, 96);
            btnAra.MouseMove += (s, e) => { btnAra.BackColor = move; btnAra.Cursor = Cursors.Hand; };
            btnGorunumuKaydet.MouseMove += (s, e) => { btnGorunumuKaydet.BackColor = move; btnGorunumuKaydet.Cursor = Cursors.Hand; };
            btnFaturalariGonder.MouseMove += (s, e) => { btnFaturalariGonder.BackColor = move; btnFaturalariGonder.Cursor = Cursors.Hand; };
            btnEsmmKalanKontor.MouseMove += (s, e) => { btnEsmmKalanKontor.BackColor = move; btnEsmmKalanKontor.Cursor = Cursors.Hand; };
            btnAra.MouseLeave += (s, e) => { btnAra.BackColor = leave; };
            btnGorunumuKaydet.MouseLeave += (s, e) => { btnGorunumuKaydet.BackColor = leave; };
            btnFaturalariGonder.MouseLeave += (s, e) => { btnFaturalariGonder.BackColor = leave; };
            btnEsmmKalanKontor.MouseLeave += (s, e) => { btnEsmmKalanKontor.BackColor = leave; };
            // A search reloads the code lists and the receipts for whatever range the pickers show
            // at that moment.
            btnAra.Click += (s, e) => { FormuHazirla(); };
            // The remaining-credit lookup on Load runs on a worker task so the form can show
            // without waiting for it. CheckForIllegalCrossThreadCalls is a static Control
            // property, so setting it to false turns off the cross-thread access check for every
            // control in the process, which lets the helper update the button from the worker
            // thread.
            this.Load += (s, e) => { Task.Factory.StartNew(() => { CheckForIllegalCrossThreadCalls = false; GenelMethodlar.KontorMbBilgisiGetir(btnEsmmKalanKontor, this); }); };
            // The button runs the same lookup on the UI thread, so the form stays blocked until
            // the lookup returns.
            btnEsmmKalanKontor.Click += (s, e) => { GenelMethodlar.KontorMbBilgisiGetir(btnEsmmKalanKontor, this); };
            // A checkbox edit is written straight to the DataTable row with the same Id. The
            // header checkbox is then brought into line.
            gvListe.ValueChanging += (s, e) =>
            {
                // Only edits made with a checkbox editor in the Secili column of a master data row
                // are handled. e.NewValue is the value about to be committed, which is why it is
                // passed on instead of being read back from the cell.
                if ((s is RadCheckBoxEditor) && gvListe.MasterTemplate.CurrentColumn.FieldName == "Secili" && gvListe.MasterTemplate.CurrentRow.Index != -1)
                {
                    // The DataTable row is found by its Id key rather than by grid position, so
                    // the write still reaches the right row when the grid is sorted or filtered.
                    var rowCopy = (gvListe.MasterTemplate.DataSource as DataTable).AsEnumerable()
                                                                               .Where(c => c.Field<int>("Id") == (int)gvListe.MasterTemplate.CurrentRow.Cells["Id"].Value)
                                                                               .FirstOrDefault();
                    rowCopy["Secili"] = (bool)e.NewValue;
                    SetCheckBoxCheckedState((bool)e.NewValue);
                }
            };
            // A right-click picks a menu from the current cell's row. A row whose parent is a data
            // row is a line in the child template and gets the line menu; a master row gets the
            // receipt menu. The -60/-17 offsets place the menu just left of and above the pointer.
            gvListe.MouseUp += (s, e) =>
            {
                if (satirIndex > -1 && gvListe.CurrentCell != null && e.Button == MouseButtons.Right)
                {
                    if (gvListe.CurrentCell.Parent != null && gvListe.CurrentCell.RowInfo.Parent is GridViewDataRowInfo)
                    {
                        rcmFaturaDetayIslemleri.Show((MousePosition.X) - 60, (MousePosition.Y) - 17);
                    }
                    else
                    {
                        rcmFaturaIslemleri.Show((MousePosition.X) - 60, (MousePosition.Y) - 17);
                    }
                }
            };
            // Header and filter rows report a negative RowIndex, which resets the stored index to
            // -1.
            gvListe.CellClick += (s, e) => { if (e.RowIndex >= 0) { satirIndex = e.RowIndex; } else { satirIndex = -1; } };
            // A double-click anywhere in the grid requests a preview; FaturayiAc itself checks
            // that a master data row was clicked.
            gvListe.MouseDoubleClick += (s, e) => { FaturayiAc(); };
            rmiFaturayiAc.Click += (s, e) => { FaturayiAc(); };
            rmiDizaynSec.Click += (s, e) => { DizaynSec(); };
            rmiIhracKayitliKodGir.Click += (s, e) => { IhracKayitliKodGir(); };
            rmiVergiIstisnaMuafiyetKoduGir.Click += (s, e) => { VergiIstisnaMuafiyetKoduGir(); };
            // The line-level exemption menu opens the reason dialog in line mode (true) and
            // applies only the first space-separated token of the chosen text, so "ABC
            // description" becomes "ABC". The dialog's two flags pick the scope in
            // FaturaDetayIslemleri.
            rmiKalemVergiIstisnaMuafiyetKoduGir.Click += (s, e) =>
            {
                var frm = new frmVergiIstisnaMuafiyetSebebi(true);
                if (frm.ShowDialog() == DialogResult.OK)
                    FaturaDetayIslemleri(frm.tumSatirlaraUygula, frm.seciliSatirlaraUygula, frm.secilenVergiIstisnaMuafiyetKodu.Split(' ')[0], "VergiIstisnaMuafiyetKodu");
            };
            // Same flow as above for the line tax type: the first token of the chosen text is
            // written to the OtvVergiKodu column.
            rmiOtvVergiTipiniDegistir.Click += (s, e) =>
            {
                var frm = new frmOtvVergiTipi();
                if (frm.ShowDialog() == DialogResult.OK)
                    FaturaDetayIslemleri(frm.tumSatirlaraUygula, frm.seciliSatirlaraUygula, frm.secilenOtvVergiTipi.Split(' ')[0], "OtvVergiKodu");
            };
            // Reads the first selected master row. An empty BelgeDurumAciklamasi means the receipt
            // has not been sent yet; any other text is shown in frmHatayiGoster, which is disposed
            // once it closes.
            rmiFaturaDurumunuGoster.Click += (s, e) =>
            {
                var kayit = gvListe.MasterTemplate.SelectedRows[0];
                if (kayit != null)
                {
                    var gonderimDurumu = kayit.Cells["BelgeDurumAciklamasi"].Value.ToString();
                    if (string.IsNullOrEmpty(gonderimDurumu))
                    {
                        MessageBox.Show("Gönderilmeyi bekliyor", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    var frm = new frmHatayiGoster(gonderimDurumu);
                    frm.ShowDialog();
                    frm.Dispose();
                }
            };
            // Space toggles Secili on the current master row directly in the DataTable, found by
            // Id; line rows, whose parent is a data row, are ignored. Unlike the checkbox editor
            // path, this does not call SetCheckBoxCheckedState, so the header checkbox keeps its
            // state.
            gvListe.KeyDown += (s, e) =>
            {
                DataRow rowCopy;
                if (e.KeyCode == Keys.Space && gvListe.CurrentRow.Index != -1 && !(gvListe.CurrentRow.Parent is GridViewDataRowInfo))
                {
                    rowCopy = (gvListe.DataSource as DataTable).AsEnumerable()
                                                               .Where(c => c.Field<int>("Id") == (int)gvListe.CurrentRow.Cells["Id"].Value)
                                                               .FirstOrDefault();
                    if ((bool)rowCopy["Secili"])
                    {
                        rowCopy["Secili"] = false;
                    }
                    else
                    {
                        rowCopy["Secili"] = true;
                    }
                }
            };
            // Saves the grid's current column layout under the belgeListesiTipi key, the same key
            // GridiDoldur loads with.
            btnGorunumuKaydet.Click += (s, e) => { GridKolonAyarlari.SaveColumn(ref gvListe, belgeListesiTipi.ToString()); };
            btnFaturalariGonder.Click += (s, e) =>
            {
                // The ticked set is read from the DataTable rather than from grid rows, so ticked
                // receipts hidden by a grid filter are still sent.
                var faturalar = (gvListe.MasterTemplate.DataSource as DataTable).Select("Secili = True").ToList();
                if (faturalar == null || faturalar.Count == 0)
                {
                    MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // The entity context is created on the UI thread before the confirmation prompt
                // and is captured by the worker task below.
                var lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
                if (DialogResult.Yes == MessageBox.Show("Faturalar gönderilecek emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // The send runs on a worker task. The form is disabled at the start so nothing
                    // else can run alongside it, and each exit path enables it again: the service
                    // failure return, the normal end and the catch block.
                    Task.Factory.StartNew(() =>
                    {
                        CheckForIllegalCrossThreadCalls = false;
                        Invoke(new MethodInvoker(delegate { Enabled = false; lblBilgilendirme.Text = "Webservice bağlantısı kontrol ediliyor"; }));
                        Classes.BelgeIslemleri belgeIslemleri = null;
                        eSMMService.SerbestMeslekWebService eSMMService = null;
                        try
                        {
                            // If the service cannot be obtained, the task re-enables the form,
                            // logs the error and returns before any receipt is processed.
                            eSMMService = GenelMethodlar.eSMMServisGetir();
                        }
                        catch (Exception ex)
                        {
                            Invoke(new MethodInvoker(delegate { Enabled = true; lblBilgilendirme.Text = "Webservice bağlantısı sağlanamadı!"; }));
                            Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", ex);
                            return;
                        }
                        Invoke(new MethodInvoker(delegate { lblBilgilendirme.Text = "İşlem başlıyor"; }));
                        try
                        {
                            DataTable belgeDetaylari = null;
                            // The whole line table is passed on, not only the lines of the ticked
                            // receipts; the receipts themselves come from the ticked DataRows in
                            // belgeler.
                            belgeDetaylari = gvListe.Templates[0].DataSource as DataTable;
                            belgeIslemleri = new Classes.BelgeIslemleri();
                            belgeIslemleri.eSMMService = eSMMService;
                            belgeIslemleri.lanraVoEnt = lanraVoEnt;
                            belgeIslemleri.firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                            belgeIslemleri.birimKodlari = birimKodlari;
                            belgeIslemleri.dovizKodlari = dovizKodlari;
                            belgeIslemleri.belgeler = faturalar;
                            belgeIslemleri.belgeDetaylari = belgeDetaylari;
                            // belgeyiGoster = false is what separates a real send from the preview
                            // in FaturayiAc, which runs the same method with true and no service.
                            // frmMessage lets BelgeIslemleri report through this form.
                            belgeIslemleri.belgeyiGoster = false;
                            belgeIslemleri.frmMessage = this;
                            List<int> basariliSatirlar = null; 
                            // Returns the Ids of the master rows that were sent. Those rows are
                            // removed from the grid, and HataliSatirlariBoya then paints the rows
                            // left with a status text. For example, if Ids 3, 5 and 7 are ticked
                            // and 3 and 7 succeed, only row 5 remains, shown in red if it carries
                            // a status text.
                            basariliSatirlar = belgeIslemleri.eSMMFaturalariGonder("");
                            // On this worker task InvokeRequired is true once the grid has a
                            // handle, so the removal goes through Invoke; the else branch covers a
                            // call already on the UI thread.
                            if (gvListe.InvokeRequired)
                            {
                                gvListe.Invoke(new MethodInvoker(delegate
                                {
                                    for (int i = 0; i < basariliSatirlar.Count; i++)
                                    {
                                        gvListe.Rows.Remove(gvListe.Rows.Where(x => (int)x.Cells["Id"].Value == basariliSatirlar[i]).FirstOrDefault());
                                    }
                                    HataliSatirlariBoya();
                                }));
                            }
                            else
                            {
                                for (int i = 0; i < basariliSatirlar.Count; i++)
                                {
                                    gvListe.Rows.Remove(gvListe.Rows.Where(x => (int)x.Cells["Id"].Value == basariliSatirlar[i]).FirstOrDefault());
                                }
                                HataliSatirlariBoya();
                            }                          
                            // The summary is rebuilt from the rows still listed. For example, two
                            // rows with OdenecekTutar 100.5 and 20 give a count of 2 and a total
                            // of 120.5 formatted with two decimals in the current culture's N2
                            // style.
                            gvListe.Invoke(new MethodInvoker(delegate
                            {
                                var rows = gvListe.Rows;
                                if (rows != null && rows.Count() > 0)
                                    pnlKayitBilgisi.Text = rows.Count() + " adet fatura listelendi [ Toplam ödenecek tutar : " + rows.Sum(x => (decimal)x.Cells["OdenecekTutar"].Value).ToString("N2") + " ]";
                                else
                                {
                                    this.gvListe.TableElement.Text = "Listelenecek fatura bulunamadı!";
                                    pnlKayitBilgisi.Text = "Listelenecek fatura bulunamadı!";
                                }
                                lblBilgilendirme.Text = "%100 işlem tamamlandı";
                            }));
                            // The completion message is shown from the worker thread, and the form
                            // is only enabled again after the user closes it.
                            MessageBox.Show("Fatura gönderme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            Invoke(new MethodInvoker(delegate { Enabled = true; }));
                        }
                        catch (Exception ex)
                        {
                            Invoke(new MethodInvoker(delegate { Enabled = true; }));
                            Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                        }
                    });
                }
            };
            // Sets Secili to the header's state on each DataTable row whose Id is among the master
            // template's ChildRows, the rows the view currently shows, so rows hidden by a filter
            // keep their tick state. The flag check skips this when code is only bringing the
            // header into line.
            cbTumunuSec.CheckStateChanged += (s, e) =>
            {
                if (fireCheckBox)
                {
                    var datatablerows = (gvListe.MasterTemplate.DataSource as DataTable).AsEnumerable()
                                                                                    .Where(O => gvListe.MasterTemplate.ChildRows.Select(x => (int)x.Cells["Id"].Value).Contains(O.Field<int>("Id"))).ToList();
                    datatablerows.ForEach(x => x["Secili"] = cbTumunuSec.Checked);
                }
            };
        }
        /// <summary>
        /// Brings the header checkbox into line after one row changes to newValue, reading the
        /// other rows from the grid cells. If the header is checked and any row reads unticked, the
        /// header is cleared. Otherwise, if every row reads newValue, the header takes that value;
        /// for example, three rows all reading true with newValue true check the header. Each
        /// change is wrapped in the fireCheckBox flag so the header handler writes nothing to the
        /// rows. An empty view leaves the header as it is.
        /// </summary>
        private void SetCheckBoxCheckedState(bool newValue)
        {
            if (gvListe.MasterTemplate.ChildRows.Count > 0)
            {
                if (cbTumunuSec.Checked && gvListe.MasterTemplate.ChildRows.FirstOrDefault(x => !(bool)x.Cells["Secili"].Value) != null)
                {
                    fireCheckBox = false; cbTumunuSec.Checked = false; fireCheckBox = true;
                    return;
                }
                if (gvListe.MasterTemplate.ChildRows.FirstOrDefault(x => (bool)x.Cells["Secili"].Value != newValue) == null)
                {
                    fireCheckBox = false; cbTumunuSec.Checked = newValue; fireCheckBox = true;
                }
            }
        }
        /// <summary>
        /// Paints every cell of each master row whose BelgeDurumAciklamasi is non-empty red with
        /// white text. Rows whose status cell is already red are skipped, so repeated calls after
        /// each send only style newly failed rows. DrawFill and CustomizeFill are set so the custom
        /// BackColor takes effect.
        /// </summary>
        void HataliSatirlariBoya()
        {
            foreach (var item in gvListe.Rows.Where(R => !String.IsNullOrEmpty(R.Cells["BelgeDurumAciklamasi"].Value.ToString()) && R.Cells["BelgeDurumAciklamasi"].Style.BackColor != System.Drawing.Color.Red))
            {
                foreach (var cell in item.Cells)
                {
                    cell.Style.DrawFill = true;
                    cell.Style.CustomizeFill = true;
                    cell.Style.BackColor = System.Drawing.Color.Red;
                    cell.Style.ForeColor = System.Drawing.Color.White;
                }
            }
        }
        /// <summary>
        /// Builds a preview for the clicked master row. It takes every DataTable row whose
        /// FaturaNumarasi matches the first selected row, runs eSMMFaturalariGonder with
        /// belgeyiGoster true and no service, and reads the built XML from xmlIcerik. It then saves
        /// that XML to a temp file and asks the integrator for a PDF, shown together with the XML
        /// path in frmEsmmyiGoster.
        /// </summary>
        void FaturayiAc()
        {
            if (satirIndex > -1 && (gvListe.CurrentCell.Parent == null || !(gvListe.CurrentCell.RowInfo.Parent is GridViewDataRowInfo)))
            {
                var kayit = gvListe.MasterTemplate.SelectedRows[0];
                if (kayit != null)
                {
                    var lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
                    Classes.BelgeIslemleri belgeIslemleri = null;
                    var pleaseWait = new LutfenBekleyiniz("Belge önizleme oluşturuluyor, lütfen bekleyiniz");
                    try
                    {
                        // The Tmp folder under the system folder is created on first use. Each
                        // preview writes a new GUID-named file there, and this method deletes none
                        // of them.
                        if (!System.IO.Directory.Exists(Ayarlar.efeSistemKlasorYolu + @"\Tmp")) System.IO.Directory.CreateDirectory(Ayarlar.efeSistemKlasorYolu + @"\Tmp");
                        var belgeler = (gvListe.MasterTemplate.DataSource as DataTable).AsEnumerable().Where(x => x["FaturaNumarasi"].ToString() == kayit.Cells["FaturaNumarasi"].Value.ToString()).ToList();
                        DataTable belgeDetaylari = gvListe.Templates[0].DataSource as DataTable;
                        belgeIslemleri = new Classes.BelgeIslemleri();
                        belgeIslemleri.lanraVoEnt = lanraVoEnt;
                        belgeIslemleri.firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                        belgeIslemleri.birimKodlari = birimKodlari;
                        belgeIslemleri.dovizKodlari = dovizKodlari;
                        belgeIslemleri.belgeler = belgeler;
                        belgeIslemleri.belgeDetaylari = belgeDetaylari;
                        belgeIslemleri.belgeyiGoster = true;
                        belgeIslemleri.eSMMFaturalariGonder("");
                        // When BelgeIslemleri records an exception instead of throwing, a blank
                        // exception is thrown here so the catch can swap in the recorded one and
                        // log the real cause.
                        if (belgeIslemleri.exception != null) throw new Exception();
                        var dosyaYolu = Ayarlar.efeSistemKlasorYolu + @"\Tmp\" + Guid.NewGuid().ToString() + ".xml";
                        var doc = new System.Xml.XmlDocument() { InnerXml = belgeIslemleri.xmlIcerik };
                        doc.Save(dosyaYolu);
                        // The receipt XML is no UBL and carries no design: the integrator renders the draft as PDF.
                        var frm = new frmEsmmyiGoster { xmlDosyaYolu = dosyaYolu, pdfDosyaYolu = BelgeleriGonder.eSMMGonderilecekFaturaOnizleme(lanraVoEnt, GenelMethodlar.eSMMServisGetir(), dosyaYolu,
                            belgeIslemleri.makbuzNo, doc.GetElementsByTagName("ETTN", "http://earsiv.efatura.gov.tr")[0].InnerText, kayit.Cells["Eposta"].Value.ToString()) };
                        // The wait dialog is disposed before the modal preview opens so it does
                        // not stay on screen behind it; the catch disposes it on the failure path
                        // too.
                        pleaseWait.Dispose();
                        frm.ShowDialog();
                        frm.Dispose();
                    }
                    catch (Exception ex)
                    {
                        pleaseWait.Dispose();
                        if (belgeIslemleri != null && belgeIslemleri.exception != null)
                            ex = belgeIslemleri.exception;
                        // The log entry is tagged with the receipt number of the selected row.
                        Logger.WriteLineError(true, "FaturaNumarası : " + kayit.Cells["FaturaNumarasi"].Value.ToString(), ex);
                    }
                }
            }
        }
        /// <summary>
        /// Works on the master grid rows whose Secili cell is true. Each gets the full path of the
        /// chosen XSLT design; for example, xsltDosyaAdi "A" gives the application folder plus
        /// \Xslt\A.xslt. Cancelling the dialog changes nothing.
        /// </summary>
        void DizaynSec()
        {
            var faturalar = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();
            if (faturalar == null || faturalar.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var frm = new frmDizaynSec();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                faturalar.ForEach(x => x.Cells["XsltDizaynDosyaYolu"].Value = Ayarlar.uygulamaKlasorYolu + @"\Xslt\" + frm.xsltDosyaAdi + ".xslt");
                MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            frm.Dispose();
        }
        /// <summary>
        /// Writes the first space-separated token of the chosen export-registered code into the
        /// IhracKayitliKod cell of every ticked master row; cancelling the dialog changes nothing.
        /// </summary>
        void IhracKayitliKodGir()
        {
            var faturalar = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();
            if (faturalar == null || faturalar.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var frm = new frmIhracKayitliKod();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    faturalar.ForEach(x => x.Cells["IhracKayitliKod"].Value = frm.secilenIhracKayitliKod.Split(' ')[0]);
                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                }
            }
        }
        /// <summary>
        /// Sets the exemption code at receipt level (dialog in receipt mode, false) and on every
        /// line of each ticked receipt, so header and lines carry the same code. For example, two
        /// ticked receipts with three and two lines update five line rows in the child DataTable
        /// and two receipt cells. Lines are matched by FaturaNumarasi.
        /// </summary>
        void VergiIstisnaMuafiyetKoduGir()
        {
            var faturalar = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();
            if (faturalar == null || faturalar.Count == 0)
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            var frm = new frmVergiIstisnaMuafiyetSebebi(false);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    var istisnaKodu = frm.secilenVergiIstisnaMuafiyetKodu.Split(' ')[0];
                    foreach (var fatura in faturalar)
                    {                        
                        DataRow[] rowsToUpdate = (gvListe.Templates[0].DataSource as DataTable).AsEnumerable().Where(x => x["FaturaNumarasi"].ToString() == fatura.Cells["FaturaNumarasi"].Value.ToString()).ToList().ToArray();
                        foreach (DataRow row in rowsToUpdate)
                        {
                            row["VergiIstisnaMuafiyetKodu"] = istisnaKodu;
                        }
                    }
                    faturalar.ForEach(x => x.Cells["VergiIstisnaMuafiyetKodu"].Value = istisnaKodu);
                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
                }
            }
            frm.Dispose();
        }
        
        /// <summary>
        /// Sets the range to the whole current day: today's date at 00:00:00.000 through
        /// 23:59:59.999. For a form opened at 14:30, the start is midnight and the end is one
        /// millisecond before the next midnight.
        /// </summary>
        void TakvimleriAyarla()
        {
            var dt = DateTime.Now;
            dtpIssueDateStartTime.Value = dt.Date;
            dtpIssueDateEndTime.Value = (dt.Date.AddDays(1)).AddMilliseconds(-1);
            dtpIssueDateStartTime.Opening += new CancelEventHandler(DateTimePicker_Opening);
            dtpIssueDateStartTime.Closed += new RadPopupClosedEventHandler(DateTimePicker_Closed);
            dtpIssueDateEndTime.Opening += new CancelEventHandler(DateTimePicker_Opening);
            dtpIssueDateEndTime.Closed += new RadPopupClosedEventHandler(DateTimePicker_Closed);
        }
        /// <summary>
        /// Stores only hour, minute and second; milliseconds are not kept, so after its popup has
        /// been used the end picker's 23:59:59.999 becomes 23:59:59.000.
        /// </summary>
        private void DateTimePicker_Opening(object sender, CancelEventArgs e)
        {
            RadDateTimePicker DateTimePicker = (RadDateTimePicker)sender;
            saat = DateTimePicker.Value.Hour;
            dakika = DateTimePicker.Value.Minute;
            saniye = DateTimePicker.Value.Second;
        }
        /// <summary>
        /// Keeps the day picked in the popup and restores the time stored when the popup opened.
        /// </summary>
        private void DateTimePicker_Closed(object sender, RadPopupClosedEventArgs args)
        {
            RadDateTimePicker DateTimePicker = (RadDateTimePicker)sender;
            DateTimePicker.Value = new DateTime(DateTimePicker.Value.Year, DateTimePicker.Value.Month, DateTimePicker.Value.Day, saat, dakika, saniye);
        }
        /// <summary>
        /// This reloads codes and receipts for the current date range and rebinds the grid. It runs
        /// once at construction and again on each search. It reads from the ERP.
        /// </summary>
        void FormuHazirla()
        {
            // The wait dialog is created first and handed to BelgeIslemleri as frmPleaseWait;
            // frmMessage stays null here. If an exception occurs, the dialog is disposed and the
            // error logged, and the grid keeps the data from the previous load.
            var pleaseWait = new LutfenBekleyiniz("Erp'den faturalar alınıyor, lütfen bekleyiniz...");
            try
            {
                var lanraVoEnt = new Entities(Ayarlar.EntityConnectionString());
                birimKodlari = lanraVoEnt.eF_Firma_Birim_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).ToList();
                dovizKodlari = lanraVoEnt.ef_Firma_Doviz_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).ToList();
                var belgeIslemleri = new Classes.BelgeIslemleri();
                belgeIslemleri.lanraVoEnt = lanraVoEnt;
                belgeIslemleri.firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                belgeIslemleri.urunTipi = UrunTipleri.eSMM;
                belgeIslemleri.baslangicZamani = dtpIssueDateStartTime.Value;
                belgeIslemleri.bitisZamani = dtpIssueDateEndTime.Value;
                belgeIslemleri.frmMessage = null;
                belgeIslemleri.frmPleaseWait = pleaseWait;
                Tuple<DataTable, DataTable> Result = null;
                Result = belgeIslemleri.ErpdenFaturalariAl();
                GridiDoldur(Result);
                if (gvListe.Rows != null && gvListe.Rows.Count() > 0)
                {
                    pnlKayitBilgisi.Text = gvListe.Rows.Count() + " adet fatura listelendi [ Toplam ödenecek tutar : " + gvListe.Rows.Sum(x => (decimal)x.Cells["OdenecekTutar"].Value).ToString("N2") + " ]";
                }
                else
                {
                    this.gvListe.TableElement.Text = "Listelenecek fatura bulunamadı!";
                    pnlKayitBilgisi.Text = "Listelenecek fatura bulunamadı!";
                }
                // The header is reset for the new data inside the flag so that unticking it does
                // not write Secili to the rows just loaded.
                fireCheckBox = false; cbTumunuSec.Checked = false; fireCheckBox = true;
                pleaseWait.Dispose();
            }
            catch (Exception ex)
            {
                pleaseWait.Dispose();
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }
        /// <summary>
        /// Binds Item1 to the master template and Item2 to a child template linked by
        /// FaturaNumarasi. Item1 must carry every column named below, and Item2 the line columns
        /// named in the block further down. Every master column is made read-only except Secili, so
        /// ticking is the only edit possible in the master rows.
        /// </summary>
        void GridiDoldur(Tuple<DataTable, DataTable> Result)
        {
            belgeListesiTipi = ListeTipleri.EsmmErpListe;
            gvListe.DataSource = Result.Item1;           
            gvListe.MasterTemplate.Columns["Secili"].HeaderText = "";
            gvListe.MasterTemplate.Columns["Id"].IsVisible = false;
            gvListe.MasterTemplate.Columns["BelgeDurumAciklamasi"].IsVisible = false;
            gvListe.MasterTemplate.Columns["EttnNumarasi"].IsVisible = false;
            gvListe.MasterTemplate.Columns["ErpFaturaId"].HeaderText = "Erp No";
            gvListe.MasterTemplate.Columns["ErpBelgeNumarasi"].HeaderText = "Erp Belge No";
            gvListe.MasterTemplate.Columns["EtiketOlusturulmaTarihi"].HeaderText = "Etiket Oluşturulma Tarihi";
            gvListe.MasterTemplate.Columns["Etiket"].HeaderText = "Etiket";
            gvListe.MasterTemplate.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
            gvListe.MasterTemplate.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
            gvListe.MasterTemplate.Columns["MusteriKodu"].HeaderText = "Müşteri Kodu";
            gvListe.MasterTemplate.Columns["CaddeSokak"].HeaderText = "Sokak";
            gvListe.MasterTemplate.Columns["BinaAdi"].HeaderText = "Bina Adı";
            gvListe.MasterTemplate.Columns["BinaNumarasi"].HeaderText = "Bina No";
            gvListe.MasterTemplate.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
            gvListe.MasterTemplate.Columns["Sehir"].HeaderText = "İl";
            gvListe.MasterTemplate.Columns["PostaKodu"].HeaderText = "Posta Kodu";
            gvListe.MasterTemplate.Columns["TelefonNumarasi"].HeaderText = "Telefon";
            gvListe.MasterTemplate.Columns["FaksNumarasi"].HeaderText = "FaksNumarasi";
            gvListe.MasterTemplate.Columns["Eposta"].HeaderText = "Eposta";
            gvListe.MasterTemplate.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
            gvListe.MasterTemplate.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
            gvListe.MasterTemplate.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
            gvListe.MasterTemplate.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
            gvListe.MasterTemplate.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
            gvListe.MasterTemplate.Columns["IrsaliyeNumarasi"].HeaderText = "İrsaliye Numarası";
            gvListe.MasterTemplate.Columns["IrsaliyeTarihi"].HeaderText = "İrsaliye Tarihi";
            gvListe.MasterTemplate.Columns["SiparisNumarasi"].HeaderText = "Sipariş Numarası";
            gvListe.MasterTemplate.Columns["SiparisTarihi"].HeaderText = "Sipariş Tarihi";
            gvListe.MasterTemplate.Columns["VadeTarihi"].HeaderText = "Vade Tarihi";
            gvListe.MasterTemplate.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
            gvListe.MasterTemplate.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
            gvListe.MasterTemplate.Columns["ToplamIskonto"].HeaderText = "Toplam İskonto";
            gvListe.MasterTemplate.Columns["ToplamIskonto"].FormatString = "{0:F2}";
            gvListe.MasterTemplate.Columns["ToplamTevkifat"].HeaderText = "Tevkifat Tutarı";
            gvListe.MasterTemplate.Columns["ToplamTevkifat"].FormatString = "{0:F2}";
            gvListe.MasterTemplate.Columns["ToplamVergi"].HeaderText = "Hesaplanan KDV Tutar";
            gvListe.MasterTemplate.Columns["ToplamVergi"].FormatString = "{0:F2}";
            gvListe.MasterTemplate.Columns["VergiDahilToplamTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
            gvListe.MasterTemplate.Columns["VergiDahilToplamTutar"].FormatString = "{0:F2}";
            gvListe.MasterTemplate.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
            gvListe.MasterTemplate.Columns["OdenecekTutar"].FormatString = "{0:F2}";
            gvListe.MasterTemplate.Columns["Not1"].HeaderText = "Not1";
            gvListe.MasterTemplate.Columns["Not2"].HeaderText = "Not2";
            gvListe.MasterTemplate.Columns["Not3"].HeaderText = "Not3";
            gvListe.MasterTemplate.Columns["Not4"].HeaderText = "Not4";
            gvListe.MasterTemplate.Columns["Not5"].HeaderText = "Not5";
            gvListe.MasterTemplate.Columns["VergiIstisnaMuafiyetKodu"].HeaderText = "Vergi İstisna Muafiyet Kodu";
            gvListe.MasterTemplate.Columns["ParaBirimi"].HeaderText = "Para Birimi";
            gvListe.MasterTemplate.Columns["DovizKuru"].HeaderText = "Döviz-TL Kur";
            gvListe.MasterTemplate.Columns["MusteriNumarasi"].HeaderText = "Müşteri No";
            gvListe.MasterTemplate.Columns["BayiNumarasi"].HeaderText = "Bayi No";
            foreach (GridViewDataColumn item in gvListe.MasterTemplate.Columns)
            {
                item.ReadOnly = true;
            }
            gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
            int hideColumnCount;
            // The saved layout is applied after the header texts are set, and BestFitColumns runs
            // after it; the Secili width is set last so best-fit does not shrink the checkbox
            // column.
            GridKolonAyarlari.SaveAndGetColumnArrangementXmlFile("OpenDocument", out hideColumnCount, ref this.gvListe, belgeListesiTipi.ToString());
            gvListe.MasterTemplate.BestFitColumns();
            gvListe.MasterTemplate.Columns["Secili"].Width = 80;
            {
                // Relations and child templates are cleared first so repeated searches do not
                // stack templates. Templates[0] is then always this line template, which send,
                // preview and the line editing code read as belgeDetaylari.
                gvListe.Relations.Clear();
                gvListe.MasterTemplate.Templates.Clear();
                var childRowFaturaKalemleri = new GridViewTemplate() { DataSource = Result.Item2 };
                gvListe.MasterTemplate.Templates.Add(childRowFaturaKalemleri);
                GridViewRelation gridViewRelation = new GridViewRelation(gvListe.MasterTemplate);
                gridViewRelation.ChildTemplate = childRowFaturaKalemleri;
                gridViewRelation.ParentColumnNames.Add("FaturaNumarasi");
                gridViewRelation.ChildColumnNames.Add("FaturaNumarasi");
                gvListe.Relations.Add(gridViewRelation);
                gvListe.Templates[0].Columns["Id"].IsVisible = false;
                gvListe.Templates[0].Columns["FaturaNumarasi"].IsVisible = false;
                gvListe.Templates[0].Columns["ErpFaturaId"].IsVisible = false;
                gvListe.Templates[0].Columns["IrsaliyeNumarasi"].IsVisible = false;
                gvListe.Templates[0].Columns["IrsaliyeTarihi"].IsVisible = false;
                gvListe.Templates[0].Columns["MalHizmetAdi"].HeaderText = "Mal Hizmet";
                gvListe.Templates[0].Columns["MalHizmetMiktar"].HeaderText = "Miktar";
                gvListe.Templates[0].Columns["BirimKodu"].HeaderText = "Birim";
                gvListe.Templates[0].Columns["BirimFiyat"].HeaderText = "Birim Fiyat";
                gvListe.Templates[0].Columns["IskontoOrani1"].HeaderText = "İsk1 %";
                gvListe.Templates[0].Columns["IskontoOrani2"].HeaderText = "İsk2 %";
                gvListe.Templates[0].Columns["IskontoOrani3"].HeaderText = "İsk3 %";
                gvListe.Templates[0].Columns["IskontoOrani4"].HeaderText = "İsk4 %";
                gvListe.Templates[0].Columns["IskontoOrani5"].HeaderText = "İsk5 %";
                gvListe.Templates[0].Columns["IskontoOrani6"].HeaderText = "İsk6 %";
                gvListe.Templates[0].Columns["IskontoTutari1"].HeaderText = "İsk1";
                gvListe.Templates[0].Columns["IskontoTutari2"].HeaderText = "İsk2";
                gvListe.Templates[0].Columns["IskontoTutari3"].HeaderText = "İsk3";
                gvListe.Templates[0].Columns["IskontoTutari4"].HeaderText = "İsk4";
                gvListe.Templates[0].Columns["IskontoTutari5"].HeaderText = "İsk5";
                gvListe.Templates[0].Columns["IskontoTutari6"].HeaderText = "İsk6";
                gvListe.Templates[0].Columns["FaturaAltiIskontoOrani1"].HeaderText = "Fat İsk1 %";
                gvListe.Templates[0].Columns["FaturaAltiIskontoOrani2"].HeaderText = "Fat İsk2 %";
                gvListe.Templates[0].Columns["FaturaAltiIskontoOrani3"].HeaderText = "Fat İsk3 %";
                gvListe.Templates[0].Columns["FaturaAltiIskontoOrani4"].HeaderText = "Fat İsk4 %";
                gvListe.Templates[0].Columns["FaturaAltiIskontoOrani5"].HeaderText = "Fat İsk5 %";
                gvListe.Templates[0].Columns["FaturaAltiIskontoOrani6"].HeaderText = "Fat İsk6 %";
                gvListe.Templates[0].Columns["FaturaAltiIskontoTutari1"].HeaderText = "Fat İsk1";
                gvListe.Templates[0].Columns["FaturaAltiIskontoTutari2"].HeaderText = "Fat İsk2";
                gvListe.Templates[0].Columns["FaturaAltiIskontoTutari3"].HeaderText = "Fat İsk3";
                gvListe.Templates[0].Columns["FaturaAltiIskontoTutari4"].HeaderText = "Fat İsk4";
                gvListe.Templates[0].Columns["FaturaAltiIskontoTutari5"].HeaderText = "Fat İsk5";
                gvListe.Templates[0].Columns["FaturaAltiIskontoTutari6"].HeaderText = "Fat İsk6";
                gvListe.Templates[0].Columns["VergiOrani"].HeaderText = "Kdv Oranı";
                gvListe.Templates[0].Columns["VergiTutari"].HeaderText = "Kdv Tutarı";
                gvListe.Templates[0].Columns["TevkifatKodu"].HeaderText = "Tevkifat Kodu";
                gvListe.Templates[0].Columns["TevkifatOrani"].HeaderText = "Tevkifat Oranı";
                gvListe.Templates[0].Columns["TevkifatTutari"].HeaderText = "Tevkifat Tutarı";
                gvListe.Templates[0].Columns["MalHizmetTutari"].HeaderText = "Mal Hizmet Tutarı";
                gvListe.Templates[0].Columns["SatirNotu"].HeaderText = "Satır Notu";
                gvListe.Templates[0].Columns["SatirAciklamasi"].HeaderText = "Satır Açıklaması";
                gvListe.Templates[0].Columns["SaticiSatirAciklamasi"].HeaderText = "Satıcı Satır Açıklaması";
                gvListe.Templates[0].Columns["UreticiSatirAciklamasi"].HeaderText = "Satıcı Ürün Barkodu";
                gvListe.Templates[0].Columns["AliciSatirAciklamasi"].HeaderText = "Alıcı Satır Açıklaması";
                gvListe.Templates[0].Columns["KapNumarasi"].HeaderText = "Kap No";
                gvListe.Templates[0].Columns["KapAdet"].HeaderText = "Kap Adet";
                gvListe.Templates[0].Columns["TeslimBedelOdemeYeri"].HeaderText = "Teslim/Bedel Ödeme Yeri";
                gvListe.Templates[0].Columns["GonderilmeSekli"].HeaderText = "Gönderilme Şekli";
                gvListe.Templates[0].Columns["GtipNumarasi"].HeaderText = "Gtip Numarası";
                gvListe.Templates[0].Columns["TeslimSarti"].HeaderText = "Teslim Şartı";
                gvListe.Templates[0].Columns["EsyaKapCinsi"].HeaderText = "Eşya Kap Cinsi";
                gvListe.Templates[0].Columns["MalTeslimUlke"].HeaderText = "Mal Teslim Ülke";
                // The line template is read-only with no add row and no context menus; line values
                // change only through the line menu and FaturaDetayIslemleri.
                gvListe.Templates[0].AllowAddNewRow = false;
                gvListe.Templates[0].AllowCellContextMenu = false;
                gvListe.Templates[0].AllowColumnHeaderContextMenu = false;
                gvListe.Templates[0].ShowRowHeaderColumn = false;
                gvListe.Templates[0].ReadOnly = true;
                gvListe.Templates[0].BestFitColumns();
            } 
        }
        void FaturaDetayIslemleri(bool tumSatirlaraUygula, bool seciliSatirlaraUygula, string deger, string kolon)
        {
            try
            {
                var Id = gvListe.CurrentRow.Cells["FaturaNumarasi"].Value;
                var belgeDetaylari = gvListe.Templates[0].DataSource as DataTable;
                if (seciliSatirlaraUygula)
                {
                    var rowsToUpdate = belgeDetaylari.Select("FaturaNumarasi = '" + Id + "'").Join(
                      gvListe.Templates[0].Rows.Where(x => x.IsSelected == true).Select(x => x.Cells["Id"].Value),
                      R1 => R1["Id"], R2 => R2, (R1, R2) => R1).ToList();
                    rowsToUpdate.ForEach(x => x[kolon] = deger);
                }
                else if (tumSatirlaraUygula)
                {
                    var rowsToUpdate = belgeDetaylari.Select("FaturaNumarasi = '" + Id + "'").ToList();
                    rowsToUpdate.ForEach(x => x[kolon] = deger);
                }
                else
                {
                    var rowsToUpdate = belgeDetaylari.Select("Id = " + gvListe.CurrentRow.Cells["Id"].Value);
                    rowsToUpdate[0][kolon] = deger;
                }
                MessageBox.Show("İşlem tamamlandı", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex);
            }
        }
        /// <summary>
        /// Disposes the components container when present and then lets the base form release its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
