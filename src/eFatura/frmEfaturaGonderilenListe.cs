/*
 * Sets up the sent e-invoice list form while a wait dialog is shown. It sets up the shared grid
 * control and then wires this form's own handlers from EventleriOlustur. When the configured ERP
 * is Luca, it reads the company and period data from a local XML file into the period dropdown
 * that the send-to-ERP menu item checks. Each configuration problem hides the wait dialog, shows a
 * warning and ends construction early, leaving the form usable but without periods.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Data;
using Telerik.WinControls.UI;
using Editors = Telerik.WinControls.UI.Editors;
using AxAcroPDFLib;
using selveLin.Tools;
using selveLin.Classes;
using selveLin.ErpClasses;
namespace selveLin.eFatura
{
    public partial class frmEfaturaGonderilenListe : RadForm
    {
        #region Constructors

        public frmEfaturaGonderilenListe()
        {
            // Every early return below leaves through this using block, so the wait dialog is
            // disposed on all paths.
            using (LutfenBekleyiniz frm = new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
            {
            InitializeComponent();
            ucGonderilenFatura.BelgeListesiTipi = ListeTipleri.EfaturaGonderilenListe;
            ucGonderilenFatura.EventleriOlustur();
            ucGonderilenFatura.FormuHazirla();
            // EventleriOlustur looks up gvListe, pnlProcessMain and its buttons inside the grid by
            // name, so it runs only after the grid has been created and set up.
            EventleriOlustur();

            this.ThemeName = Ayarlar.SilverTheme;

            #region Ürün erp ayarları alanının Luca için hazırlanması
            if (Ayarlar.EfaturaErpAdi == ErpTipleri.Luca.ToString())
            {
                // Luca periods are keyed by firm code, so an empty code stops here with the
                // warning in the else branch.
                if (!string.IsNullOrEmpty(Ayarlar.EfaturaFirmaKodu))
                {
                    frm.SetValues("Luca dönem bilgileri yükleniyor, lütfen bekleyiniz...");
                    var pnl = ucGonderilenFatura.Controls["pnlProcessMain"].Controls["pnlDonem"] as RadPanel;
                    pnl.Visible = true;
                    var path = @"C:\Luca_Offline_Yerel\SD.xml";
                    // If the file is missing, no warning is shown and the dropdown gets no data
                    // source, so the send-to-ERP handler later rejects the export because no
                    // period is chosen.
                    if (System.IO.File.Exists(path))
                    {
                        all alls = null;
                        using (var sr = new System.IO.StreamReader(path, System.Text.Encoding.Default))
                        {
                            var _Serializer1 = new System.Xml.Serialization.XmlSerializer(typeof(all));
                            alls = (all)_Serializer1.Deserialize(sr);
                            if (alls == null)
                            {
                                frm.Hide();
                                MessageBox.Show("Şirket bilgilerine ulaşılamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }
                        }

                        // The firm code must match the id of one of the file's sections, otherwise
                        // construction stops with the wrong-code warning.
                        if (alls.s_sections.Select(x => x.id).Contains(Ayarlar.EfaturaFirmaKodu))
                        {
                            var drpDonem = pnl.Controls["drpDonem"] as RadDropDownList;
                            drpDonem.DropDownStyle = RadDropDownStyle.DropDownList;

                            drpDonem.ValueMember = "Id";
                            drpDonem.DisplayMember = "Donem";
                            // FirstOrDefault cannot return null here because the Contains check
                            // above already found the section.
                            var ds = alls.s_sections.FirstOrDefault(x => x.id == Ayarlar.EfaturaFirmaKodu).donems.Select(x => new { Id = x.id, Donem = x.Name }).CopyToDataTable();
                            var dr = ds.NewRow();
                            dr["Id"] = -1;
                            dr["Donem"] = "Dönem Seçiniz...";
                            // The placeholder goes in at index 0 with Id -1, and the send-to-ERP
                            // handler treats SelectedIndex 0 as no period selected.
                            ds.Rows.InsertAt(dr, 0);
                            drpDonem.DataSource = ds;
                            drpDonem.SelectedIndexChanged += (s, e) =>
                            {
                                if (drpDonem.SelectedIndex > 0)
                                {
                                    // The account plan file name joins the firm code and period
                                    // id, so firm A1 with period 5 is looked up as hpA15.xml.
                                    if (!System.IO.File.Exists(@"C:\Luca_Offline_Yerel\hp" + Ayarlar.EfaturaFirmaKodu + drpDonem.SelectedValue.ToString() + ".xml"))
                                    {
                                        frm.Hide();
                                        // A missing account plan only warns, and the chosen period
                                        // stays selected.
                                        MessageBox.Show("Şirket : " + Ayarlar.EfaturaFirmaKodu +
                                                        "\nDönem : " + drpDonem.SelectedItem.Text +
                                                        "\n\nBilgilerine sahip hesap planı bulunamadı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    }
                                }
                            };
                        }
                        else
                        {
                            frm.Hide();
                            MessageBox.Show("Ürün erp ayarları alanında firma kodu yanlış girilmiş.!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }
                    }
                }
                else
                {
                    frm.Hide();
                    MessageBox.Show("Ürün erp ayarları alanında firma kodu dolu olmalı!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
            }
            #endregion
            }
        }
        #endregion
    }
}
