/*
 * Event handlers for the ERP connection settings form that keep its switches and the panels, grids
 * and fields under them consistent for each document type (e-invoice, e-archive, e-waybill, eMM
 * and eSMM). Turning a switch on enables its group box or shows its pages, and turning it off
 * disables that group and resets the controls inside it. Two numbering switches per invoice type
 * cannot both be on: the handler of the switch just turned on reports the clash and turns that
 * same switch back off. Some handlers set other switches' Checked values, so their changes can
 * pass through those switches' handlers too. The button handlers pass a specific rules or taxes
 * grid to shared helpers.
 */
using selveLin.Classes;
using System;
using System.Windows.Forms;
using selveLin.Tools;

namespace selveLin.Forms
{
    public partial class frmUrunErpBaglanti : Telerik.WinControls.UI.RadForm
    {
        /// <summary>
        /// Shows the e-invoice header and detail select-query pages for the TL conversion only
        /// while this switch is on. Collapsed is used rather than Hidden, so the tab items are
        /// removed from the strip layout, not just made invisible.
        /// </summary>
        private void tsEfaturaErpDovizliFaturalarinTLFaturasinaDonusturulmesiAktifMi_CheckedChanged(object s, EventArgs e)
        {
            if (tsEfaturaErpDovizliFaturalarinTLFaturasinaDonusturulmesiAktifMi.Checked)
            {
                this.pvpEfaturaDetaySelectQueryTL.Item.Visibility = Telerik.WinControls.ElementVisibility.Visible;
                this.pvpEfaturaHeaderSelectQueryTL.Item.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            }
            else
            {
                this.pvpEfaturaDetaySelectQueryTL.Item.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                this.pvpEfaturaHeaderSelectQueryTL.Item.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            }
        }

        /// <summary>
        /// Same show or collapse logic as the e-invoice version, applied to the e-archive header
        /// and detail TL query pages.
        /// </summary>
        private void tsEarsivErpDovizliFaturalarinTLFaturasinaDonusturulmesiAktifMi_CheckedChanged(object s, EventArgs e)
        {
            if (tsEarsivErpDovizliFaturalarinTLFaturasinaDonusturulmesiAktifMi.Checked)
            {
                this.pvpEarsivDetaySelectQueryTL.Item.Visibility = Telerik.WinControls.ElementVisibility.Visible;
                this.pvpEarsivHeaderSelectQueryTL.Item.Visibility = Telerik.WinControls.ElementVisibility.Visible;
            }
            else
            {
                this.pvpEarsivDetaySelectQueryTL.Item.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
                this.pvpEarsivHeaderSelectQueryTL.Item.Visibility = Telerik.WinControls.ElementVisibility.Collapsed;
            }
        }

