/*
 * Lists e-Archive invoices in a master grid, lets the user tick and edit them, previews one, and
 * sends the ticked ones through BelgeIslemleri. Invoices come from the ERP, or from an XML folder
 * when Ayarlar.EarsivGonderilecekFaturaXmlKlasorYolu is set. The constructor sets the date range,
 * wires every handler in EventleriOlustur, then loads data through FormuHazirla, which hands a
 * (headers, lines) table pair to GridiDoldur. The grid's master DataTable and, in ERP mode, the
 * child line DataTable in Templates[0] are the shared state: the Secili column is the selection,
 * and the context-menu actions write straight into those tables. Sending runs on a worker task and
 * removes each invoice reported as successful.
 */
namespace selveLin.eArsiv
{
    using selveLin.Classes;
    using selveLin.eArsivService;
    using selveLin.Forms;
    using selveLin.Tools;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using System.Xml;
    using Telerik.WinControls.UI;
    public partial class frmEarsiv : RadForm
    {
        /// <summary>
        /// Row index from the last CellClick, or -1 after a click on a header or other non-data
        /// position. The right-click menu and FaturayiAc do nothing while it is -1, so a
        /// right-click before any cell click shows no menu.
        /// </summary>
        private int satirIndex = -1;
        /// <summary>
        /// Hour, minute and second of a date picker, saved when its calendar opens (saat, dakika,
        /// saniye). They are put back when it closes, so picking a day keeps the time of day. Both
        /// pickers share these three fields.
        /// </summary>
        private int saat;
        private int dakika;
        private int saniye;
        /// <summary>
        /// Set to EarsivErpListe in GridiDoldur. Its text is the key the column layout is saved and
        /// loaded under, and it is passed to the preview form.
        /// </summary>
        private ListeTipleri belgeListesiTipi;
        /// <summary>
        /// Unit codes of the session firm, reloaded on every FormuHazirla and handed to each
        /// BelgeIslemleri instance this form builds.
        /// </summary>
        private List<eF_Firma_Birim_Kodlari> birimKodlari = new List<eF_Firma_Birim_Kodlari>();
        /// <summary>
        /// Currency codes of the session firm, reloaded with the unit codes. The two TL conversions
        /// also use them, through GenelMethodlar.DovizKodunuGetir, to reject invoices already in
        /// TRY.
        /// </summary>
        private List<ef_Firma_Doviz_Kodlari> dovizKodlari = new List<ef_Firma_Doviz_Kodlari>();
        /// <summary>
        /// Gate for the header checkbox handler. Code sets it to false around any change it makes
        /// to cbTumunuSec.Checked and back to true afterwards. This keeps a resync of the header
        /// box from ticking or clearing every row in the DataTable.
        /// </summary>
        private bool fireCheckBox = true;
        /// <summary>
        /// Container disposed in Dispose when it is not null.
        /// </summary>
        private IContainer components = null;
        private RadButton btnFaturalariGonder;
        private RadGroupBox gbErpDocument;
        private RadButton btnAra;
        private RadDateTimePicker dtpIssueDateEndTime;
        private RadLabel lblOrderShipmentEndDate;
        private RadLabel lblOrderShipmentStartDate;
        private RadDateTimePicker dtpIssueDateStartTime;
        private RadButton btnGorunumuKaydet;
        private RadContextMenu rcmFaturaIslemleri;
        private RadMenuItem rmiChangeInvoiceTypeCode;
        private RadMenuItem rmiFaturayiAc;
        /// <summary>
        /// Master rows are invoices bound to the first DataTable. In ERP mode GridiDoldur adds one
        /// child template holding the invoice lines, and every line-level action reads it as
        /// Templates[0].
        /// </summary>
        private GenisletilebilirRadGridView gvListe;
        private RadPanel pnlKayitBilgisi;
        private RadMenuItem rmiVergiIstisnaMuafiyetKoduGir;
        private RadContextMenu rcmFaturaDetayIslemleri;
        private RadMenuItem rmiOtvVergiTipiniDegistir;
        private RadMenuItem rmiKalemVergiIstisnaMuafiyetKoduGir;
        private RadLabel lblBilgilendirme;
        private ProgressBar pbBilgilendirme;
        private RadMenuItem rmiIhracKayitliKodGir;
        private RadMenuItem rmiDizaynSec;
        private RadMenuItem rmiFaturaDurumunuGoster;
        private RadCheckBox cbTumunuSec;
        private RadMenuItem rmiTLFaturasinaDonustur;
        private RadMenuItem rmiAciklamaEkle;
        private RadMenuItem rmiErpTLFaturasinaDonustur;
        private RadMenuItem rmiHksKunyeNumarasi;
        private RadMenuItem rmiHalTipiFaturaMasraflariniGir;
        private RadMenuItem rmiEpostaGir;
        private RadButton btnArsivKalanKontor;
        /// <summary>
        /// Order matters: the date pickers get their default range before FormuHazirla reads them
        /// for the query, and handlers are wired before the first load. The grid is filled before
        /// the form is shown, so opening it waits for the ERP or XML read.
        /// </summary>
        public frmEarsiv()
        {
            this.InitializeComponent();
            this.TakvimleriAyarla();
            this.EventleriOlustur();
            this.FormuHazirla();
            this.ThemeName = Ayarlar.SilverTheme;
            this.gvListe.ThemeName = Ayarlar.SilverTheme;
            this.rcmFaturaIslemleri.ThemeName = Ayarlar.SilverTheme;
            this.rcmFaturaDetayIslemleri.ThemeName = Ayarlar.SilverTheme;
            this.cbTumunuSec.ThemeName = Ayarlar.SilverTheme;
            // Only buttons and date pickers that sit directly in gbErpDocument.Controls get the
            // theme; controls nested deeper inside it keep theirs.
            foreach (object obj2 in this.gbErpDocument.Controls)
            {
                if (obj2 is RadButton)
                {
                    RadButton button = (RadButton)obj2;
                    button.ThemeName = Ayarlar.SilverTheme;
                }
                if (obj2 is RadDateTimePicker)
                {
                    RadDateTimePicker picker = (RadDateTimePicker)obj2;
                    picker.ThemeName = Ayarlar.SilverTheme;
                }
            }
            // In XML-folder mode the send button moves next to the search button, and three
            // invoice-level menu entries are taken out. One of them, VergiIstisnaMuafiyetKoduGir,
            // reads gvListe.Templates[0], which GridiDoldur only builds when this path is empty.
            if (!string.IsNullOrEmpty(Ayarlar.EarsivGonderilecekFaturaXmlKlasorYolu))
            {
                // New X is the right edge of btnAra plus a fixed gap; Y is left unchanged.
                this.btnFaturalariGonder.Location = new System.Drawing.Point(this.btnAra.Location.X + this.btnAra.Width + 0x15, this.btnFaturalariGonder.Location.Y);
                this.rcmFaturaIslemleri.Items.Remove(this.rmiChangeInvoiceTypeCode);
                this.rcmFaturaIslemleri.Items.Remove(this.rmiIhracKayitliKodGir);
                this.rcmFaturaIslemleri.Items.Remove(this.rmiVergiIstisnaMuafiyetKoduGir);
            }
        }
        /// <summary>
        /// Wires all control and menu handlers and is called once, from the constructor. Each call
        /// adds another copy of every lambda, so a second call would run each action twice.
        /// </summary>
        private void EventleriOlustur()
        {
            this.btnAra.ButtonElement.ShowBorder = false;
            this.btnGorunumuKaydet.ButtonElement.ShowBorder = false;
            this.btnFaturalariGonder.ButtonElement.ShowBorder = false;
            this.btnArsivKalanKontor.ButtonElement.ShowBorder = false;
            // Two colors: leave is the resting back color restored on MouseLeave, move is the
            // hover color set on MouseMove. The same pair is used for all four buttons.
            System.Drawing.Color leave = System.Drawing.Color.FromArgb(0, 0x1b, 0x58);
            System.Drawing.Color move = System.Drawing.Color.FromArgb(0x88, 0x17, 0x60);
            this.btnAra.MouseMove += (s, e) => { this.btnAra.BackColor = move; this.btnAra.Cursor = System.Windows.Forms.Cursors.Hand; };
            this.btnGorunumuKaydet.MouseMove += (s, e) => { this.btnGorunumuKaydet.BackColor = move; this.btnGorunumuKaydet.Cursor = System.Windows.Forms.Cursors.Hand; };
            this.btnFaturalariGonder.MouseMove += (s, e) => { this.btnFaturalariGonder.BackColor = move; this.btnFaturalariGonder.Cursor = System.Windows.Forms.Cursors.Hand; };
            this.btnArsivKalanKontor.MouseMove += (s, e) => { this.btnArsivKalanKontor.BackColor = move; this.btnArsivKalanKontor.Cursor = System.Windows.Forms.Cursors.Hand; };
            this.btnAra.MouseLeave += (s, e) => { this.btnAra.BackColor = leave; };
            this.btnGorunumuKaydet.MouseLeave += (s, e) => { this.btnGorunumuKaydet.BackColor = leave; };
            this.btnFaturalariGonder.MouseLeave += (s, e) => { this.btnFaturalariGonder.BackColor = leave; };
            this.btnArsivKalanKontor.MouseLeave += (s, e) => { this.btnArsivKalanKontor.BackColor = leave; };
            // Search reloads everything through FormuHazirla with the current date range.
            // GridiDoldur binds the freshly fetched tables, so edits made through the menus, which
            // live only in the bound DataTables, are replaced.
            this.btnAra.Click += (s, e) => { this.FormuHazirla(); };
            // On Load, the remaining-credit text is fetched on a background task, so the form
            // appears without waiting for it.
            this.Load += delegate (object s, EventArgs e)
            {
                System.Threading.Tasks.Task.Factory.StartNew(delegate ()
                {
                    // CheckForIllegalCrossThreadCalls is a static property of Control, so turning
                    // it off here applies to every control in the application and stays off. This
                    // is what lets KontorMbBilgisiGetir write to the button from the task thread.
                    CheckForIllegalCrossThreadCalls = false;
                    GenelMethodlar.KontorMbBilgisiGetir(this.btnArsivKalanKontor, this);
                });
            };
            // A click refetches the same credit text, this time on the UI thread.
            this.btnArsivKalanKontor.Click += (s, e) => { GenelMethodlar.KontorMbBilgisiGetir(this.btnArsivKalanKontor, this); };
            // A tick in the Secili column is written straight into the bound DataTable, looking
            // the row up by Id. The header box is then resynced.
            this.gvListe.ValueChanging += (s, e) =>
            {
                // Acts only when the checkbox editor of the Secili column changes on a real row
                // (index -1 is not a data row). e.NewValue is used because the value has not yet
                // been committed to the cell. The row is found by the hidden Id column, so Id must
                // be unique in the master table.
                if ((s is RadCheckBoxEditor) && (this.gvListe.MasterTemplate.CurrentColumn.FieldName == "Secili")
                    && (this.gvListe.MasterTemplate.CurrentRow.Index != -1))
                {
                    EnumerableRowCollection<DataRow> source = ((DataTable)this.gvListe.MasterTemplate.DataSource).AsEnumerable();
                    source.Where(c => c.Field<int>("Id") == (int)this.gvListe.MasterTemplate.CurrentRow.Cells["Id"].Value).FirstOrDefault()["Secili"] = (bool)e.NewValue;
                    this.SetCheckBoxCheckedState((bool)e.NewValue);
                }
            };
            // On a right mouse release after a data cell was clicked, one of two menus opens. The
            // line menu opens when the current row's parent is a data row, meaning a line inside
            // an expanded invoice; otherwise the invoice menu opens.
            this.gvListe.MouseUp += delegate (object s, MouseEventArgs e)
            {
                if (((this.satirIndex > -1) && (this.gvListe.CurrentCell != null)) && (e.Button == MouseButtons.Right))
                {
                    if ((this.gvListe.CurrentCell.Parent != null) && (this.gvListe.CurrentCell.RowInfo.Parent is GridViewDataRowInfo))
                    {
                        // The menu opens offset up and to the left of the cursor rather than at
                        // it.
                        this.rcmFaturaDetayIslemleri.Show((Control.MousePosition.X - 60), (Control.MousePosition.Y - 0x11));
                    }
                    else
                    {
                        this.rcmFaturaIslemleri.Show((Control.MousePosition.X - 60), (Control.MousePosition.Y - 0x11));
                    }
                }
            };
            // Records the clicked row index. Any negative index resets it to -1, which disables
            // both the context menus and the double-click preview until a data cell is clicked
            // again.
            this.gvListe.CellClick += (s, e) =>
            {
                if (e.RowIndex >= 0)
                {
                    this.satirIndex = e.RowIndex;
                }
                else
                {
                    this.satirIndex = -1;
                }
            };
            // A double-click anywhere on the grid asks for a preview; FaturayiAc itself checks
            // satirIndex and that the current row is an invoice, not a line.
            this.gvListe.MouseDoubleClick += (s, e) => { this.FaturayiAc(); };
            this.rmiFaturayiAc.Click += (s, e) => { this.FaturayiAc(); };
            this.rmiDizaynSec.Click += (s, e) => { this.DizaynSec(); };
            this.rmiChangeInvoiceTypeCode.Click += (s, e) => { this.FaturaTipiniDegistir(); };
            this.rmiIhracKayitliKodGir.Click += (s, e) => { this.IhracKayitliKodGir(); };
            this.rmiVergiIstisnaMuafiyetKoduGir.Click += (s, e) => { this.VergiIstisnaMuafiyetKoduGir(); };
            this.rmiErpTLFaturasinaDonustur.Click += (s, e) => { this.ErpTLFaturasinaDonustur(); };
            this.rmiTLFaturasinaDonustur.Click += (s, e) => { this.TLFaturasinaDonustur(); };
            this.rmiAciklamaEkle.Click += (s, e) => { this.AciklamaEkle(); };
            this.rmiEpostaGir.Click += (s, e) => { this.CariEpostaGir(); };
            this.rmiHalTipiFaturaMasraflariniGir.Click += (s, e) => { this.HalTipiFaturaMasraflariniGir(); };
            // The dialog returns a scope (all lines or selected lines; neither means the current
            // line only) and a value. FaturaDetayIslemleri writes the value into the
            // HksKunyeNumarasi column of the line table.
            this.rmiHksKunyeNumarasi.Click += (s, e) =>
            {
                frmHksKunyeNumarasi frmHksKunyeNumarasi = new frmHksKunyeNumarasi();
                if (frmHksKunyeNumarasi.ShowDialog() == DialogResult.OK)
                    this.FaturaDetayIslemleri(frmHksKunyeNumarasi.tumSatirlaraUygula, frmHksKunyeNumarasi.seciliSatirlaraUygula, frmHksKunyeNumarasi.hksKunyeNumarasi, "HksKunyeNumarasi");
            };
            this.rmiKalemVergiIstisnaMuafiyetKoduGir.Click += (s, e) =>
            {
                // Only the first space-separated token of the chosen text is stored; for a choice
                // shown as "K1 some reason", "K1" goes into the lines' VergiIstisnaMuafiyetKodu
                // column. The true argument here differs from the invoice-level call, which passes
                // false.
                frmVergiIstisnaMuafiyetSebebi frmVergiIstisnaMuafiyetSebebi = new frmVergiIstisnaMuafiyetSebebi(true);
                if (frmVergiIstisnaMuafiyetSebebi.ShowDialog() == DialogResult.OK)
                    this.FaturaDetayIslemleri(frmVergiIstisnaMuafiyetSebebi.tumSatirlaraUygula, frmVergiIstisnaMuafiyetSebebi.seciliSatirlaraUygula, frmVergiIstisnaMuafiyetSebebi.secilenVergiIstisnaMuafiyetKodu.Split(new char[]
                    {
                        ' '
                    })[0], "VergiIstisnaMuafiyetKodu");
            };
            // Same pattern for the special consumption tax type: the first token of the selection
            // goes into OtvVergiKodu for the scope picked in the dialog.
            this.rmiOtvVergiTipiniDegistir.Click += (s, e) =>
            {
                frmOtvVergiTipi frmOtvVergiTipi = new frmOtvVergiTipi();
                if (frmOtvVergiTipi.ShowDialog() == DialogResult.OK)
                    this.FaturaDetayIslemleri(frmOtvVergiTipi.tumSatirlaraUygula, frmOtvVergiTipi.seciliSatirlaraUygula, frmOtvVergiTipi.secilenOtvVergiTipi.Split(new char[]
                    {
                        ' '
                    })[0], "OtvVergiKodu");
            };
            // Shows the status of the first selected row. An empty BelgeDurumAciklamasi is
            // reported as waiting to be sent; a non-empty one is the same text that makes
            // HataliSatirlariBoya paint the row red, and it opens in frmHatayiGoster.
            this.rmiFaturaDurumunuGoster.Click += (s, e) =>
            {
                GridViewRowInfo info = this.gvListe.MasterTemplate.SelectedRows[0];
                if (info != null)
                {
                    string gonderilmeDurumu = info.Cells["BelgeDurumAciklamasi"].Value.ToString();
                    if (string.IsNullOrEmpty(gonderilmeDurumu))
                    {
                        MessageBox.Show("Gönderilmeyi bekliyor", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                    else
                    {
                        frmHatayiGoster goster = new frmHatayiGoster(gonderilmeDurumu);
                        goster.ShowDialog();
                        goster.Dispose();
                    }
                }
            };
            // Space toggles the tick of the current invoice row, never of a line row (whose parent
            // is a data row). The bound DataRow is flipped, found by Id, and the grid shows the
            // change through binding. The header box is resynced here only when the focus is in a
            // column other than Secili.
            this.gvListe.KeyDown += (s, e) =>
            {
                if ((e.KeyCode == Keys.Space) && (this.gvListe.CurrentRow.Index != -1) && !(this.gvListe.CurrentRow.Parent is GridViewDataRowInfo))
                {
                    EnumerableRowCollection<DataRow> source = (this.gvListe.DataSource as DataTable).AsEnumerable();
                    DataRow dr = source.Where(c => c.Field<int>("Id") == (int)this.gvListe.CurrentRow.Cells["Id"].Value).FirstOrDefault();
                    if ((bool)dr["Secili"])
                    {
                        dr["Secili"] = false;
                    }
                    else
                    {
                        dr["Secili"] = true;
                    }
                    if (this.gvListe.MasterTemplate.CurrentColumn.FieldName != "Secili")
                    {
                        this.SetCheckBoxCheckedState((bool)dr["Secili"]);
                    }
                }
            };
            // Saves the current column layout under the belgeListesiTipi key, the same key
            // GridiDoldur passes when it restores a layout on the next load.
            this.btnGorunumuKaydet.Click += (s, e) => { GridKolonAyarlari.SaveColumn(ref this.gvListe, this.belgeListesiTipi.ToString()); };
            // The ticked rows are read with a DataTable filter expression on the master table, so
            // rows ticked but hidden by a grid filter are still sent. A design file is required
            // only when an active connection exists; with no active connection the send goes on
            // with a null connection.
            this.btnFaturalariGonder.Click += delegate (object s, EventArgs e)
            {
                List<DataRow> faturalar = ((DataTable)this.gvListe.MasterTemplate.DataSource).Select("Secili = True").ToList();
                if ((faturalar != null) && (faturalar.Count != 0))
                {
                    // One entity context is created here on the UI thread, then used by the worker
                    // task and passed to BelgeIslemleri for the whole send.
                    Entities lanraVoEnt = new Entities(selveLin.Classes.Ayarlar.EntityConnectionString());
                    eF_Erp_Baglantilari aktifBaglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, 2, 0);
                    if ((aktifBaglanti != null) && (aktifBaglanti.eF_Dosyalar == null))
                    {
                        MessageBox.Show("e-Arşiv fatura dizayn dosyası tanımlı değil!\n\nÜrün erp ayarları sekmesinden dizayn tanımlayınız", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else if (MessageBox.Show("Faturalar gönderilecek emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // This runs on a worker task. Its changes to the form, the labels and the
                        // grid are passed to the UI thread through ArayuzdeCalistir; the cross-thread
                        // check stays off for the progress BelgeIslemleri writes to this form. The
                        // form stays disabled until one of the three exits re-enables it: service
                        // failure, completion, or exception.
                        Action OnGonder = delegate ()
                        {
                            CheckForIllegalCrossThreadCalls = false;
                            this.ArayuzdeCalistir(delegate () { base.Enabled = false; this.lblBilgilendirme.Text = "Webservice bağlantısı kontrol ediliyor"; });
                            EarsivWebService eArsivServis = null;
                            try
                            {
                                // A failure to get the web service re-enables the form, shows the
                                // reason in the label, logs it, and returns before anything is
                                // sent.
                                eArsivServis = GenelMethodlar.eArsivServisGetir();
                            }
                            catch (Exception exception)
                            {
                                this.ArayuzdeCalistir(delegate () { base.Enabled = true; this.lblBilgilendirme.Text = "Webservice bağlantısı sağlanamadı!"; });
                                Logger.WriteLineError(true, "Webservice bağlantısı sağlanamadı!", exception, false);
                                return;
                            }
                            this.ArayuzdeCalistir(delegate () { this.lblBilgilendirme.Text = "İşlem başlıyor"; });
                            try
                            {
                                // Line details are passed only in ERP mode; in XML mode
                                // belgeDetaylari stays null and the XML variant of the send is
                                // called instead.
                                DataTable belgeDetaylari = null;
                                if (string.IsNullOrEmpty(Ayarlar.EarsivGonderilecekFaturaXmlKlasorYolu))
                                    belgeDetaylari = ((DataTable)this.gvListe.Templates[0].DataSource);
                                BelgeIslemleri belgeIslemleri = new BelgeIslemleri();
                                belgeIslemleri.eArsivService = eArsivServis;
                                belgeIslemleri.lanraVoEnt = lanraVoEnt;
                                belgeIslemleri.firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                                belgeIslemleri.birimKodlari = this.birimKodlari;
                                belgeIslemleri.dovizKodlari = this.dovizKodlari;
                                // belgeler is the list of ticked DataRows taken before the task
                                // started. The form is disabled during the send, so the list
                                // cannot change underneath it.
                                belgeIslemleri.belgeler = faturalar;
                                belgeIslemleri.belgeDetaylari = belgeDetaylari;
                                belgeIslemleri.belgeyiGoster = false;
                                // Passing this form as frmMessage lets BelgeIslemleri report
                                // progress here. belgeyiGoster is false for sending; FaturayiAc
                                // sets it to true and gives no web service.
                                belgeIslemleri.frmMessage = this;
                                List<int> basariliSatirlar = null;
                                // Both send variants return the Ids of the invoices that were
                                // accepted. Only those rows are removed from the grid; the rest
                                // stay and keep their status text.
                                if (string.IsNullOrEmpty(Ayarlar.EarsivGonderilecekFaturaXmlKlasorYolu))
                                    basariliSatirlar = belgeIslemleri.eArsivFaturalariGonder(aktifBaglanti, "");
                                else
                                    basariliSatirlar = belgeIslemleri.eArsivFaturalariGonderXml(aktifBaglanti);
                                // The removal must run on the grid's thread, so Invoke is used
                                // when the call comes from the worker. After removal,
                                // HataliSatirlariBoya paints the remaining rows that now carry a
                                // status text.
                                if (this.gvListe.InvokeRequired)
                                {
                                    this.gvListe.Invoke(new MethodInvoker(delegate ()
                                    {
                                        for (int i = 0; i < basariliSatirlar.Count; i++)
                                        {
                                            // Each accepted Id is matched to the grid row with the
                                            // same Id cell value.
                                            this.gvListe.Rows.Remove(this.gvListe.Rows.FirstOrDefault(p => (int)p.Cells["Id"].Value == basariliSatirlar[i]));
                                        }
                                        this.HataliSatirlariBoya();
                                    }));
                                }
                                else
                                {
                                    for (int i = 0; i < basariliSatirlar.Count; i++)
                                    {
                                        this.gvListe.Rows.Remove(this.gvListe.Rows.FirstOrDefault(p => (int)p.Cells["Id"].Value == basariliSatirlar[i]));
                                    }
                                    this.HataliSatirlariBoya();
                                }
                                // The summary is rebuilt from the remaining rows. For two rows
                                // paying 100 and 250.5 it reads "2 adet fatura listelendi [ Toplam
                                // ödenecek tutar : 350.50 ]", with the number formatted by N2 in
                                // the current culture. An empty grid shows the not-found text
                                // instead.
                                this.ArayuzdeCalistir(delegate ()
                                {
                                    GridViewRowCollection satirlar = this.gvListe.Rows;
                                    if ((satirlar != null) && (satirlar.Count<GridViewRowInfo>() > 0))
                                    {
                                        this.pnlKayitBilgisi.Text = string.Concat(new object[]
                                        {
                                            satirlar.Count<GridViewRowInfo>(),
                                            " adet fatura listelendi [ Toplam ödenecek tutar : ",
                                            satirlar.Sum<GridViewRowInfo>(x => (decimal)x.Cells["OdenecekTutar"].Value).ToString("N2"),
                                            " ]"
                                        });
                                    }
                                    else
                                    {
                                        this.gvListe.TableElement.Text = "Listelenecek fatura bulunamadı!";
                                        this.pnlKayitBilgisi.Text = "Listelenecek fatura bulunamadı!";
                                    }
                                    this.lblBilgilendirme.Text = "%100 işlem tamamlandı";
                                });
                                // The message box is shown from the worker thread, and the form is
                                // re-enabled only after the user closes it.
                                MessageBox.Show("Fatura gönderme işlemi tamamlandı.", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                this.ArayuzdeCalistir(delegate () { base.Enabled = true; });
                            }
                            catch (Exception exception2)
                            {
                                // Any exception during the send or the grid update re-enables the
                                // form and is logged. The label keeps whatever text it last had.
                                this.ArayuzdeCalistir(delegate () { base.Enabled = true; });
                                Logger.WriteLineError(true, Resource.Get("HaveAnError"), exception2, false);
                            }
                        };
                        System.Threading.Tasks.Task.Factory.StartNew(OnGonder);
                    }
                }
                else
                {
                    MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            };
            // When the user changes the header box, every DataTable row whose Id appears among
            // MasterTemplate.ChildRows is set to the box's state. The change follows ChildRows,
            // not every bound row. The handler does nothing while fireCheckBox is false.
            this.cbTumunuSec.CheckStateChanged += delegate (object s, EventArgs e)
            {
                if (this.fireCheckBox)
                {
                    ((DataTable)this.gvListe.MasterTemplate.DataSource).AsEnumerable().Where(O => this.gvListe.MasterTemplate.ChildRows.Select(x => (int)x.Cells["Id"].Value).Contains<int>(O.Field<int>("Id"))).ToList<DataRow>().ForEach(x => x["Secili"] = this.cbTumunuSec.Checked);
                }
            };
        }

        /// <summary>
        /// Keeps the header box in step with the row ticks without firing the bulk handler. If any
        /// row is unticked, the header is cleared. If all rows read ticked, the header is set to
        /// newValue only when no row holds the opposite value. Example: three rows all true and
        /// newValue true gives a checked header. With newValue false while the cells still read
        /// true, a row equal to !newValue exists, so the header is left as is. An empty grid
        /// changes nothing.
        /// </summary>
        private void SetCheckBoxCheckedState(bool newValue)
        {
            if (this.gvListe.MasterTemplate.ChildRows.Count > 0)
            {
                if (this.gvListe.MasterTemplate.ChildRows.FirstOrDefault(x => !(bool)x.Cells["Secili"].Value) != null)
                {
                    // fireCheckBox wraps the assignment, so the CheckStateChanged handler skips
                    // rewriting all rows.
                    this.fireCheckBox = false;
                    this.cbTumunuSec.Checked = false;
                    this.fireCheckBox = true;
                }
                else
                {
                    if (this.gvListe.MasterTemplate.ChildRows.FirstOrDefault(x => (bool)x.Cells["Secili"].Value == !newValue) == null)
                    {
                        this.fireCheckBox = false;
                        this.cbTumunuSec.Checked = newValue;
                        this.fireCheckBox = true;
                    }
                }
            }
        }

        /// <summary>
        /// Paints every cell of each row that has a non-empty BelgeDurumAciklamasi red with white
        /// text. Rows whose status cell is already red are skipped, so repeated calls after each
        /// send do not restyle them again. Only master rows are checked.
        /// </summary>
        private void HataliSatirlariBoya()
        {
            foreach (GridViewRowInfo info in from R in this.gvListe.Rows
                                             where !string.IsNullOrEmpty(R.Cells["BelgeDurumAciklamasi"].Value.ToString()) && (R.Cells["BelgeDurumAciklamasi"].Style.BackColor != System.Drawing.Color.Red)
                                             select R)
            {
                foreach (GridViewCellInfo current in info.Cells)
                {
                    current.Style.DrawFill = true;
                    current.Style.CustomizeFill = true;
                    current.Style.BackColor = System.Drawing.Color.Red;
                    current.Style.ForeColor = System.Drawing.Color.White;
                }
            }
        }

        /// <summary>
        /// Builds a preview of the first selected invoice. It runs only after a data-cell click and
        /// only when the current row is an invoice, not a line. The XML comes from the same
        /// BelgeIslemleri send methods with belgeyiGoster true, is written to a temporary file, and
        /// opens in frmBelgeyiGoster.
        /// </summary>
        private void FaturayiAc()
        {
            if ((this.satirIndex > -1) && ((this.gvListe.CurrentCell.Parent == null) || !(this.gvListe.CurrentCell.RowInfo.Parent is GridViewDataRowInfo)))
            {
                GridViewRowInfo kayit = this.gvListe.MasterTemplate.SelectedRows[0];
                if (kayit != null)
                {
                    Entities lanraVoEnt = new Entities(selveLin.Classes.Ayarlar.EntityConnectionString());
                    eF_Erp_Baglantilari aktifBaglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, 2, 0);
                    // Same rule as sending: a design file must be set whenever an active e-Archive
                    // connection exists.
                    if ((aktifBaglanti != null) && (aktifBaglanti.eF_Dosyalar == null))
                    {
                        MessageBox.Show("e-Arşiv fatura dizayn dosyası tanımlı değil!\n\nÜrün erp ayarları sekmesinden dizayn tanımlayınız", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                    else
                    {
                        BelgeIslemleri islemleri = null;
                        LutfenBekleyiniz frmPleaseWait = new LutfenBekleyiniz("Belge önizleme oluşturuluyor, lütfen bekleyiniz", null);
                        try
                        {
                            // The Tmp folder under the system folder is created on first use, so
                            // that the file save below has a target.
                            if (!Directory.Exists(selveLin.Classes.Ayarlar.efeSistemKlasorYolu + @"\Tmp"))
                                Directory.CreateDirectory(selveLin.Classes.Ayarlar.efeSistemKlasorYolu + @"\Tmp");
                            // All master DataRows with the chosen invoice number go in, matched as
                            // strings, so invoices that share a number are passed together.
                            List<DataRow> belgeler = ((DataTable)this.gvListe.MasterTemplate.DataSource).AsEnumerable().Where(x => x["FaturaNumarasi"].ToString() == kayit.Cells["FaturaNumarasi"].Value.ToString()).ToList();
                            DataTable belgeDetaylari = null;
                            if (string.IsNullOrEmpty(Ayarlar.EarsivGonderilecekFaturaXmlKlasorYolu))
                                belgeDetaylari = ((DataTable)this.gvListe.Templates[0].DataSource);
                            islemleri = new BelgeIslemleri();
                            islemleri.lanraVoEnt = lanraVoEnt;
                            islemleri.firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                            islemleri.birimKodlari = this.birimKodlari;
                            islemleri.dovizKodlari = this.dovizKodlari;
                            islemleri.belgeler = belgeler;
                            islemleri.belgeDetaylari = belgeDetaylari;
                            islemleri.belgeyiGoster = true;
                            if (string.IsNullOrEmpty(Ayarlar.EarsivGonderilecekFaturaXmlKlasorYolu))
                                islemleri.eArsivFaturalariGonder(aktifBaglanti, "");
                            else
                                islemleri.eArsivFaturalariGonderXml(aktifBaglanti);
                            // BelgeIslemleri reports a failure through its exception property
                            // rather than by throwing. Throwing an empty exception here jumps to
                            // the catch block, which swaps in islemleri.exception before logging.
                            if (islemleri.exception != null)
                                throw new Exception();
                            // A new GUID for each file name means that repeated previews never
                            // write to the same file.
                            string path = selveLin.Classes.Ayarlar.efeSistemKlasorYolu + @"\Tmp\" + Guid.NewGuid().ToString() + ".xml";
                            XmlDocument doc = new XmlDocument
                            {
                                InnerXml = islemleri.xmlIcerik
                            };
                            doc.Save(path);
                            frmBelgeyiGoster goster = new frmBelgeyiGoster(this.belgeListesiTipi, null, null, false, null, "", null);
                            goster.xmlDosyaYolu = path;
                            // The wait form is disposed before the modal preview opens, so it does
                            // not stay up behind it.
                            frmPleaseWait.Dispose();
                            goster.ShowDialog();
                            goster.Dispose();
                        }
                        catch (Exception exception)
                        {
                            frmPleaseWait.Dispose();
                            if ((islemleri != null) && (islemleri.exception != null))
                            {
                                exception = islemleri.exception;
                            }
                            // The log entry carries the invoice number of the row being previewed.
                            Logger.WriteLineError(true, "FaturaNumarası : " + kayit.Cells["FaturaNumarasi"].Value.ToString(), exception, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the XSLT design for every ticked grid row to
        /// uygulamaKlasorYolu\Xslt\&lt;name&gt;.xslt, where the name comes from the dialog. For a
        /// design named A this is "...\Xslt\A.xslt". Only the grid cell changes; nothing is saved
        /// elsewhere.
        /// </summary>
        private void DizaynSec()
        {
            List<GridViewRowInfo> source = (from c in this.gvListe.Rows
                                            where (bool)c.Cells["Secili"].Value == true
                                            select c).ToList<GridViewRowInfo>();
            if ((source == null) || (source.Count == 0))
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                frmDizaynSec frm = new frmDizaynSec();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    source.ForEach(x => x.Cells["XsltDizaynDosyaYolu"].Value = selveLin.Classes.Ayarlar.uygulamaKlasorYolu + @"\Xslt" + @"\" + frm.xsltDosyaAdi + ".xslt");
                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Sets FaturaTipi on every ticked invoice to the type chosen in the dialog. The OZELMATRAH
        /// type is accepted only with exactly one ticked invoice, and only after the special-base
        /// dialog returns OK. That dialog's code, VAT, rate and amount are stored on that row
        /// before the type is written. Cancelling it leaves the type unchanged.
        /// </summary>
        private void FaturaTipiniDegistir()
        {
            List<GridViewRowInfo> source = (from c in this.gvListe.Rows
                                            where (bool)c.Cells["Secili"].Value == true
                                            select c).ToList<GridViewRowInfo>();
            if ((source == null) || (source.Count == 0))
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                frmUrunTipleri frm = new frmUrunTipleri(UrunTipleri.eArsiv);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    if (frm.faturaTipi == FaturaTipleri.OZELMATRAH.Adi())
                    {
                        if (source.Count > 1)
                        {
                            MessageBox.Show("OZELMATRAH fatura tipi için, bir adet fatura seçilmelidir!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return;
                        }
                        frmOzelMatrah frmOzelMatrah = new frmOzelMatrah();
                        if (frmOzelMatrah.ShowDialog() == DialogResult.OK)
                        {
                            GridViewRowInfo info = source[0];
                            info.Cells["OzelMatrahKodu"].Value = frmOzelMatrah.matrahKodu;
                            info.Cells["OzelMatrahKdv"].Value = frmOzelMatrah.matrah;
                            info.Cells["OzelMatrahOran"].Value = frmOzelMatrah.matrahOrani;
                            info.Cells["OzelMatrahTutar"].Value = frmOzelMatrah.matrahTutari;
                        }
                        else
                        {
                            return;
                        }
                    }
                    try
                    {
                        source.ForEach(x => x.Cells["FaturaTipi"].Value = frm.faturaTipi);
                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception exception)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), exception, false);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the first token of the chosen export code into IhracKayitliKod on every ticked
        /// invoice row; lines are not touched.
        /// </summary>
        private void IhracKayitliKodGir()
        {
            List<GridViewRowInfo> source = (from c in this.gvListe.Rows
                                            where (bool)c.Cells["Secili"].Value == true
                                            select c).ToList<GridViewRowInfo>();
            if ((source == null) || (source.Count == 0))
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                frmIhracKayitliKod frm = new frmIhracKayitliKod();
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        source.ForEach(x => x.Cells["IhracKayitliKod"].Value = frm.secilenIhracKayitliKod.Split(new char[]
                        {
                            ' '
                        })[0]);
                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception exception)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), exception, false);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the chosen tax-exemption code at two levels: first into every line of each ticked
        /// invoice, matched by FaturaNumarasi in the Templates[0] DataTable, then into the invoice
        /// rows. If the line step throws, the invoice rows are left unchanged. The dialog is
        /// disposed whether or not OK was pressed.
        /// </summary>
        private void VergiIstisnaMuafiyetKoduGir()
        {
            List<GridViewRowInfo> source = (from c in this.gvListe.Rows
                                            where (bool)c.Cells["Secili"].Value == true
                                            select c).ToList<GridViewRowInfo>();
            if ((source == null) || (source.Count == 0))
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                frmVergiIstisnaMuafiyetSebebi frm = new frmVergiIstisnaMuafiyetSebebi(false);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        string istisnaKodu = frm.secilenVergiIstisnaMuafiyetKodu.Split(new char[]
                        {
                            ' '
                        })[0];
                        foreach (GridViewRowInfo info in source)
                        {
                            List<DataRow> list =
                                    (from x in ((DataTable)this.gvListe.Templates[0].DataSource).AsEnumerable()
                                     where x["FaturaNumarasi"].ToString() == info.Cells["FaturaNumarasi"].Value.ToString()
                                     select x).ToList();
                            list.ForEach(x => x["VergiIstisnaMuafiyetKodu"] = istisnaKodu);
                        }
                        source.ForEach(x => x.Cells["VergiIstisnaMuafiyetKodu"].Value = istisnaKodu);
                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception exception)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), exception, false);
                    }
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Turns ticked foreign-currency invoices into TL invoices using TL amounts fetched again
        /// from the ERP. It does not compute them locally. Every ticked invoice must be non-TRY,
        /// the user must confirm, and the ERP setting for this conversion must allow it before
        /// anything changes.
        /// </summary>
        private void ErpTLFaturasinaDonustur()
        {
            List<GridViewRowInfo> source = (from c in this.gvListe.Rows
                                            where (bool)c.Cells["Secili"].Value == true
                                            select c).ToList<GridViewRowInfo>();
            if ((source == null) || (source.Count == 0))
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // Any ticked invoice whose currency resolves to TRY blocks the whole operation.
                GridViewRowInfo info = source.FirstOrDefault<GridViewRowInfo>(x => GenelMethodlar.DovizKodunuGetir(this.dovizKodlari, SafeVar.GetString(x.Cells["ParaBirimi"].Value)) == "TRY");
                if (info != null)
                {
                    MessageBox.Show("Seçilenler arasında TL faturası bulunmaktadır\nYalnızca dövizli faturalar, TL faturasına dönüştürülebilir!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (MessageBox.Show("Seçtiğiniz faturalar, TL faturasına dönüştürülecek, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        Entities lanraVoEnt = new Entities(selveLin.Classes.Ayarlar.EntityConnectionString());
                        UrunTipleri eArsiv = UrunTipleri.eArsiv;
                        eF_Erp_Baglantilari aktifBaglanti = GenelMethodlar.AktifBaglantiyiGetir(lanraVoEnt, (int)eArsiv, 0);
                        // With no active connection the setting check is skipped. A missing or
                        // empty setting counts as false and stops the action. A value bool.Parse
                        // cannot read lands in the empty catch, and the conversion goes on.
                        if (aktifBaglanti != null)
                        {
                            try
                            {
                                eF_Erp_Baglanti_Ayarlari ayarlari = aktifBaglanti.eF_Erp_Baglanti_Ayarlari.FirstOrDefault<eF_Erp_Baglanti_Ayarlari>(x => x.Ayar_Adi == "Dovizli_Belgenin_TL_Belgesine_Donusturulmesi_Aktif_Mi");
                                bool flag = (ayarlari != null) && !string.IsNullOrEmpty(ayarlari.Ayar_Degeri) ? bool.Parse(ayarlari.Ayar_Degeri) : false;
                                if (!flag)
                                {
                                    MessageBox.Show("Erp dövizli faturaların TL faturasına dönüştürülmesi aktif mi ayarı kapalı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                            }
                            catch
                            {
                            }
                        }

                        // Builds a quoted, comma-separated list in grid order, for example
                        // 'A1','A2', which ErpdenFaturalariAl takes as its invoice filter.
                        string faturaNumaralari = string.Join(",", source.Select<GridViewRowInfo, string>(x => "'" + x.Cells["FaturaNumarasi"].Value.ToString() + "'").ToList<string>());
                        BelgeIslemleri belgeIslemleri = new BelgeIslemleri();
                        belgeIslemleri.lanraVoEnt = lanraVoEnt;
                        belgeIslemleri.firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                        belgeIslemleri.urunTipi = eArsiv;
                        belgeIslemleri.baslangicZamani = this.dtpIssueDateStartTime.Value;
                        belgeIslemleri.bitisZamani = this.dtpIssueDateEndTime.Value;
                        belgeIslemleri.frmMessage = null;
                        // ErpdenVergilerCekilecekMi is set to 0 on every ticked row before the
                        // query runs; it stays 0 even when the query result is rejected below.
                        source.ForEach(x => x.Cells["ErpdenVergilerCekilecekMi"].Value = 0);
                        Tuple<DataTable, DataTable> tuple = belgeIslemleri.ErpdenFaturalariAl(false, faturaNumaralari);
                        if ((tuple == null) || (tuple.Item1 == null))
                        {
                            MessageBox.Show("Erp TL faturasına dönüştür sorgusunun sonucu boş döndüğü için işlem gerçekleştirilemedi!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else if (faturaNumaralari != string.Join(",", (from x in tuple.Item1.AsEnumerable()
                                                                       select "'" + x["FaturaNumarasi"].ToString() + "'").ToList<string>()))
                        {
                            MessageBox.Show("Seçtiğiniz fatura numaraları ile erp TL faturasına dönüştür sorgusunun sonucundan dönen\nfatura numaraları aynı olmadığı için işlem gerçekleştirilemedi!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        }
                        else
                        {
                            foreach (DataRow row in tuple.Item1.AsEnumerable())
                            {
                                // For each returned header the code finds its grid row, its ERP
                                // lines and its on-screen lines. The line numbers on both sides
                                // are compared as sorted string lists; string order is used on
                                // both sides, so the comparison holds. On a mismatch the method
                                // returns, and invoices already converted earlier in this loop
                                // stay converted.
                                GridViewRowInfo fatura = source.FirstOrDefault(x => x.Cells["FaturaNumarasi"].Value.ToString() == row["FaturaNumarasi"].ToString());

                                List<DataRow> faturaKalemleriDt = (from x in tuple.Item2.AsEnumerable()
                                                                   where x["FaturaNumarasi"].ToString() == fatura.Cells["FaturaNumarasi"].Value.ToString()
                                                                   select x).ToList();

                                List<DataRow> source2 = (from x in ((DataTable)this.gvListe.Templates[0].DataSource).AsEnumerable()
                                                         where x["FaturaNumarasi"].ToString() == fatura.Cells["FaturaNumarasi"].Value.ToString()
                                                         select x).ToList();

                                if (string.Join(",", source2.Select(x => x["SatirNumarasi"].ToString()).OrderBy(x => x).ToList()) != string.Join(",", faturaKalemleriDt.Select(x => x["SatirNumarasi"].ToString()).OrderBy(x => x).ToList()))
                                {
                                    MessageBox.Show(fatura.Cells["FaturaNumarasi"].Value.ToString() + " nolu faturanın erp TL faturasına dönüştür sorgusunun sonucundan dönen kalemleri ile\nekrandaki fatura kalemleri eşleşmediği için işlem gerçekleştirilemedi\nAra tuşuna basıp ekranı yenileyerek işlemi tekrar deneyiniz!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                    return;
                                }
                                // The old currency and rate are kept inside ParaBirimi, for
                                // example "USD" at 32.5 becomes "TRY|USD|32.5" (the rate in
                                // current-culture format). The rate becomes 1, and the header
                                // totals are copied from the ERP row.
                                decimal num = (decimal)fatura.Cells["DovizKuru"].Value;
                                fatura.Cells["ParaBirimi"].Value = "TRY|" + fatura.Cells["ParaBirimi"].Value + "|" + num;
                                fatura.Cells["DovizKuru"].Value = 1;
                                fatura.Cells["MalHizmetToplamTutari"].Value = row["MalHizmetToplamTutari"];
                                fatura.Cells["ToplamIskonto"].Value = row["ToplamIskonto"];
                                fatura.Cells["ToplamVergi"].Value = row["ToplamVergi"];
                                fatura.Cells["ToplamTevkifat"].Value = row["ToplamTevkifat"];
                                fatura.Cells["ToplamOtv"].Value = row["ToplamOtv"];
                                fatura.Cells["VergiDahilToplamTutar"].Value = row["VergiDahilToplamTutar"];
                                fatura.Cells["OdenecekTutar"].Value = row["OdenecekTutar"];
                                fatura.Cells["OzelMatrahTutar"].Value = row["OzelMatrahTutar"];
                                fatura.Cells["NavlunTutari"].Value = row["NavlunTutari"];
                                fatura.Cells["SigortaTutari"].Value = row["SigortaTutari"];

                                // Each on-screen line takes its amounts from the ERP line with the
                                // same SatirNumarasi, and its own rate becomes 1.
                                source2.ForEach(delegate (DataRow x)
                                {
                                    DataRow faturaKalemiDT = faturaKalemleriDt.FirstOrDefault<DataRow>(y => y["SatirNumarasi"].ToString() == x["SatirNumarasi"].ToString());
                                    x["BirimFiyat"] = faturaKalemiDT["BirimFiyat"];
                                    x["IskontoTutari1"] = faturaKalemiDT["IskontoTutari1"];
                                    x["IskontoTutari2"] = faturaKalemiDT["IskontoTutari2"];
                                    x["IskontoTutari3"] = faturaKalemiDT["IskontoTutari3"];
                                    x["IskontoTutari4"] = faturaKalemiDT["IskontoTutari4"];
                                    x["IskontoTutari5"] = faturaKalemiDT["IskontoTutari5"];
                                    x["IskontoTutari6"] = faturaKalemiDT["IskontoTutari6"];
                                    x["FaturaAltiIskontoTutari1"] = faturaKalemiDT["FaturaAltiIskontoTutari1"];
                                    x["FaturaAltiIskontoTutari2"] = faturaKalemiDT["FaturaAltiIskontoTutari2"];
                                    x["FaturaAltiIskontoTutari3"] = faturaKalemiDT["FaturaAltiIskontoTutari3"];
                                    x["FaturaAltiIskontoTutari4"] = faturaKalemiDT["FaturaAltiIskontoTutari4"];
                                    x["FaturaAltiIskontoTutari5"] = faturaKalemiDT["FaturaAltiIskontoTutari5"];
                                    x["FaturaAltiIskontoTutari6"] = faturaKalemiDT["FaturaAltiIskontoTutari6"];
                                    x["VergiTutari"] = faturaKalemiDT["VergiTutari"];
                                    x["TevkifatTutari"] = faturaKalemiDT["TevkifatTutari"];
                                    x["OtvVergiTutari"] = faturaKalemiDT["OtvVergiTutari"];
                                    x["StopajVergiTutari"] = faturaKalemiDT["StopajVergiTutari"];
                                    x["MeraFonuTutari"] = faturaKalemiDT["MeraFonuTutari"];
                                    x["OivTutari"] = faturaKalemiDT["OivTutari"];
                                    x["MalHizmetTutari"] = faturaKalemiDT["MalHizmetTutari"];
                                    x["SatirDovizKuru"] = 1;
                                });
                            }
                            MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    catch (Exception exception)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), exception, false);
                    }
                }
            }
        }

        /// <summary>
        /// Converts ticked foreign-currency invoices to TL locally, with no ERP call. Header
        /// amounts are multiplied by the invoice's DovizKuru and each line's amounts by that line's
        /// own SatirDovizKuru. An exception partway through is logged and leaves the invoices
        /// already processed converted.
        /// </summary>
        private void TLFaturasinaDonustur()
        {
            List<GridViewRowInfo> source = (from c in this.gvListe.Rows
                                            where (bool)c.Cells["Secili"].Value == true
                                            select c).ToList<GridViewRowInfo>();
            if ((source == null) || (source.Count == 0))
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                GridViewRowInfo info = source.FirstOrDefault<GridViewRowInfo>(x => GenelMethodlar.DovizKodunuGetir(this.dovizKodlari, SafeVar.GetString(x.Cells["ParaBirimi"].Value)) == "TRY");
                if (info != null)
                {
                    MessageBox.Show("Seçilenler arasında TL faturası bulunmaktadır\nYalnızca dövizli faturalar, TL faturasına dönüştürülebilir!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
                else if (MessageBox.Show("Seçtiğiniz fatura, TL faturasına dönüştürülecek, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    try
                    {
                        foreach (GridViewRowInfo info2 in source)
                        {
                            List<DataRow> list = (from c in ((DataTable)this.gvListe.Templates[0].DataSource).AsEnumerable()
                                                  where c["FaturaNumarasi"].ToString() == info2.Cells["FaturaNumarasi"].Value.ToString()
                                                  select c).ToList<DataRow>();
                            // Example: DovizKuru 30 turns "EUR" into "TRY|EUR|30", and an
                            // OdenecekTutar of 100 into 3000. The rate is read before being set to
                            // 1, and every product below uses this saved value.
                            decimal doviz = (decimal)info2.Cells["DovizKuru"].Value;
                            info2.Cells["ParaBirimi"].Value = "TRY|" + info2.Cells["ParaBirimi"].Value + "|" + doviz;
                            info2.Cells["DovizKuru"].Value = 1;
                            info2.Cells["MalHizmetToplamTutari"].Value = (decimal)info2.Cells["MalHizmetToplamTutari"].Value * doviz;
                            info2.Cells["ToplamIskonto"].Value = (decimal)info2.Cells["ToplamIskonto"].Value * doviz;
                            info2.Cells["ToplamArttirim"].Value = (decimal)info2.Cells["ToplamArttirim"].Value * doviz;
                            info2.Cells["ToplamVergi"].Value = (decimal)info2.Cells["ToplamVergi"].Value * doviz;
                            info2.Cells["ToplamTevkifat"].Value = (decimal)info2.Cells["ToplamTevkifat"].Value * doviz;
                            info2.Cells["ToplamOtv"].Value = (decimal)info2.Cells["ToplamOtv"].Value * doviz;
                            info2.Cells["VergiDahilToplamTutar"].Value = (decimal)info2.Cells["VergiDahilToplamTutar"].Value * doviz;
                            info2.Cells["OdenecekTutar"].Value = (decimal)info2.Cells["OdenecekTutar"].Value * doviz;
                            info2.Cells["OzelMatrahTutar"].Value = (decimal)info2.Cells["OzelMatrahTutar"].Value * doviz;
                            info2.Cells["NavlunTutari"].Value = (decimal)info2.Cells["NavlunTutari"].Value * doviz;
                            info2.Cells["SigortaTutari"].Value = (decimal)info2.Cells["SigortaTutari"].Value * doviz;

                            // Lines use their own rate, not the header one. A line with
                            // SatirDovizKuru 30 and BirimFiyat 2 ends with BirimFiyat 60 and rate
                            // 1.
                            list.ForEach(delegate (DataRow x)
                            {
                                decimal num2 = (decimal)x["SatirDovizKuru"];
                                x["BirimFiyat"] = (decimal)x["BirimFiyat"] * num2;
                                x["IskontoTutari1"] = (decimal)x["IskontoTutari1"] * num2;
                                x["IskontoTutari2"] = (decimal)x["IskontoTutari2"] * num2;
                                x["IskontoTutari3"] = (decimal)x["IskontoTutari3"] * num2;
                                x["IskontoTutari4"] = (decimal)x["IskontoTutari4"] * num2;
                                x["IskontoTutari5"] = (decimal)x["IskontoTutari5"] * num2;
                                x["IskontoTutari6"] = (decimal)x["IskontoTutari6"] * num2;
                                x["FaturaAltiIskontoTutari1"] = (decimal)x["FaturaAltiIskontoTutari1"] * num2;
                                x["FaturaAltiIskontoTutari2"] = (decimal)x["FaturaAltiIskontoTutari2"] * num2;
                                x["FaturaAltiIskontoTutari3"] = (decimal)x["FaturaAltiIskontoTutari3"] * num2;
                                x["FaturaAltiIskontoTutari4"] = (decimal)x["FaturaAltiIskontoTutari4"] * num2;
                                x["FaturaAltiIskontoTutari5"] = (decimal)x["FaturaAltiIskontoTutari5"] * num2;
                                x["FaturaAltiIskontoTutari6"] = (decimal)x["FaturaAltiIskontoTutari6"] * num2;
                                x["ArttirimTutari"] = (decimal)x["ArttirimTutari"] * num2;
                                x["VergiTutari"] = (decimal)x["VergiTutari"] * num2;
                                x["TevkifatTutari"] = (decimal)x["TevkifatTutari"] * num2;
                                x["OtvVergiTutari"] = (decimal)x["OtvVergiTutari"] * num2;
                                x["StopajVergiTutari"] = (decimal)x["StopajVergiTutari"] * num2;
                                x["BorsaTescilUcretTutari"] = (decimal)x["BorsaTescilUcretTutari"] * num2;
                                x["MeraFonuTutari"] = (decimal)x["MeraFonuTutari"] * num2;
                                x["OivTutari"] = (decimal)x["OivTutari"] * num2;
                                x["MalHizmetTutari"] = (decimal)x["MalHizmetTutari"] * num2;
                                x["SatirDovizKuru"] = 1;
                            });
                        }
                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception exception)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), exception, false);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the same market-fee details on every ticked invoice, but only when all of them
        /// already have FaturaTipi HKSKOMISYONCU. A single other type stops the action with a
        /// warning, before the dialog opens.
        /// </summary>
        private void HalTipiFaturaMasraflariniGir()
        {
            List<GridViewRowInfo> source = (from c in this.gvListe.Rows
                                            where (bool)c.Cells["Secili"].Value == true
                                            select c).ToList<GridViewRowInfo>();
            if ((source == null) || (source.Count == 0))
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                bool flag = false;
                List<GridViewCellInfo> list2 = (from x in source select x.Cells["FaturaTipi"]).Distinct<GridViewCellInfo>().ToList<GridViewCellInfo>();
                if (list2.All(x => x.Value.ToString() == FaturaTipleri.HKSKOMISYONCU.ToString()))
                {
                    flag = true;
                }
                else
                {
                    MessageBox.Show("Seçilenler arasında HKSKOMISYONCU tipinde olmayan faturalar bulunmaktadır! Önce Faturaların tipini HKSKOMISYONCU olarak güncelleyiniz.", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                if (flag)
                {
                    frmHalTipiFaturaMasraflariniGir frm = new frmHalTipiFaturaMasraflariniGir();
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            source.ForEach(x => x.Cells["HksMasrafBilgileri"].Value = frm.hksMasrafBilgileri);
                            MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                        catch (Exception exception)
                        {
                            Logger.WriteLineError(true, Resource.Get("HaveAnError"), exception, false);
                        }
                    }
                    frm.Dispose();
                }
            }
        }

        /// <summary>
        /// Writes one note into Not5 of every ticked invoice. With exactly one ticked invoice the
        /// dialog opens with that row's current Not5; with more it is not pre-filled.
        /// </summary>
        private void AciklamaEkle()
        {
            List<GridViewRowInfo> source = (from c in this.gvListe.Rows
                                            where (bool)c.Cells["Secili"].Value == true
                                            select c).ToList<GridViewRowInfo>();
            if ((source == null) || (source.Count == 0))
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                frmAciklamaEkle frm = new frmAciklamaEkle();
                if (source.Count == 1)
                {
                    frm.aciklama = source[0].Cells["Not5"].Value.ToString();
                }
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    try
                    {
                        source.ForEach(x => x.Cells["Not5"].Value = frm.aciklama);
                        MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    catch (Exception exception)
                    {
                        Logger.WriteLineError(true, Resource.Get("HaveAnError"), exception, false);
                    }
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Changes the e-mail of one customer and needs exactly one ticked invoice; zero or several
        /// stop with a warning.
        /// </summary>
        private void CariEpostaGir()
        {
            List<GridViewRowInfo> source = (from c in this.gvListe.Rows
                                            where (bool)c.Cells["Secili"].Value == true
                                            select c).ToList<GridViewRowInfo>();
            if ((source == null) || (source.Count == 0))
            {
                MessageBox.Show("Seçili kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else if (source.Count > 1)
            {
                MessageBox.Show("Tek kayıt seçilmelidir!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
            else
            {
                // The customer values come from the ticked row. After OK, the e-mail
                // goes to every listed row with the same VknTckn and MusteriKodu, not only to the
                // marked one.
                string vknTckn = source[0].Cells["VknTckn"].Value.ToString();
                string cariKodu = source[0].Cells["MusteriKodu"].Value.ToString();
                string eposta = source[0].Cells["Eposta"].Value.ToString();
                // The dialog opens with the ticked row's tax number, customer code and current
                // e-mail.
                frmCariEpostaGir frm = new frmCariEpostaGir(vknTckn, cariKodu, eposta);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.gvListe.Rows.Where(x => x.Cells["VknTckn"].Value.ToString() == vknTckn && x.Cells["MusteriKodu"].Value.ToString() == cariKodu).ToList<GridViewRowInfo>()
                        .ForEach(x => x.Cells["Eposta"].Value = frm.cariEposta);
                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                frm.Dispose();
            }
        }

        /// <summary>
        /// Sets the default range to today from 00:00:00.000 to 23:59:59.999, the end being the
        /// next midnight minus one millisecond. It also hooks both pickers so that picking a day in
        /// the calendar keeps the time already set.
        /// </summary>
        private void TakvimleriAyarla()
        {
            DateTime time = DateTime.Now;
            this.dtpIssueDateStartTime.Value = time.Date;
            this.dtpIssueDateEndTime.Value = time.Date.AddDays(1.0).AddMilliseconds(-1.0);
            this.dtpIssueDateStartTime.Opening += new CancelEventHandler(this.DateTimePicker_Opening);
            this.dtpIssueDateStartTime.Closed += new RadPopupClosedEventHandler(this.DateTimePicker_Closed);
            this.dtpIssueDateEndTime.Opening += new CancelEventHandler(this.DateTimePicker_Opening);
            this.dtpIssueDateEndTime.Closed += new RadPopupClosedEventHandler(this.DateTimePicker_Closed);
        }

        /// <summary>
        /// Runs when a calendar opens and saves the picker's current hour, minute and second into
        /// the shared fields.
        /// </summary>
        private void DateTimePicker_Opening(object sender, CancelEventArgs e)
        {
            RadDateTimePicker picker = (RadDateTimePicker)sender;
            this.saat = picker.Value.Hour;
            this.dakika = picker.Value.Minute;
            this.saniye = picker.Value.Second;
        }

        /// <summary>
        /// Rebuilds the value from the picked date and the saved time. Milliseconds are not kept,
        /// so an end time of 23:59:59.999 comes back as 23:59:59.000 after any pick.
        /// </summary>
        private void DateTimePicker_Closed(object sender, RadPopupClosedEventArgs args)
        {
            RadDateTimePicker picker = (RadDateTimePicker)sender;
            picker.Value = new DateTime(picker.Value.Year, picker.Value.Month, picker.Value.Day, this.saat, this.dakika, this.saniye);
        }

        /// <summary>
        /// Reloads everything for the session firm. It refreshes unit and currency codes, asks
        /// BelgeIslemleri for a (headers, lines) pair for the date range, from the ERP or from the
        /// XML folder, binds it through GridiDoldur, and rewrites the summary. The wait form goes
        /// to BelgeIslemleri and is disposed on both exits. On an exception the grid keeps its
        /// previous content and the error is logged.
        /// </summary>
        private void FormuHazirla()
        {
            LutfenBekleyiniz beklemeFormu = new LutfenBekleyiniz("Erp'den faturalar alınıyor, lütfen bekleyiniz...", null);
            try
            {
                Entities lanraVoEnt = new Entities(selveLin.Classes.Ayarlar.EntityConnectionString());
                this.birimKodlari = lanraVoEnt.eF_Firma_Birim_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).ToList<eF_Firma_Birim_Kodlari>();
                this.dovizKodlari = lanraVoEnt.ef_Firma_Doviz_Kodlari.Where(x => x.Firma_Id == Ayarlar.SessionUser.Firma_Id).ToList<ef_Firma_Doviz_Kodlari>();
                BelgeIslemleri belgeIslemleri = new BelgeIslemleri();
                belgeIslemleri.lanraVoEnt = lanraVoEnt;
                belgeIslemleri.firma = lanraVoEnt.eF_Firmalar.Where(x => x.Id == Ayarlar.SessionUser.Firma_Id).FirstOrDefault();
                belgeIslemleri.urunTipi = UrunTipleri.eArsiv;
                belgeIslemleri.baslangicZamani = this.dtpIssueDateStartTime.Value;
                belgeIslemleri.bitisZamani = this.dtpIssueDateEndTime.Value;
                belgeIslemleri.frmMessage = null;
                belgeIslemleri.frmPleaseWait = beklemeFormu;
                // Item1 holds one row per invoice and Item2 the lines; in XML mode only Item1 is
                // bound.
                Tuple<DataTable, DataTable> result = null;
                if (string.IsNullOrEmpty(selveLin.Classes.Ayarlar.EarsivGonderilecekFaturaXmlKlasorYolu))
                    result = belgeIslemleri.ErpdenFaturalariAl(false, null);
                else
                    result = belgeIslemleri.ErpdenFaturalariAlXml();
                this.GridiDoldur(result);
                if ((this.gvListe.Rows != null) && (this.gvListe.Rows.Count<GridViewRowInfo>() > 0))
                {
                    // Summary as in the send handler: the row count and the OdenecekTutar total,
                    // formatted with N2.
                    this.pnlKayitBilgisi.Text = string.Concat(new object[] { this.gvListe.Rows.Count<GridViewRowInfo>(), " adet fatura listelendi [ Toplam ödenecek tutar : ", this.gvListe.Rows.Sum<GridViewRowInfo>(x => (decimal)x.Cells["OdenecekTutar"].Value).ToString("N2"), " ]" });
                }
                else
                {
                    this.gvListe.TableElement.Text = "Listelenecek fatura bulunamadı!";
                    this.pnlKayitBilgisi.Text = "Listelenecek fatura bulunamadı!";
                }
                // Clears the header box for the new list without letting the bulk handler write
                // Secili into the new rows.
                this.fireCheckBox = false;
                this.cbTumunuSec.Checked = false;
                this.fireCheckBox = true;
                beklemeFormu.Dispose();
            }
            catch (Exception exception)
            {
                beklemeFormu.Dispose();
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), exception, false);
            }
        }

        /// <summary>
        /// Binds the invoice table, sets headers and formats, and makes every column read-only
        /// except Secili. It restores the saved layout, then sizes the columns. In ERP mode it
        /// rebuilds the single line template linked by FaturaNumarasi. Each named column must exist
        /// in the tables, or the call throws and FormuHazirla logs it.
        /// </summary>
        private void GridiDoldur(Tuple<DataTable, DataTable> Result)
        {
            this.belgeListesiTipi = ListeTipleri.EarsivErpListe;
            this.gvListe.DataSource = Result.Item1;
            this.gvListe.MasterTemplate.Columns["Secili"].HeaderText = "";
            this.gvListe.MasterTemplate.Columns["Id"].IsVisible = false;
            this.gvListe.MasterTemplate.Columns["BelgeDurumAciklamasi"].IsVisible = false;
            this.gvListe.MasterTemplate.Columns["EttnNumarasi"].IsVisible = false;
            this.gvListe.MasterTemplate.Columns["ErpFaturaId"].HeaderText = "Erp No";
            this.gvListe.MasterTemplate.Columns["ErpBelgeNumarasi"].HeaderText = "Erp Belge No";
            this.gvListe.MasterTemplate.Columns["EtiketOlusturulmaTarihi"].HeaderText = "Etiket Oluşturulma Tarihi";
            this.gvListe.MasterTemplate.Columns["Etiket"].HeaderText = "Etiket";
            this.gvListe.MasterTemplate.Columns["VknTckn"].HeaderText = "Müşteri Vkn/Tckn";
            this.gvListe.MasterTemplate.Columns["MusteriAdi"].HeaderText = "Müşteri Adı";
            this.gvListe.MasterTemplate.Columns["MusteriKodu"].HeaderText = "Müşteri Kodu";
            this.gvListe.MasterTemplate.Columns["CaddeSokak"].HeaderText = "Sokak";
            this.gvListe.MasterTemplate.Columns["BinaAdi"].HeaderText = "Bina Adı";
            this.gvListe.MasterTemplate.Columns["BinaNumarasi"].HeaderText = "Bina No";
            this.gvListe.MasterTemplate.Columns["MahalleSemtIlce"].HeaderText = "İlçe";
            this.gvListe.MasterTemplate.Columns["Sehir"].HeaderText = "İl";
            this.gvListe.MasterTemplate.Columns["PostaKodu"].HeaderText = "Posta Kodu";
            this.gvListe.MasterTemplate.Columns["TelefonNumarasi"].HeaderText = "Telefon";
            this.gvListe.MasterTemplate.Columns["FaksNumarasi"].HeaderText = "FaksNumarasi";
            this.gvListe.MasterTemplate.Columns["Eposta"].HeaderText = "Eposta";
            this.gvListe.MasterTemplate.Columns["VergiDairesi"].HeaderText = "Vergi Dairesi";
            this.gvListe.MasterTemplate.Columns["FaturaProfili"].HeaderText = "Fatura Profili";
            this.gvListe.MasterTemplate.Columns["FaturaTipi"].HeaderText = "Fatura Tipi";
            this.gvListe.MasterTemplate.Columns["FaturaNumarasi"].HeaderText = "Fatura Numarası";
            this.gvListe.MasterTemplate.Columns["FaturaTarihi"].HeaderText = "Fatura Tarihi";
            this.gvListe.MasterTemplate.Columns["IrsaliyeNumarasi"].HeaderText = "İrsaliye Numarası";
            this.gvListe.MasterTemplate.Columns["IrsaliyeTarihi"].HeaderText = "İrsaliye Tarihi";
            this.gvListe.MasterTemplate.Columns["SiparisNumarasi"].HeaderText = "Sipariş Numarası";
            this.gvListe.MasterTemplate.Columns["SiparisTarihi"].HeaderText = "Sipariş Tarihi";
            this.gvListe.MasterTemplate.Columns["VadeTarihi"].HeaderText = "Vade Tarihi";
            this.gvListe.MasterTemplate.Columns["MalHizmetToplamTutari"].HeaderText = "Mal Hizmet Toplam Tutarı";
            this.gvListe.MasterTemplate.Columns["MalHizmetToplamTutari"].FormatString = "{0:F2}";
            this.gvListe.MasterTemplate.Columns["ToplamIskonto"].HeaderText = "Toplam İskonto";
            this.gvListe.MasterTemplate.Columns["ToplamIskonto"].FormatString = "{0:F2}";
            this.gvListe.MasterTemplate.Columns["ToplamArttirim"].HeaderText = "Toplam Arttırım";
            this.gvListe.MasterTemplate.Columns["ToplamArttirim"].FormatString = "{0:F2}";
            this.gvListe.MasterTemplate.Columns["ToplamTevkifat"].HeaderText = "Tevkifat Tutarı";
            this.gvListe.MasterTemplate.Columns["ToplamTevkifat"].FormatString = "{0:F2}";
            this.gvListe.MasterTemplate.Columns["ToplamVergi"].HeaderText = "Hesaplanan KDV Tutar";
            this.gvListe.MasterTemplate.Columns["ToplamVergi"].FormatString = "{0:F2}";
            this.gvListe.MasterTemplate.Columns["VergiDahilToplamTutar"].HeaderText = "Vergiler Dahil Toplam Tutar";
            this.gvListe.MasterTemplate.Columns["VergiDahilToplamTutar"].FormatString = "{0:F2}";
            this.gvListe.MasterTemplate.Columns["OdenecekTutar"].HeaderText = "Ödenecek Tutar";
            this.gvListe.MasterTemplate.Columns["OdenecekTutar"].FormatString = "{0:F2}";
            this.gvListe.MasterTemplate.Columns["Not1"].HeaderText = "Not1";
            this.gvListe.MasterTemplate.Columns["Not2"].HeaderText = "Not2";
            this.gvListe.MasterTemplate.Columns["Not3"].HeaderText = "Not3";
            this.gvListe.MasterTemplate.Columns["Not4"].HeaderText = "Not4";
            this.gvListe.MasterTemplate.Columns["Not5"].HeaderText = "Not5";
            this.gvListe.MasterTemplate.Columns["VergiIstisnaMuafiyetKodu"].HeaderText = "Vergi İstisna Muafiyet Kodu";
            this.gvListe.MasterTemplate.Columns["ParaBirimi"].HeaderText = "Para Birimi";
            this.gvListe.MasterTemplate.Columns["DovizKuru"].HeaderText = "Döviz-TL Kur";
            this.gvListe.MasterTemplate.Columns["MusteriNumarasi"].HeaderText = "Müşteri No";
            this.gvListe.MasterTemplate.Columns["BayiNumarasi"].HeaderText = "Bayi No";
            // Every column is locked first and Secili unlocked afterwards; reversing the order
            // would leave the tick column read-only.
            foreach (GridViewColumn column in this.gvListe.MasterTemplate.Columns)
            {
                column.ReadOnly = true;
            }
            this.gvListe.MasterTemplate.Columns["Secili"].ReadOnly = false;
            int num;
            // Loads or stores the column arrangement under the belgeListesiTipi key, the key
            // btnGorunumuKaydet saves under.
            GridKolonAyarlari.SaveAndGetColumnArrangementXmlFile("OpenDocument", out num, ref this.gvListe, this.belgeListesiTipi.ToString());
            // Best-fit runs after the layout is applied, and the Secili width is set afterwards so
            // best-fit does not override it.
            this.gvListe.MasterTemplate.BestFitColumns();
            this.gvListe.MasterTemplate.Columns["Secili"].Width = 80;
            if (string.IsNullOrEmpty(selveLin.Classes.Ayarlar.EarsivGonderilecekFaturaXmlKlasorYolu))
            {
                // Relations and templates are cleared first so that each reload leaves exactly one
                // child template. Line-level code reads gvListe.Templates[0] and expects it to be
                // this one.
                this.gvListe.Relations.Clear();
                this.gvListe.MasterTemplate.Templates.Clear();
                GridViewTemplate child = new GridViewTemplate
                {
                    DataSource = Result.Item2
                };
                this.gvListe.MasterTemplate.Templates.Add(child);
                GridViewRelation relation = new GridViewRelation(this.gvListe.MasterTemplate)
                {
                    ChildTemplate = child
                };
                // Lines appear under the invoice whose FaturaNumarasi matches theirs; the child
                // copy of that column is hidden below.
                relation.ParentColumnNames.Add("FaturaNumarasi");
                relation.ChildColumnNames.Add("FaturaNumarasi");
                this.gvListe.Relations.Add(relation);
                this.gvListe.Templates[0].Columns["Id"].IsVisible = false;
                this.gvListe.Templates[0].Columns["FaturaNumarasi"].IsVisible = false;
                this.gvListe.Templates[0].Columns["ErpFaturaId"].IsVisible = false;
                this.gvListe.Templates[0].Columns["MalHizmetAdi"].HeaderText = "Mal Hizmet";
                this.gvListe.Templates[0].Columns["MalHizmetMiktar"].HeaderText = "Miktar";
                this.gvListe.Templates[0].Columns["BirimKodu"].HeaderText = "Birim";
                this.gvListe.Templates[0].Columns["BirimFiyat"].HeaderText = "Birim Fiyat";
                this.gvListe.Templates[0].Columns["IskontoOrani1"].HeaderText = "İsk1 %";
                this.gvListe.Templates[0].Columns["IskontoOrani2"].HeaderText = "İsk2 %";
                this.gvListe.Templates[0].Columns["IskontoOrani3"].HeaderText = "İsk3 %";
                this.gvListe.Templates[0].Columns["IskontoOrani4"].HeaderText = "İsk4 %";
                this.gvListe.Templates[0].Columns["IskontoOrani5"].HeaderText = "İsk5 %";
                this.gvListe.Templates[0].Columns["IskontoOrani6"].HeaderText = "İsk6 %";
                this.gvListe.Templates[0].Columns["IskontoTutari1"].HeaderText = "İsk1";
                this.gvListe.Templates[0].Columns["IskontoTutari2"].HeaderText = "İsk2";
                this.gvListe.Templates[0].Columns["IskontoTutari3"].HeaderText = "İsk3";
                this.gvListe.Templates[0].Columns["IskontoTutari4"].HeaderText = "İsk4";
                this.gvListe.Templates[0].Columns["IskontoTutari5"].HeaderText = "İsk5";
                this.gvListe.Templates[0].Columns["IskontoTutari6"].HeaderText = "İsk6";
                this.gvListe.Templates[0].Columns["FaturaAltiIskontoOrani1"].HeaderText = "Fat İsk1 %";
                this.gvListe.Templates[0].Columns["FaturaAltiIskontoOrani2"].HeaderText = "Fat İsk2 %";
                this.gvListe.Templates[0].Columns["FaturaAltiIskontoOrani3"].HeaderText = "Fat İsk3 %";
                this.gvListe.Templates[0].Columns["FaturaAltiIskontoOrani4"].HeaderText = "Fat İsk4 %";
                this.gvListe.Templates[0].Columns["FaturaAltiIskontoOrani5"].HeaderText = "Fat İsk5 %";
                this.gvListe.Templates[0].Columns["FaturaAltiIskontoOrani6"].HeaderText = "Fat İsk6 %";
                this.gvListe.Templates[0].Columns["FaturaAltiIskontoTutari1"].HeaderText = "Fat İsk1";
                this.gvListe.Templates[0].Columns["FaturaAltiIskontoTutari2"].HeaderText = "Fat İsk2";
                this.gvListe.Templates[0].Columns["FaturaAltiIskontoTutari3"].HeaderText = "Fat İsk3";
                this.gvListe.Templates[0].Columns["FaturaAltiIskontoTutari4"].HeaderText = "Fat İsk4";
                this.gvListe.Templates[0].Columns["FaturaAltiIskontoTutari5"].HeaderText = "Fat İsk5";
                this.gvListe.Templates[0].Columns["FaturaAltiIskontoTutari6"].HeaderText = "Fat İsk6";
                this.gvListe.Templates[0].Columns["VergiOrani"].HeaderText = "Kdv Oranı";
                this.gvListe.Templates[0].Columns["VergiTutari"].HeaderText = "Kdv Tutarı";
                this.gvListe.Templates[0].Columns["TevkifatKodu"].HeaderText = "Tevkifat Kodu";
                this.gvListe.Templates[0].Columns["TevkifatOrani"].HeaderText = "Tevkifat Oranı";
                this.gvListe.Templates[0].Columns["TevkifatTutari"].HeaderText = "Tevkifat Tutarı";
                this.gvListe.Templates[0].Columns["MalHizmetTutari"].HeaderText = "Mal Hizmet Tutarı";
                this.gvListe.Templates[0].Columns["SatirNotu"].HeaderText = "Satır Notu";
                this.gvListe.Templates[0].Columns["SatirAciklamasi"].HeaderText = "Satır Açıklaması";
                this.gvListe.Templates[0].Columns["SaticiSatirAciklamasi"].HeaderText = "Satıcı Satır Açıklaması";
                this.gvListe.Templates[0].Columns["UreticiSatirAciklamasi"].HeaderText = "Satıcı Ürün Barkodu";
                this.gvListe.Templates[0].Columns["AliciSatirAciklamasi"].HeaderText = "Alıcı Satır Açıklaması";
                this.gvListe.Templates[0].Columns["HksKunyeNumarasi"].HeaderText = "Hal Künye Numarası";
                this.gvListe.Templates[0].Columns["KapNumarasi"].HeaderText = "Kap No";
                this.gvListe.Templates[0].Columns["KapAdet"].HeaderText = "Kap Adet";
                this.gvListe.Templates[0].Columns["TeslimBedelOdemeYeri"].HeaderText = "Teslim/Bedel Ödeme Yeri";
                this.gvListe.Templates[0].Columns["GonderilmeSekli"].HeaderText = "Gönderilme Şekli";
                this.gvListe.Templates[0].Columns["GtipNumarasi"].HeaderText = "Gtip Numarası";
                this.gvListe.Templates[0].Columns["TeslimSarti"].HeaderText = "Teslim Şartı";
                this.gvListe.Templates[0].Columns["EsyaKapCinsi"].HeaderText = "Eşya Kap Cinsi";
                this.gvListe.Templates[0].Columns["MalTeslimUlke"].HeaderText = "Mal Teslim Ülke";
                // The line template is read-only and has no new-row or context menus; lines change
                // only through the line menu, which writes to the DataTable.
                this.gvListe.Templates[0].AllowAddNewRow = false;
                this.gvListe.Templates[0].AllowCellContextMenu = false;
                this.gvListe.Templates[0].AllowColumnHeaderContextMenu = false;
                this.gvListe.Templates[0].ShowRowHeaderColumn = false;
                this.gvListe.Templates[0].ReadOnly = true;
                this.gvListe.Templates[0].BestFitColumns();
            }
        }

        /// <summary>
        /// Writes deger into column kolon of the line DataTable for the invoice of the current row.
        /// seciliSatirlaraUygula limits the change to selected line rows (joined by Id) and wins
        /// when both flags are set. tumSatirlaraUygula changes every line of that invoice, and
        /// neither flag changes only the current line. Errors are logged, and the confirmation
        /// appears only on success.
        /// </summary>
        private void FaturaDetayIslemleri(bool tumSatirlaraUygula, bool seciliSatirlaraUygula, string deger, string kolon)
        {
            try
            {
                // The current row is normally a line row opened through the line menu; its hidden
                // FaturaNumarasi cell gives the invoice, for example a filter of FaturaNumarasi =
                // 'X1'.
                object faturaNumarasi = this.gvListe.CurrentRow.Cells["FaturaNumarasi"].Value;
                DataTable source = this.gvListe.Templates[0].DataSource as DataTable;
                if (seciliSatirlaraUygula)
                {
                    // Only lines of the current invoice that are also selected in the child
                    // template are kept; the join on Id drops selected lines of other invoices.
                    source.Select(string.Concat(new object[] { "FaturaNumarasi = '", faturaNumarasi, "'" }))
                        .Join(this.gvListe.Templates[0].Rows.Where(x => x.IsSelected).Select(x => x.Cells["Id"].Value), R1 => R1["Id"], R2 => R2, (R1, R2) => R1)
                        .ToList().ForEach(delegate (DataRow x) {
                            x[kolon] = deger;
                        });
                }
                else if (tumSatirlaraUygula)
                {
                    source.Select(string.Concat(new object[] { "FaturaNumarasi = '", faturaNumarasi, "'" })).ToList().ForEach(delegate (DataRow x) {
                        x[kolon] = deger;
                    });
                }
                else
                {
                    // Single-line case: a filter such as "Id = 7" must match a row, because the
                    // first match is indexed directly.
                    source.Select(string.Concat(new object[] { "Id = ", this.gvListe.CurrentRow.Cells["Id"].Value }))[0][kolon] = deger;
                }
                MessageBox.Show("İşlem tamamlandı", "Bilgilendirme", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception exception)
            {
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), exception, false);
            }
        }

        /// <summary>
        /// Disposes the designer components when they exist, then the form itself.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
