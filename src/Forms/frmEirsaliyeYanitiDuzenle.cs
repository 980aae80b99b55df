/*
 * Lets the user create or edit the receipt response to an incoming e-despatch record, then stores
 * it. The constructor loads the despatch XML and, if there is one, the earlier response XML. It
 * turns them into models and fills an editable grid with one row per line. Saving reads the grid
 * and the two date pickers back into the response model and fills in references, an embedded
 * stylesheet and signature data. It then works out the acceptance status from the line quantities
 * and writes the zipped XML as a new file record linked to the despatch entity.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Telerik.WinControls.UI;

namespace selveLin.Forms
{
    public class frmEirsaliyeYanitiDuzenle : RadForm
    {
        selveLin.Tools.Entities lanraVoEnt;
        /// <summary>
        /// The despatch entity being answered. Saving writes the response number, status, note and
        /// file link onto it and persists them through lanraVoEnt.
        /// </summary>
        selveLin.Tools.eF_Gelen_Irsaliyeler irsaliye;
        private Telerik.WinControls.UI.RadGroupBox grpIrsaliyeYanitBilgileri;
        private Telerik.WinControls.UI.RadPanel pnlKaydet;
        private Telerik.WinControls.UI.RadLabel lblExpeditionDate;
        private Telerik.WinControls.UI.RadButton btnKaydet;
        private Telerik.WinControls.UI.RadButton btnCancel;
        private selveLin.Classes.GenisletilebilirRadGridView gvListe;
        private Telerik.WinControls.UI.RadTextBox txtNot;
        private Telerik.WinControls.UI.RadLabel radLabel1;
        private Telerik.WinControls.UI.RadDateTimePicker dtpTeslimTarihi;
        private Telerik.WinControls.UI.RadDateTimePicker dtpYanitTarihi;
        /// <summary>
        /// Parsed earlier response, or null when the despatch has none yet. Saving reuses this
        /// object, so an edit keeps the earlier ID, shipment and, when the note box is empty, the
        /// earlier notes.
        /// </summary>
        selveLin.Classes.ReceiptAdvice yanitModeli = null;
        /// <summary>
        /// Parsed despatch. The helper methods look lines up in it, and saving copies its parties,
        /// shipment, ID and line count into the response.
        /// </summary>
        selveLin.Classes.DespatchAdvice irsaliyeModeli = null;
        /// <summary>
        /// Status text of the last successful save. It stays empty when the form closes without
        /// saving, and the caller can read it after a DialogResult of OK.
        /// </summary>
        public string kabulRedDurumu = "";
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run before FormuHazirla, because FormuHazirla writes into
        /// gvListe and the date pickers. Events are attached only after the grid is filled.
        /// </summary>
        public frmEirsaliyeYanitiDuzenle(selveLin.Tools.eF_Gelen_Irsaliyeler irsaliye, selveLin.Tools.Entities lanraVoEnt)
        {
            InitializeComponent();

            // Create mode applies only when there is no stored response path and no response file
            // id above zero. A null id makes "> 0" false, so a despatch with a null path and a
            // null id gets the create title.
            this.Text = String.IsNullOrEmpty(irsaliye.Cevap_Xml_Dosya_Yolu) && !(irsaliye.Cevap_Xml_Dosya_Id > 0) ? "İrsaliye Yanıtı Oluştur" : "İrsaliye Yanıtı Düzenle";
            this.irsaliye = irsaliye;
            this.lanraVoEnt = lanraVoEnt;

            FormuHazirla(irsaliye);
            EventleriOlustur();

            this.ThemeName = selveLin.Classes.Ayarlar.SilverTheme;
            btnKaydet.ThemeName = selveLin.Classes.Ayarlar.SilverTheme;
            btnCancel.ThemeName = selveLin.Classes.Ayarlar.SilverTheme;
            gvListe.ThemeName = selveLin.Classes.Ayarlar.SilverTheme;
            grpIrsaliyeYanitBilgileri.ThemeName = selveLin.Classes.Ayarlar.SilverTheme;
            pnlKaydet.ThemeName = selveLin.Classes.Ayarlar.SilverTheme;
            dtpYanitTarihi.ThemeName = selveLin.Classes.Ayarlar.SilverTheme;
            dtpTeslimTarihi.ThemeName = selveLin.Classes.Ayarlar.SilverTheme;
        }

        /// <summary>
        /// Builds irsaliyeModeli and, when a response exists, yanitModeli. It then binds a table to
        /// gvListe whose anonymous property names become the column names that the save code reads
        /// back by name.
        /// </summary>
        private void FormuHazirla(selveLin.Tools.eF_Gelen_Irsaliyeler irsaliye)
        {
            XmlDocument gelenIrsaliye = new XmlDocument();
            var gelenIrsaliyeYolu = irsaliye.Xml_Dosya_Yolu;
            // With no path on record but a stored file id, the id and ETTN go to
            // XmlDosyalariniGetir. The second item of the first returned tuple is then used as the
            // path to load.
            if (String.IsNullOrEmpty(gelenIrsaliyeYolu) && irsaliye.Xml_Dosya_Id > 0)
            {
                var veritabani = lanraVoEnt;
                var xmlDosyaYollari = new List<Tuple<int, string>>();
                xmlDosyaYollari.Add(new Tuple<int, string>(irsaliye.Xml_Dosya_Id.Value, irsaliye.Ettn_Numarasi));
                var xmller = selveLin.Classes.GenelMethodlar.XmlDosyalariniGetir(veritabani, xmlDosyaYollari);
                gelenIrsaliyeYolu = xmller[0].Item2;
            }
            gelenIrsaliye.Load(gelenIrsaliyeYolu);
            irsaliyeModeli = selveLin.Classes.XmliModeleDonustur.IrsaliyeyeDonustur(gelenIrsaliye);

            var gelenYanitYolu = irsaliye.Cevap_Xml_Dosya_Yolu;
            // The response file is found the same way as the despatch file. A response counts as
            // existing only if this produces a non-empty path.
            if (String.IsNullOrEmpty(gelenYanitYolu) && irsaliye.Cevap_Xml_Dosya_Id > 0)
            {
                var veritabani = lanraVoEnt;
                var xmlDosyaYollari = new List<Tuple<int, string>>();
                xmlDosyaYollari.Add(new Tuple<int, string>(irsaliye.Cevap_Xml_Dosya_Id.Value, irsaliye.Cevap_Ettn_Numarasi));
                var xmller = selveLin.Classes.GenelMethodlar.XmlDosyalariniGetir(veritabani, xmlDosyaYollari);
                gelenYanitYolu = xmller[0].Item2;
            }
            
            DataTable dt = new DataTable();
            // With a response, rows come from its lines, joined to despatch lines by reference for
            // the document quantity, price and unit. Without one, each despatch line is offered
            // with its delivered quantity prefilled as received and every other quantity set to
            // zero. Both projections use the same property names, so the grid columns match either
            // way.
            if (!String.IsNullOrEmpty(gelenYanitYolu))
            {
                XmlDocument gelenYanit = new XmlDocument();
                gelenYanit.Load(gelenYanitYolu);
                yanitModeli = selveLin.Classes.XmliModeleDonustur.IrsaliyeYanitinaDonustur(gelenYanit);
                if (yanitModeli != null)
                {
                    var satirlar = yanitModeli.ReceiptLines;
                    dt = satirlar.Select(x => new
                    {
                        IrsaliyeSatirNo = x.DespatchLineReferences[0].LineID.ToString(),
                        MalHizmetAdi = x.Item != null ? x.Item.Name : "",
                        BelgedekiMiktar = IrsaliyeBelgesindekiMiktar(irsaliyeModeli, x),
                        BirimFiyat = BirimFiyat(irsaliyeModeli, x),
                        TeslimAlinanMiktar = x.ReceivedQuantity != null ? x.ReceivedQuantity.Value : 0,
                        BirimKodu = BirimKodu(irsaliyeModeli, x),
                        KabulEdilmeyenMiktar = x.RejectedQuantity != null ? x.RejectedQuantity.Value : 0,
                        EksikMiktar = x.ShortQuantity != null ? x.ShortQuantity.Value : 0,
                        FazlaMiktar = x.OversupplyQuantity != null ? x.OversupplyQuantity.Value : 0,
                        ReddedilenUrunAciklamasi = x.RejectReasons != null && x.RejectReasons.Count > 0 ? x.RejectReasons[0] : "",
                        GecTeslimatSikayeti = x.TimingComplaint
                    }).CopyToDataTable();

                    if (yanitModeli.IssueDate != null)
                    {
                        // The date text, a space and the optional time text are joined and parsed
                        // with Convert.ToDateTime under the current culture. The picker stays at
                        // its designer value when IssueDate is null.
                        this.dtpYanitTarihi.Value = Convert.ToDateTime(yanitModeli.IssueDate + (yanitModeli.IssueTime != null ? " " + yanitModeli.IssueTime : ""));
                    }

                    if (yanitModeli.Shipment != null && yanitModeli.Shipment.Delivery != null && yanitModeli.Shipment.Delivery.ActualDeliveryDate != null)
                    {
                        this.dtpTeslimTarihi.Value = Convert.ToDateTime(yanitModeli.Shipment.Delivery.ActualDeliveryDate + (yanitModeli.Shipment.Delivery.ActualDeliveryTime != null ? " " + yanitModeli.Shipment.Delivery.ActualDeliveryTime : ""));
                    }
                }
            }
            else
            {
                var satirlar = irsaliyeModeli.DespatchLines;
                dt = satirlar.Select(x => new
                {
                    IrsaliyeSatirNo = x.ID != null ? x.ID.Id : "0",
                    MalHizmetAdi = x.Item != null ? x.Item.Name : "",
                    BelgedekiMiktar = x.DeliveredQuantity != null ? x.DeliveredQuantity.Value : 0,
                    BirimFiyat = BirimFiyat(irsaliyeModeli, null, x),
                    TeslimAlinanMiktar = x.DeliveredQuantity != null ? x.DeliveredQuantity.Value : 0,
                    BirimKodu = x.DeliveredQuantity != null ? x.DeliveredQuantity.UnitCode : "",
                    KabulEdilmeyenMiktar = 0,
                    EksikMiktar = 0,
                    FazlaMiktar = 0,
                    ReddedilenUrunAciklamasi = "",
                    GecTeslimatSikayeti = ""
                }).CopyToDataTable();
            }

            gvListe.DataSource = dt;

            // Every column is locked, and then only the six columns that the user is meant to
            // answer are unlocked. Line number, name, document quantity, price and unit stay as
            // loaded.
            foreach (GridViewDataColumn column in gvListe.Columns)
            {
                column.ReadOnly = true;
            }
            gvListe.Columns["TeslimAlinanMiktar"].ReadOnly = false;
            gvListe.Columns["KabulEdilmeyenMiktar"].ReadOnly = false;
            gvListe.Columns["EksikMiktar"].ReadOnly = false;
            gvListe.Columns["FazlaMiktar"].ReadOnly = false;
            gvListe.Columns["ReddedilenUrunAciklamasi"].ReadOnly = false;
            gvListe.Columns["GecTeslimatSikayeti"].ReadOnly = false;

            gvListe.BestFitColumns();
        }

        /// <summary>
        /// Finds the despatch line whose ID text equals the first reference's LineID as text and
        /// returns its delivered quantity. It returns 0 when there is no reference, no match or no
        /// quantity. For example, LineID 3 matches ID "3" but not "03".
        /// </summary>
        private decimal IrsaliyeBelgesindekiMiktar(selveLin.Classes.DespatchAdvice irsaliyeModeli, selveLin.Classes.ReceiptLine x)
        {
            var miktar = 0.00M;
            if (x.DespatchLineReferences != null && x.DespatchLineReferences.Count > 0)
            {
                var irsaliyeSatiri = irsaliyeModeli.DespatchLines.FirstOrDefault(y => y.ID != null && y.ID.Id == x.DespatchLineReferences[0].LineID.ToString());
                if (irsaliyeSatiri != null && irsaliyeSatiri.DeliveredQuantity != null)
                {
                    miktar = irsaliyeSatiri.DeliveredQuantity.Value;
                }
            }
            return miktar;
        }

        /// <summary>
        /// The lookup depends on which line is passed. If a despatch line is passed, it is used
        /// directly. Otherwise the response line is matched through its first reference, as in
        /// IrsaliyeBelgesindekiMiktar, so a response line must be given in that case. The price is
        /// read from the first shipment's first goods item's invoice line, and 0 is returned if any
        /// link in that chain is missing.
        /// </summary>
        private decimal BirimFiyat(selveLin.Classes.DespatchAdvice irsaliyeModeli = null, selveLin.Classes.ReceiptLine yanitKalemi = null, selveLin.Classes.DespatchLine irsaliyeKalemi = null)
        {
            var fiyat = 0.00M;
            selveLin.Classes.DespatchLine irsaliyeSatiri = null;
            if (irsaliyeKalemi != null)
            {
                irsaliyeSatiri = irsaliyeKalemi;
            }
            else if (yanitKalemi.DespatchLineReferences != null && yanitKalemi.DespatchLineReferences.Count > 0)
            {
                irsaliyeSatiri = irsaliyeModeli.DespatchLines.FirstOrDefault(y => y.ID != null && y.ID.Id == yanitKalemi.DespatchLineReferences[0].LineID.ToString());
            }
            if (irsaliyeSatiri != null && irsaliyeSatiri.Shipments != null && irsaliyeSatiri.Shipments.Count > 0 && irsaliyeSatiri.Shipments[0].GoodsItems != null && irsaliyeSatiri.Shipments[0].GoodsItems.Count > 0 && irsaliyeSatiri.Shipments[0].GoodsItems[0].InvoiceLine != null && irsaliyeSatiri.Shipments[0].GoodsItems[0].InvoiceLine.Price != null && irsaliyeSatiri.Shipments[0].GoodsItems[0].InvoiceLine.Price.PriceAmount != null)
            {
                fiyat = irsaliyeSatiri.Shipments[0].GoodsItems[0].InvoiceLine.Price.PriceAmount.Value;
            }
            return fiyat;
        }

        /// <summary>
        /// Uses the same reference match as IrsaliyeBelgesindekiMiktar and returns the unit code of
        /// the matched line's delivered quantity, or "" when nothing matches.
        /// </summary>
        private string BirimKodu(selveLin.Classes.DespatchAdvice irsaliyeModeli, selveLin.Classes.ReceiptLine x)
        {
            var birimKodu = "";
            if (x.DespatchLineReferences != null && x.DespatchLineReferences.Count > 0)
            {
                var irsaliyeSatiri = irsaliyeModeli.DespatchLines.FirstOrDefault(y => y.ID != null && y.ID.Id == x.DespatchLineReferences[0].LineID.ToString());
                if (irsaliyeSatiri != null && irsaliyeSatiri.DeliveredQuantity != null)
                {
                    birimKodu = irsaliyeSatiri.DeliveredQuantity.UnitCode;
                }
            }
            return birimKodu;
        }

        /// <summary>
        /// Wires hover colours, the two buttons and the grid editor limit. The leave colour equals
        /// the designer BackColor of both buttons, so leaving a button restores its starting look.
        /// </summary>
        private void EventleriOlustur()
        {
            btnKaydet.ButtonElement.ShowBorder = false;
            btnCancel.ButtonElement.ShowBorder = false;

            var leave = Color.FromArgb(0, 27, 88);
            var move = Color.FromArgb(136, 23, 96);

            btnKaydet.MouseMove += (s, e) => 
            {
                btnKaydet.BackColor = move;
                btnKaydet.Cursor = Cursors.Hand;
            };

            btnCancel.MouseMove += (s, e) => 
            {
                btnCancel.BackColor = move;
                btnCancel.Cursor = Cursors.Hand;
            };

            btnKaydet.MouseLeave += (s, e) => 
            {
                btnKaydet.BackColor = leave;
            };

            btnCancel.MouseLeave += (s, e) => 
            {
                btnCancel.BackColor = leave;
            };

            btnKaydet.Click += (s, e) => 
            {
                // DialogResult is set only when the save returns true, which closes the modal
                // form. A declined confirmation, a failed validation or a caught exception leaves
                // the form open for another try.
                if (YanitiOlusturYadaDuzenle())
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.OK;
                }
            };

            btnCancel.Click += (s, e) => 
            {
                if (DialogResult.Yes == MessageBox.Show("İşlem iptal edilecek, emin misiniz ?", selveLin.Classes.Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                }  
            };

            gvListe.CellEditorInitialized += (s, e) =>
            {
                // Numeric cells get spin editors with a minimum of 0, so no quantity can be typed
                // below zero. The acceptance status below depends on this when it compares the
                // sums with zero.
                var sayiEditoru = e.ActiveEditor as GridSpinEditor;
                if (sayiEditoru != null)
                {
                    sayiEditoru.MinValue = 0;
                }
            };
        }

        /// <summary>
        /// Validates both dates and asks for confirmation, then fills yanitModeli, updates the
        /// despatch entity, serializes, zips and saves. It returns true only after SaveChanges
        /// succeeds. Any exception inside the try is logged and gives false.
        /// </summary>
        private bool YanitiOlusturYadaDuzenle()
        {
            bool isSuccess = false;

            var hata = "";
            // The designer starts both pickers at new DateTime(0), which equals DateTime.MinValue.
            // A picker that neither a loaded response nor the user has set is therefore rejected
            // here.
            if (this.dtpYanitTarihi.Value == DateTime.MinValue)
                hata = "Yanıt Tarihini Girmeniz Gerekmektedir!";
            else if (this.dtpTeslimTarihi.Value == DateTime.MinValue)
                hata = "Teslim Tarihini Girmeniz Gerekmektedir!";

            if (hata.Length > 0)
            {
                MessageBox.Show(hata, "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }

            if (DialogResult.Yes == MessageBox.Show("İrsaliye yanıtı kaydedilecek, emin misiniz ?", selveLin.Classes.Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
            {
                try
                {
                    if (yanitModeli == null)
                        yanitModeli = new selveLin.Classes.ReceiptAdvice();

                    yanitModeli.ProfileID = selveLin.Classes.eIrsaliyeSenaryolari.TEMELIRSALIYE.ToString();

                    // An ID is assigned only the first time. In the test system it is "APR" plus
                    // the current timestamp, formatted with DateTimeUniqueFormat and with its last
                    // character dropped. Otherwise the despatch's own ID is reused, and an edited
                    // response keeps whatever ID it had.
                    if (yanitModeli.ID == null)
                    {
                        if (selveLin.Classes.Ayarlar.OrtamTipi == selveLin.Classes.OrtamTipleri.TestSystem)
                        {
                            var id = DateTime.Now.ToString(selveLin.Classes.TarihFormatlari.DateTimeUniqueFormat);
                            id = id.Substring(0, id.Length - 1);
                            yanitModeli.ID = "APR" + id;
                        }
                        else yanitModeli.ID = irsaliyeModeli.ID;
                    }

                    // A new UUID is made on every save, including edits. It becomes
                    // Cevap_Ettn_Numarasi below and names the XML entry inside the zip.
                    yanitModeli.UUID = Guid.NewGuid().ToString();
                    // The picker value is split into separate date and time strings with the two
                    // GIB formats. FormuHazirla joins them back the same way when the response is
                    // loaded again.
                    yanitModeli.IssueDate = this.dtpYanitTarihi.Value.ToString(selveLin.Classes.TarihFormatlari.DateTimeGIBFormatShort);
                    yanitModeli.IssueTime = this.dtpYanitTarihi.Value.ToString(selveLin.Classes.TarihFormatlari.DateTimeGIBFormatTime);
                    yanitModeli.ReceiptAdviceTypeCode = selveLin.Classes.IrsaliyeCevapTipleri.SEVK.ToString();
                    // The response points to the despatch by its ETTN and its date in the short
                    // GIB format.
                    yanitModeli.DespatchDocumentReference = new selveLin.Classes.DocumentReference
                    {
                        ID = new selveLin.Classes.CombineId { Id = irsaliye.Ettn_Numarasi },
                        IssueDate = irsaliye.Irsaliye_Tarihi.ToString(selveLin.Classes.TarihFormatlari.DateTimeGIBFormatShort)
                    };

                    // The stylesheet file is looked up in the application folder by company tax
                    // number and branch number. If it is missing, it is written there from the
                    // program's receipt advice design, as the design files are at start.
                    string yanitXsltYolu = selveLin.Classes.Ayarlar.uygulamaKlasorYolu + "\\" + selveLin.Classes.Ayarlar.SessionUser.eF_Firmalar.Vkn_Tckn + "_" + selveLin.Classes.Ayarlar.SessionUser.eF_Firmalar.Sube_Numarasi + "_eirsaliyeyaniti.xslt";
                    if (!File.Exists(yanitXsltYolu))
                        selveLin.Classes.Ayarlar.YapilandirmaDosyalariniOlustur("selveLin.Resources.Xslts.eirsaliyeyaniti.xslt", yanitXsltYolu);
                    // The whole stylesheet text is Base64-encoded and placed in the Name field of
                    // the embedded object below.
                    var xsltIcerigi = new StreamReader(yanitXsltYolu).ReadToEnd();
                    xsltIcerigi = selveLin.Classes.GenelMethodlar.Base64OlarakKodla(xsltIcerigi);

                    yanitModeli.AdditionalDocumentReferences = new List<selveLin.Classes.DocumentReference> {
                        new selveLin.Classes.DocumentReference
                        {
                            // This reference's ID and file name use yanitModeli.ID, so the ID must
                            // be settled above before this point.
                            ID = new selveLin.Classes.CombineId { Id = yanitModeli.ID },
                            IssueDate = DateTime.Now.ToString(selveLin.Classes.TarihFormatlari.DateTimeGIBFormatShort),
                            DocumentType = "XSLT",
                            Attachment = new selveLin.Classes.Attachment
                            {
                                EmbeddedDocumentBinaryObject = new selveLin.Classes.EmbeddedDocumentBinaryObject
                                {
                                    CharacterSetCode = "UTF-8",
                                    EncodingCode = "Base64",
                                    Filename = yanitModeli.ID + ".xslt",
                                    MimeCode = "application/xml",
                                    Name = xsltIcerigi
                                }
                            }
                        }
                    };

                    // The company that received the despatch signs the response. The leading #
                    // makes the URI a same-document reference to the element whose id is
                    // Signature_ followed by the response ID.
                    yanitModeli.Signatures = new List<selveLin.Classes.CustomSignature> {
                        new selveLin.Classes.CustomSignature
                        {
                            ID = new selveLin.Classes.CombineId{
                                Id = irsaliye.eF_Firmalar.Vkn_Tckn,
                                SchemeId = "VKN_TCKN"
                            },
                            SignatoryParty = new selveLin.Classes.Party
                            {
                                PartyIdentification = new List<selveLin.Classes.PartyIdentification>
                                {
                                    new selveLin.Classes.PartyIdentification
                                    {
                                        // The scheme is decided by the length of the tax number. A
                                        // 10-character value gets "VKN" and any other length gets
                                        // "TCKN".
                                        ID = new selveLin.Classes.CombineId{
                                            Id = irsaliye.eF_Firmalar.Vkn_Tckn,
                                            SchemeId = irsaliye.eF_Firmalar.Vkn_Tckn.Length == 10 ? "VKN" : "TCKN"
                                        }
                                    }
                                },
                                PostalAddress = new selveLin.Classes.Address
                                {
                                    CitySubdivisionName = irsaliye.eF_Firmalar.eF_Adresler.Mahalle_Semt_Ilce,
                                    CityName = irsaliye.eF_Firmalar.eF_Adresler.Sehir_Adi,
                                    Country = new selveLin.Classes.Country
                                    {
                                        Name = irsaliye.eF_Firmalar.eF_Adresler.Ulke_Adi
                                    }
                                }
                            },
                            DigitalSignatureAttachment = new selveLin.Classes.Attachment
                            {
                                ExternalReference = new selveLin.Classes.ExternalReference
                                {
                                    URI = "#Signature_" + yanitModeli.ID
                                }
                            }
                        }
                    };

                    // The parties are always taken from the despatch, replacing any that were
                    // loaded from an earlier response.
                    yanitModeli.DeliveryCustomerParty = irsaliyeModeli.DeliveryCustomerParty;
                    yanitModeli.DespatchSupplierParty = irsaliyeModeli.DespatchSupplierParty;
                    
                    // A shipment loaded from an earlier response is kept. Otherwise the despatch's
                    // shipment is used. In both cases its delivery date and time are then
                    // overwritten from dtpTeslimTarihi.
                    if (yanitModeli.Shipment == null) yanitModeli.Shipment = irsaliyeModeli.Shipment;
                    yanitModeli.Shipment.Delivery.ActualDeliveryDate = this.dtpTeslimTarihi.Value.ToString(selveLin.Classes.TarihFormatlari.DateTimeGIBFormatShort);
                    yanitModeli.Shipment.Delivery.ActualDeliveryTime = this.dtpTeslimTarihi.Value.ToString(selveLin.Classes.TarihFormatlari.DateTimeGIBFormatTime);

                    if (yanitModeli.ReceiptLines == null)
                        yanitModeli.ReceiptLines = new List<selveLin.Classes.ReceiptLine>();
                    // The line count comes from the despatch's lines, not from the number of grid
                    // rows.
                    yanitModeli.LineCountNumeric = irsaliyeModeli.DespatchLines.Count;

                    // satirNo numbers the rows 1, 2, 3… in the order of gvListe.Rows and becomes
                    // each line's ID. The third row therefore gets ID "3" whatever its ID was
                    // before.
                    var satirNo = 0;
                    foreach (GridViewRowInfo despatchLine in gvListe.Rows)
                    {
                        satirNo += 1;

                        // An existing response line is matched when the text of its first
                        // reference LineID equals the row's IrsaliyeSatirNo. Unmatched rows add a
                        // new line, and every field of the matched or new line is then overwritten
                        // from the row.
                        var yanitSatiri = yanitModeli.ReceiptLines.FirstOrDefault(x => x.DespatchLineReferences[0].LineID.ToString() == despatchLine.Cells["IrsaliyeSatirNo"].Value.ToString());
                        if (yanitSatiri == null)
                        {
                            yanitSatiri = new selveLin.Classes.ReceiptLine();
                            yanitModeli.ReceiptLines.Add(yanitSatiri);
                        }
                        yanitSatiri.ID = new selveLin.Classes.CombineId { Id = satirNo.ToString() };
                        yanitSatiri.Item = new selveLin.Classes.Item
                        {
                            Name = despatchLine.Cells["MalHizmetAdi"].Value.ToString()
                        };
                        yanitSatiri.DespatchLineReferences = new List<selveLin.Classes.LineReference> {
                            new selveLin.Classes.LineReference
                            {
                                // IrsaliyeSatirNo is text in the grid and is parsed back to an int
                                // here. A despatch line without an ID was shown as "0" and becomes
                                // LineID 0.
                                LineID = Convert.ToInt32(despatchLine.Cells["IrsaliyeSatirNo"].Value)
                            }
                        };
                        yanitSatiri.ReceivedQuantity = new selveLin.Classes.BaseUnit { Value = Convert.ToDecimal(despatchLine.Cells["TeslimAlinanMiktar"].Value) };
                        yanitSatiri.RejectedQuantity = new selveLin.Classes.BaseUnit { Value = Convert.ToDecimal(despatchLine.Cells["KabulEdilmeyenMiktar"].Value) };
                        yanitSatiri.ShortQuantity = new selveLin.Classes.BaseUnit { Value = Convert.ToDecimal(despatchLine.Cells["EksikMiktar"].Value) };
                        yanitSatiri.OversupplyQuantity = new selveLin.Classes.BaseUnit { Value = Convert.ToDecimal(despatchLine.Cells["FazlaMiktar"].Value) };
                        // RejectReasons always becomes a one-item list, holding "" when the
                        // description cell is empty.
                        yanitSatiri.RejectReasons = new List<string> { despatchLine.Cells["ReddedilenUrunAciklamasi"].Value.ToString() };
                        yanitSatiri.TimingComplaint = despatchLine.Cells["GecTeslimatSikayeti"].Value.ToString();
                    }

                    // Notes are replaced only when the box has text. An empty box leaves any notes
                    // loaded from an earlier response in place. Lines are split on CRLF or LF and
                    // blank ones are dropped, so "a\r\n\r\nb" gives "a" and "b".
                    if (!String.IsNullOrEmpty(txtNot.Text))
                    {
                        yanitModeli.Notes = new List<string>();
                        foreach (var item in txtNot.Text.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries).Where(x => !String.IsNullOrEmpty(x)))
                        {
                            yanitModeli.Notes.Add(item);
                        }
                    }

                    selveLin.Classes.IrsaliyeCevabiDonusturucu irsaliyeCevabiDonusturucu = new selveLin.Classes.IrsaliyeCevabiDonusturucu();

                    // These entity fields are set before serialization. Cevap_Ettn_Numarasi is
                    // needed next as the name of the zipped XML.
                    irsaliye.Cevap_Zarf_Eklenme_Tarihi = DateTime.Now;
                    irsaliye.Cevap_Ettn_Numarasi = yanitModeli.UUID.ToString();
                    irsaliye.Cevap_Belge_Numarasi = yanitModeli.ID;

                    // Acceptance status is decided from the sums over all lines. For example,
                    // received 10 and rejected 0 gives code 2; received 10 and rejected 4, or 5
                    // and 5, or 2 and 8 give code 5; received 0 and rejected 5 gives code 3. Both
                    // sums zero also give code 3.
                    var kabulMiktari = 0.00M;
                    var redMiktari = 0.00M;
                    foreach (var item in yanitModeli.ReceiptLines)
                    {
                        kabulMiktari += item.ReceivedQuantity != null ? item.ReceivedQuantity.Value : 0;
                        redMiktari += item.RejectedQuantity != null ? item.RejectedQuantity.Value : 0;
                    }
                    var durum = "";
                    if (kabulMiktari > 0 && redMiktari == 0)
                    {
                        durum = "Tüm kalemler kabul edildi.";
                        irsaliye.Cevap_Kodu = (int)selveLin.Classes.CevapTipleri.TümKalemlerin_Kabulu;
                    }
                    else if (kabulMiktari == 0)
                    {
                        durum = "Tüm kalemler red edildi.";
                        irsaliye.Cevap_Kodu = (int)selveLin.Classes.CevapTipleri.TümKalemlerin_Reddi;
                    }
                    else if (kabulMiktari > 0 && redMiktari > 0)
                    {
                        durum = "Kalemler kısmen kabul edildi.";
                        irsaliye.Cevap_Kodu = (int)selveLin.Classes.CevapTipleri.Kalemlerin_Kismi_Kabulu;
                    }

                    // The status text stored on the entity is the same text handed to the caller
                    // through kabulRedDurumu.
                    irsaliye.Cevap_Notu = !String.IsNullOrEmpty(durum) ? durum : null;
                    // The record is marked for sending only. The message below tells the user that
                    // the actual sending happens from the application responses screen.
                    irsaliye.Gonderilme_Durum_Kodu = (int)selveLin.Classes.GonderilmeDurumKodlari.Gonderilecek;

                    XmlDocument xmlDoc = new XmlDocument();
                    // Assigning InnerXml parses the converter's output. A serialization failure
                    // therefore lands in the catch block before anything reaches SaveChanges.
                    xmlDoc.InnerXml = irsaliyeCevabiDonusturucu.ModeliXmleCevir(yanitModeli);

                    // With the path fields cleared, a later FormuHazirla can reach the response
                    // only through Cevap_Xml_Dosya_Id.
                    irsaliye.Cevap_Xml_Dosya_Yolu = null;
                    irsaliye.Cevap_Xml_Dosya_Adi = null;

                    var dosya = System.Text.Encoding.UTF8.GetBytes(xmlDoc.InnerXml);

                    selveLin.Tools.eF_Dosyalar dosyaInfo = new selveLin.Tools.eF_Dosyalar();
                    // The UTF-8 bytes of the XML are zipped under the name "<UUID>.xml", and the
                    // row is stored with extension .zip.
                    dosyaInfo.Dosya = selveLin.Classes.GenelMethodlar.XmlDosyasiniZiple(irsaliye.Cevap_Ettn_Numarasi + ".xml", dosya);
                    dosyaInfo.Uzanti = ".zip";
                    dosyaInfo.Guncellenme_Tarihi = DateTime.Now;
                    // Each save adds a new file row. The one SaveChanges call below persists that
                    // row and the despatch entity's changes together.
                    lanraVoEnt.eF_Dosyalar.Add(dosyaInfo);
                    irsaliye.eF_Dosyalar = dosyaInfo;

                    lanraVoEnt.SaveChanges();

                    kabulRedDurumu = durum;
                    isSuccess = true;

                    MessageBox.Show("İrsaliye yanıtı kaydedildi\nBu yanıtın uygulama yanıtlarından gönderilmesi gerekmektedir!", selveLin.Classes.Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                catch (Exception Ex)
                {
                    // Only the error is logged here. isSuccess stays false, so the Click handler
                    // leaves the form open.
                    selveLin.Classes.Logger.WriteLineError(true, selveLin.Classes.Resource.Get("HaveAnError"), Ex, false);
                }
            }

            return isSuccess;
        }

        private void gvInvoice_CellEndEdit(object sender, GridViewCellEventArgs e)
        {
            if (gvListe.CurrentRow == null || gvListe.CurrentRow.Index == -1) return;
        }

        /// <summary>
        /// Disposes the designer component container when it exists, then lets RadForm release its
        /// own resources.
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
        /// Lays out three docked areas. The date pickers sit in the top group, the grid fills the
        /// middle, and the note box and buttons sit in the bottom panel. Both pickers use Turkish
        /// culture and a dd-MM-yyyy HH:mm:ss display. The grid allows no added or deleted rows, so
        /// the row set stays as FormuHazirla loaded it.
        /// </summary>
        private void InitializeComponent()
        {
            Telerik.WinControls.UI.TableViewDefinition tableViewDefinition1 = new Telerik.WinControls.UI.TableViewDefinition();
            this.grpIrsaliyeYanitBilgileri = new Telerik.WinControls.UI.RadGroupBox();
            this.lblExpeditionDate = new Telerik.WinControls.UI.RadLabel();
            this.pnlKaydet = new Telerik.WinControls.UI.RadPanel();
            this.btnCancel = new Telerik.WinControls.UI.RadButton();
            this.btnKaydet = new Telerik.WinControls.UI.RadButton();
            this.txtNot = new Telerik.WinControls.UI.RadTextBox();
            this.radLabel1 = new Telerik.WinControls.UI.RadLabel();
            this.dtpYanitTarihi = new Telerik.WinControls.UI.RadDateTimePicker();
            this.dtpTeslimTarihi = new Telerik.WinControls.UI.RadDateTimePicker();
            this.gvListe = new selveLin.Classes.GenisletilebilirRadGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grpIrsaliyeYanitBilgileri)).BeginInit();
            this.grpIrsaliyeYanitBilgileri.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpeditionDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlKaydet)).BeginInit();
            this.pnlKaydet.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKaydet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNot)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpYanitTarihi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTeslimTarihi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe.MasterTemplate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // grpIrsaliyeYanitBilgileri
            // 
            this.grpIrsaliyeYanitBilgileri.AccessibleRole = System.Windows.Forms.AccessibleRole.Grouping;
            this.grpIrsaliyeYanitBilgileri.Controls.Add(this.dtpTeslimTarihi);
            this.grpIrsaliyeYanitBilgileri.Controls.Add(this.dtpYanitTarihi);
            this.grpIrsaliyeYanitBilgileri.Controls.Add(this.radLabel1);
            this.grpIrsaliyeYanitBilgileri.Controls.Add(this.lblExpeditionDate);
            this.grpIrsaliyeYanitBilgileri.Dock = System.Windows.Forms.DockStyle.Top;
            this.grpIrsaliyeYanitBilgileri.HeaderText = "";
            this.grpIrsaliyeYanitBilgileri.Location = new System.Drawing.Point(0, 0);
            this.grpIrsaliyeYanitBilgileri.Name = "grpIrsaliyeYanitBilgileri";
            this.grpIrsaliyeYanitBilgileri.Padding = new System.Windows.Forms.Padding(10);
            this.grpIrsaliyeYanitBilgileri.Size = new System.Drawing.Size(1032, 77);
            this.grpIrsaliyeYanitBilgileri.TabIndex = 3;
            // 
            // lblExpeditionDate
            // 
            this.lblExpeditionDate.Location = new System.Drawing.Point(6, 10);
            this.lblExpeditionDate.Name = "lblExpeditionDate";
            this.lblExpeditionDate.Size = new System.Drawing.Size(67, 18);
            this.lblExpeditionDate.TabIndex = 13;
            this.lblExpeditionDate.Text = "Yanıt Tarihi :";
            // 
            // pnlKaydet
            // 
            this.pnlKaydet.Controls.Add(this.txtNot);
            this.pnlKaydet.Controls.Add(this.btnCancel);
            this.pnlKaydet.Controls.Add(this.btnKaydet);
            this.pnlKaydet.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlKaydet.Location = new System.Drawing.Point(0, 546);
            this.pnlKaydet.Name = "pnlKaydet";
            this.pnlKaydet.Padding = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.pnlKaydet.Size = new System.Drawing.Size(1032, 152);
            this.pnlKaydet.TabIndex = 4;
            this.pnlKaydet.TabStop = false;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnCancel.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnCancel.ForeColor = System.Drawing.Color.White;
            this.btnCancel.Location = new System.Drawing.Point(900, 61);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(110, 33);
            this.btnCancel.TabIndex = 28;
            this.btnCancel.Text = "İptal";
            // 
            // btnKaydet
            // 
            this.btnKaydet.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btnKaydet.BackColor = System.Drawing.Color.FromArgb(0, 27, 88);
            this.btnKaydet.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.btnKaydet.ForeColor = System.Drawing.Color.White;
            this.btnKaydet.Location = new System.Drawing.Point(762, 61);
            this.btnKaydet.Name = "btnKaydet";
            this.btnKaydet.Size = new System.Drawing.Size(110, 33);
            this.btnKaydet.TabIndex = 27;
            this.btnKaydet.Text = "Kaydet";
            // 
            // txtNot
            // 
            this.txtNot.AcceptsReturn = true;
            this.txtNot.AutoSize = false;
            this.txtNot.Dock = System.Windows.Forms.DockStyle.Left;
            this.txtNot.Location = new System.Drawing.Point(2, 1);
            this.txtNot.Multiline = true;
            this.txtNot.Name = "txtNot";
            this.txtNot.NullText = "Notlarınızı buraya yazabilirsiniz";
            this.txtNot.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtNot.Size = new System.Drawing.Size(742, 149);
            this.txtNot.TabIndex = 29;
            // 
            // radLabel1
            // 
            this.radLabel1.Location = new System.Drawing.Point(6, 46);
            this.radLabel1.Name = "radLabel1";
            this.radLabel1.Size = new System.Drawing.Size(74, 18);
            this.radLabel1.TabIndex = 15;
            this.radLabel1.Text = "Teslim Tarihi :";
            // 
            // dtpYanitTarihi
            // 
            this.dtpYanitTarihi.Culture = new System.Globalization.CultureInfo("tr");
            this.dtpYanitTarihi.CustomFormat = "dd-MM-yyyy HH:mm:ss";
            this.dtpYanitTarihi.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpYanitTarihi.Location = new System.Drawing.Point(94, 10);
            this.dtpYanitTarihi.Name = "dtpYanitTarihi";
            this.dtpYanitTarihi.Size = new System.Drawing.Size(175, 24);
            this.dtpYanitTarihi.TabIndex = 92;
            this.dtpYanitTarihi.TabStop = false;
            this.dtpYanitTarihi.Value = new System.DateTime(0);
            // 
            // dtpTeslimTarihi
            // 
            this.dtpTeslimTarihi.Culture = new System.Globalization.CultureInfo("tr");
            this.dtpTeslimTarihi.CustomFormat = "dd-MM-yyyy HH:mm:ss";
            this.dtpTeslimTarihi.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTeslimTarihi.Location = new System.Drawing.Point(94, 46);
            this.dtpTeslimTarihi.Name = "dtpTeslimTarihi";
            this.dtpTeslimTarihi.Size = new System.Drawing.Size(175, 24);
            this.dtpTeslimTarihi.TabIndex = 93;
            this.dtpTeslimTarihi.TabStop = false;
            this.dtpTeslimTarihi.Value = new System.DateTime(0);
            // 
            // gvListe
            // 
            this.gvListe.AutoScroll = true;
            this.gvListe.BackColor = System.Drawing.Color.FromArgb(191, 219, 255);
            this.gvListe.Cursor = System.Windows.Forms.Cursors.Default;
            this.gvListe.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gvListe.EnableCustomFiltering = true;
            this.gvListe.EnableCustomSorting = true;
            this.gvListe.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.gvListe.ForeColor = System.Drawing.Color.Black;
            this.gvListe.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.gvListe.Location = new System.Drawing.Point(0, 77);
            this.gvListe.Margin = new System.Windows.Forms.Padding(4, 2, 4, 2);
            // 
            // 
            // 
            this.gvListe.MasterTemplate.AddNewRowPosition = Telerik.WinControls.UI.SystemRowPosition.Bottom;
            this.gvListe.MasterTemplate.AllowAddNewRow = false;
            this.gvListe.MasterTemplate.AllowCellContextMenu = false;
            this.gvListe.MasterTemplate.AllowDeleteRow = false;
            this.gvListe.MasterTemplate.AllowRowResize = false;
            this.gvListe.MasterTemplate.EnableCustomFiltering = true;
            this.gvListe.MasterTemplate.EnableCustomSorting = true;
            this.gvListe.MasterTemplate.EnableFiltering = true;
            this.gvListe.MasterTemplate.EnableGrouping = false;
            this.gvListe.MasterTemplate.MultiSelect = true;
            this.gvListe.MasterTemplate.ShowGroupedColumns = true;
            this.gvListe.MasterTemplate.ShowRowHeaderColumn = false;
            this.gvListe.MasterTemplate.ViewDefinition = tableViewDefinition1;
            this.gvListe.Name = "gvListe";
            this.gvListe.ShowCellErrors = false;
            this.gvListe.ShowRowErrors = false;
            this.gvListe.Size = new System.Drawing.Size(1032, 469);
            this.gvListe.TabIndex = 5;
            this.gvListe.UseCompatibleTextRendering = false;
            // 
            // frmEirsaliyeYanitiDuzenle
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1032, 698);
            this.Controls.Add(this.gvListe);
            this.Controls.Add(this.pnlKaydet);
            this.Controls.Add(this.grpIrsaliyeYanitBilgileri);
            this.Name = "frmEirsaliyeYanitiDuzenle";
            // 
            // 
            // 
            this.RootElement.ApplyShapeToControl = true;
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "";
            this.ThemeName = "ControlDefault";
            ((System.ComponentModel.ISupportInitialize)(this.grpIrsaliyeYanitBilgileri)).EndInit();
            this.grpIrsaliyeYanitBilgileri.ResumeLayout(false);
            this.grpIrsaliyeYanitBilgileri.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblExpeditionDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlKaydet)).EndInit();
            this.pnlKaydet.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.btnCancel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.btnKaydet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNot)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radLabel1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpYanitTarihi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dtpTeslimTarihi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe.MasterTemplate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvListe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