        /// <summary>
        /// Guards against this switch being on together with the plain numbering switch. The check
        /// runs only when this switch is the one being turned on while the other is already on.
        /// Example: numbering is on and the user turns print-time numbering on, so a warning is
        /// shown and print-time numbering is set back to false, while numbering stays on. Turning
        /// this switch off needs no extra work because it has no group box of its own.
        /// </summary>
        private void tsEfaturaFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin_CheckedChanged(object s, EventArgs e)
        {
            if (tsEfaturaFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked && tsEfaturaFaturaNumaralariniKonnektorAyarlasin.Checked)
            {
                MessageBox.Show("Bu ayar, ( Fatura Numaralarını Konnektör Ayarlasın ) ayarı ile birlikte kullanılamaz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tsEfaturaFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked = false;
            }
        }

        /// <summary>
        /// Counterpart of the print-time handler. When a clash is detected, the switch just turned
        /// on is the one reverted, so the setting already in place always wins. Otherwise the
        /// branch below enables or resets the numbering group.
        /// </summary>
        private void tsEfaturaFaturaNumaralariniKonnektorAyarlasin_CheckedChanged(object s, EventArgs e)
        {
            if (tsEfaturaFaturaNumaralariniKonnektorAyarlasin.Checked && tsEfaturaFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked)
            {
                MessageBox.Show("Bu ayar, ( Fatura Numaralarını Konnektör Yazdırma Anında Ayarlasın ) ayarı ile birlikte kullanılamaz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Reverting here skips the else branch in this call. If the switch raises
                // CheckedChanged for this programmatic change, a second call arrives with Checked
                // false, goes to the else branch and disables the group.
                tsEfaturaFaturaNumaralariniKonnektorAyarlasin.Checked = false;
            }
            else
            {
                if (tsEfaturaFaturaNumaralariniKonnektorAyarlasin.Checked)
                {
                    // Enabling the group also has SeriGridleriniAyarla prepare the e-invoice
                    // series grid for the eFatura product type, so the grid is set up each time
                    // numbering is turned on.
                    gbEfaturaFaturaNumaralariniKonnektorAyarlasin.Enabled = true;
                    SeriGridleriniAyarla(gvEfaturaSerileri, UrunTipleri.eFatura);
                }
                else
                {
                    // Turning numbering off also turns off the two switches that depend on it
                    // (series tracking from the ERP and back-dated numbering), so none of them
                    // stays on inside a disabled group.
                    gbEfaturaFaturaNumaralariniKonnektorAyarlasin.Enabled = false;
                    tsEfaturaSeriTakibiErpdenAlinsin.Checked = false;
                    tsEfaturaGecmiseDonukFaturaNumarasiVermeAktifMi.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same mutual-exclusion guard as the e-invoice print-time handler, applied to the
        /// e-archive switches.
        /// </summary>
        private void tsEarsivFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin_CheckedChanged(object s, EventArgs e)
        {
            if (tsEarsivFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked && tsEarsivFaturaNumaralariniKonnektorAyarlasin.Checked)
            {
                MessageBox.Show("Bu ayar, ( Fatura Numaralarını Konnektör Ayarlasın ) ayarı ile birlikte kullanılamaz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tsEarsivFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked = false;
            }
        }

        /// <summary>
        /// Same flow as the e-invoice numbering handler: revert on a clash, otherwise enable the
        /// e-archive group and its series grid, or disable the group and clear its dependent
        /// switches.
        /// </summary>
        private void tsEarsivFaturaNumaralariniKonnektorAyarlasin_CheckedChanged(object s, EventArgs e)
        {
            if (tsEarsivFaturaNumaralariniKonnektorAyarlasin.Checked && tsEarsivFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked)
            {
                MessageBox.Show("Bu ayar, ( Fatura Numaralarını Konnektör Yazdırma Anında Ayarlasın ) ayarı ile birlikte kullanılamaz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tsEarsivFaturaNumaralariniKonnektorAyarlasin.Checked = false;
            }
            else
            {
                if (tsEarsivFaturaNumaralariniKonnektorAyarlasin.Checked)
                {
                    gbEarsivFaturaNumaralariniKonnektorAyarlasin.Enabled = true;
                    SeriGridleriniAyarla(gvEarsivSerileri, UrunTipleri.eArsiv);
                }
                else
                {
                    gbEarsivFaturaNumaralariniKonnektorAyarlasin.Enabled = false;
                    tsEarsivSeriTakibiErpdenAlinsin.Checked = false;
                    tsEarsivGecmiseDonukFaturaNumarasiVermeAktifMi.Checked = false;
                }
            }
        }

        /// <summary>
        /// E-waybill numbering has no print-time counterpart here, so there is no clash check. The
        /// handler only toggles the group, sets up the series grid for eIrsaliye, and clears the
        /// series-tracking and back-dated numbering switches when turned off.
        /// </summary>
        private void tsEirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin_CheckedChanged(object s, EventArgs e)
        {
            if (tsEirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin.Checked)
            {
                gbEirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin.Enabled = true;
                SeriGridleriniAyarla(gvEirsaliyeSerileri, UrunTipleri.eIrsaliye);
            }
            else
            {
                gbEirsaliyeIrsaliyeNumaralariniKonnektorAyarlasin.Enabled = false;
                tsEirsaliyeSeriTakibiErpdenAlinsin.Checked = false;
                tsEirsaliyeGecmiseDonukIrsaliyeNumarasiVermeAktifMi.Checked = false;
            }
        }

        /// <summary>
        /// Same mutual-exclusion guard as the other print-time handlers, applied to the eMM
        /// switches.
        /// </summary>
        private void tsEmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin_CheckedChanged(object s, EventArgs e)
        {
            if (tsEmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked && tsEmmFaturaNumaralariniKonnektorAyarlasin.Checked)
            {
                MessageBox.Show("Bu ayar, ( Fatura Numaralarını Konnektör Ayarlasın ) ayarı ile birlikte kullanılamaz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tsEmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked = false;
            }
        }

        /// <summary>
        /// Same revert, enable or reset flow as the e-invoice numbering handler, using the eMM
        /// group, the eMM series grid and the eMM dependent switches.
        /// </summary>
        private void tsEmmFaturaNumaralariniKonnektorAyarlasin_CheckedChanged(object s, EventArgs e)
        {
            if (tsEmmFaturaNumaralariniKonnektorAyarlasin.Checked && tsEmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked)
            {
                MessageBox.Show("Bu ayar, ( Fatura Numaralarını Konnektör Yazdırma Anında Ayarlasın ) ayarı ile birlikte kullanılamaz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tsEmmFaturaNumaralariniKonnektorAyarlasin.Checked = false;
            }
            else
            {
                if (tsEmmFaturaNumaralariniKonnektorAyarlasin.Checked)
                {
                    gbEmmFaturaNumaralariniKonnektorAyarlasin.Enabled = true;
                    SeriGridleriniAyarla(gvEmmSerileri, UrunTipleri.eMM);
                }
                else
                {
                    gbEmmFaturaNumaralariniKonnektorAyarlasin.Enabled = false;
                    tsEmmSeriTakibiErpdenAlinsin.Checked = false;
                    tsEmmGecmiseDonukFaturaNumarasiVermeAktifMi.Checked = false;
                }
            }
        }

        /// <summary>
        /// Same mutual-exclusion guard as the other print-time handlers, applied to the eSMM
        /// switches.
        /// </summary>
        private void tsEsmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin_CheckedChanged(object s, EventArgs e)
        {
            if (tsEsmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked && tsEsmmFaturaNumaralariniKonnektorAyarlasin.Checked)
            {
                MessageBox.Show("Bu ayar, ( Fatura Numaralarını Konnektör Ayarlasın ) ayarı ile birlikte kullanılamaz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tsEsmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked = false;
            }
        }

        /// <summary>
        /// Same revert, enable or reset flow as the e-invoice numbering handler, using the eSMM
        /// group, the eSMM series grid and the eSMM dependent switches.
        /// </summary>
        private void tsEsmmFaturaNumaralariniKonnektorAyarlasin_CheckedChanged(object s, EventArgs e)
        {
            if (tsEsmmFaturaNumaralariniKonnektorAyarlasin.Checked && tsEsmmFaturaNumaralariniKonnektorYazdirmaAnindaAyarlasin.Checked)
            {
                MessageBox.Show("Bu ayar, ( Fatura Numaralarını Konnektör Yazdırma Anında Ayarlasın ) ayarı ile birlikte kullanılamaz!", "Uyarı", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                tsEsmmFaturaNumaralariniKonnektorAyarlasin.Checked = false;
            }
            else
            {
                if (tsEsmmFaturaNumaralariniKonnektorAyarlasin.Checked)
                {
                    gbEsmmFaturaNumaralariniKonnektorAyarlasin.Enabled = true;
                    SeriGridleriniAyarla(gvEsmmSerileri, UrunTipleri.eSMM);
                }
                else
                {
                    gbEsmmFaturaNumaralariniKonnektorAyarlasin.Enabled = false;
                    tsEsmmSeriTakibiErpdenAlinsin.Checked = false;
                    tsEsmmGecmiseDonukFaturaNumarasiVermeAktifMi.Checked = false;
                }
            }
        }

        /// <summary>
        /// Turning automatic sending on only enables its settings group. Turning it off disables
        /// the group and resets what is inside it.
        /// </summary>
        private void tsEfaturaFaturalariOtomatikGondermeAktifMi_CheckedChanged(object s, EventArgs e)
        {
            if (tsEfaturaFaturalariOtomatikGondermeAktifMi.Checked)
            {
                gbEfaturaOtomatikGondermeAyarlari.Enabled = true;
            }
            else
            {
                gbEfaturaOtomatikGondermeAyarlari.Enabled = false;
                // Resetting puts the sending-mode dropdown back on its first entry and the timer
                // interval back to zero seconds, so turning the switch on again starts from those
                // values, not from the earlier choice.
                drpEfaturaOtomatikGondermeSekilleri.SelectedIndex = 0;
                nudEfaturaTimerInSeconds.Value = 0;

                // Email notification is switched off together with automatic sending. Its own
                // handler is what empties the SMTP fields, so those fields are cleared here only
                // if setting Checked from code raises that handler.
                tsEfaturaEmailBilgilendirmeAktifMi.Checked = false;
            }
        }

        /// <summary>
        /// Turning email notification off empties every mail field as well as disabling the group,
        /// so after this the recipients, host, port, user name and password are empty strings and
        /// the SSL box is unchecked.
        /// </summary>
        private void tsEfaturaEmailBilgilendirmeAktifMi_CheckedChanged(object s, EventArgs e)
        {
            if (tsEfaturaEmailBilgilendirmeAktifMi.Checked)
            {
                gbEfaturaEmailSystem.Enabled = true;
            }
            else
            {
                gbEfaturaEmailSystem.Enabled = false;
                txtEfaturaAliciMailAdresleri.Text = "";
                txtEfaturaSmtpSunucuAdresi.Text = "";
                txtEfaturaSmtpPortNumarasi.Text = "";
                txtEfaturaSmtpKullaniciAdi.Text = "";
                txtEfaturaSmtpKullaniciSifre.Text = "";
                cbEfaturaSmtpSslGerekliMi.IsChecked = false;
            }
        }

        /// <summary>
        /// Same enable or reset flow as the e-invoice automatic-sending handler, using the
        /// e-archive dropdown, timer and email switch.
        /// </summary>
        private void tsEarsivFaturalariOtomatikGondermeAktifMi_CheckedChanged(object s, EventArgs e)
        {
            if (tsEarsivFaturalariOtomatikGondermeAktifMi.Checked)
            {
                gbEarsivOtomatikGondermeAyarlari.Enabled = true;
            }
            else
            {
                gbEarsivOtomatikGondermeAyarlari.Enabled = false;
                drpEarsivOtomatikGondermeSekilleri.SelectedIndex = 0;
                nudEarsivTimerInSeconds.Value = 0;

                tsEarsivEmailBilgilendirmeAktifMi.Checked = false;
            }
        }

        /// <summary>
        /// Same enable or clear flow as the e-invoice email handler, using the e-archive mail
        /// fields.
        /// </summary>
        private void tsEarsivEmailBilgilendirmeAktifMi_CheckedChanged(object s, EventArgs e)
        {
            if (tsEarsivEmailBilgilendirmeAktifMi.Checked)
            {
                gbEarsivEmailSystem.Enabled = true;
            }
            else
            {
                gbEarsivEmailSystem.Enabled = false;
                txtEarsivAliciMailAdresleri.Text = "";
                txtEarsivSmtpSunucuAdresi.Text = "";
                txtEarsivSmtpPortNumarasi.Text = "";
                txtEarsivSmtpKullaniciAdi.Text = "";
                txtEarsivSmtpKullaniciSifre.Text = "";
                cbEarsivSmtpSslGerekliMi.IsChecked = false;
            }
        }

        /// <summary>
        /// Same enable or reset flow as the e-invoice automatic-sending handler, using the eMM
        /// dropdown, timer and email switch.
        /// </summary>
        private void tsEmmFaturalariOtomatikGondermeAktifMi_CheckedChanged(object s, EventArgs e)
        {
            if (tsEmmFaturalariOtomatikGondermeAktifMi.Checked)
            {
                gbEmmOtomatikGondermeAyarlari.Enabled = true;
            }
            else
            {
                gbEmmOtomatikGondermeAyarlari.Enabled = false;
                drpEmmOtomatikGondermeSekilleri.SelectedIndex = 0;
                nudEmmTimerInSeconds.Value = 0;

                tsEmmEmailBilgilendirmeAktifMi.Checked = false;
            }
        }

        /// <summary>
        /// Same enable or clear flow as the e-invoice email handler, using the eMM mail fields.
        /// </summary>
        private void tsEmmEmailBilgilendirmeAktifMi_CheckedChanged(object s, EventArgs e)
        {
            if (tsEmmEmailBilgilendirmeAktifMi.Checked)
            {
                gbEmmEmailSystem.Enabled = true;
            }
            else
            {
                gbEmmEmailSystem.Enabled = false;
                txtEmmAliciMailAdresleri.Text = "";
                txtEmmSmtpSunucuAdresi.Text = "";
                txtEmmSmtpPortNumarasi.Text = "";
                txtEmmSmtpKullaniciAdi.Text = "";
                txtEmmSmtpKullaniciSifre.Text = "";
                cbEmmSmtpSslGerekliMi.IsChecked = false;
            }
        }

        /// <summary>
        /// Same enable or reset flow as the e-invoice automatic-sending handler, using the eSMM
        /// dropdown, timer and email switch.
        /// </summary>
        private void tsEsmmFaturalariOtomatikGondermeAktifMi_CheckedChanged(object s, EventArgs e)
        {
            if (tsEsmmFaturalariOtomatikGondermeAktifMi.Checked)
            {
                gbEsmmOtomatikGondermeAyarlari.Enabled = true;
            }
            else
            {
                gbEsmmOtomatikGondermeAyarlari.Enabled = false;
                drpEsmmOtomatikGondermeSekilleri.SelectedIndex = 0;
                nudEsmmTimerInSeconds.Value = 0;

                tsEsmmEmailBilgilendirmeAktifMi.Checked = false;
            }
        }

        /// <summary>
        /// Same enable or clear flow as the e-invoice email handler, using the eSMM mail fields.
        /// </summary>
        private void tsEsmmEmailBilgilendirmeAktifMi_CheckedChanged(object s, EventArgs e)
        {
            if (tsEsmmEmailBilgilendirmeAktifMi.Checked)
            {
                gbEsmmEmailSystem.Enabled = true;
            }
            else
            {
                gbEsmmEmailSystem.Enabled = false;
                txtEsmmAliciMailAdresleri.Text = "";
                txtEsmmSmtpSunucuAdresi.Text = "";
                txtEsmmSmtpPortNumarasi.Text = "";
                txtEsmmSmtpKullaniciAdi.Text = "";
                txtEsmmSmtpKullaniciSifre.Text = "";
                cbEsmmSmtpSslGerekliMi.IsChecked = false;
            }
        }

        /// <summary>
        /// The rule and tax buttons only choose a grid and pass it to a shared helper. This one
        /// adds a rule row to the e-invoice purchase rules grid.
        /// </summary>
        private void btnEfaturaYeniKuralEkleAlisIade_Click(object s, EventArgs e)
        {
            YeniKuralEkle(gvEfaturaKurallarAlis);
        }

        /// <summary>
        /// Adds a rule row to the e-invoice sales rules grid.
        /// </summary>
        private void btnEfaturaYeniKuralEkleSatisIade_Click(object s, EventArgs e)
        {
            YeniKuralEkle(gvEfaturaKurallarSatis);
        }

        /// <summary>
        /// Adds a rule row to the e-archive sales rules grid. There is no e-archive purchase
        /// variant among these handlers.
        /// </summary>
        private void btnEarsivYeniKuralEkleSatisIade_Click(object s, EventArgs e)
        {
            YeniKuralEkle(gvEarsivKurallarSatis);
        }

        /// <summary>
        /// Adds a tax row to the e-invoice purchase taxes grid through the shared YeniVergiEkle
        /// helper.
        /// </summary>
        private void btnEfaturaYeniVergiEkleAlisIade_Click(object s, EventArgs e)
        {
            YeniVergiEkle(gvEfaturaVergilerAlis);
        }

        /// <summary>
        /// Adds a tax row to the e-invoice sales taxes grid.
        /// </summary>
        private void btnEfaturaYeniVergiEkleSatisIade_Click(object s, EventArgs e)
        {
            YeniVergiEkle(gvEfaturaVergilerSatis);
        }

        /// <summary>
        /// Adds a tax row to the e-archive sales taxes grid.
        /// </summary>
        private void btnEarsivYeniVergiEkleSatisIade_Click(object s, EventArgs e)
        {
            YeniVergiEkle(gvEarsivVergilerSatis);
        }

        /// <summary>
        /// Removes a rule through the shared KuralSil helper, which receives only the grid, so the
        /// row to delete comes from that grid's own state. This one targets the e-invoice purchase
        /// rules grid.
        /// </summary>
        private void btnKuralSilPefaturaAlisIade_Click(object s, EventArgs e)
        {
            KuralSil(gvEfaturaKurallarAlis);
        }

        /// <summary>
        /// Removes a rule from the e-invoice sales rules grid.
        /// </summary>
        private void btnKuralSilPefaturaSatisIade_Click(object s, EventArgs e)
        {
            KuralSil(gvEfaturaKurallarSatis);
        }

        /// <summary>
        /// Removes a rule from the e-archive sales rules grid.
        /// </summary>
        private void btnKuralSilPearsivSatisIade_Click(object s, EventArgs e)
        {
            KuralSil(gvEarsivKurallarSatis);
        }
    }
}
