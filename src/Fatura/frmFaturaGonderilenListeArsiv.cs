/*
 * A WinForms window lists archived sent e-invoices in a shared grid control and lets the user push
 * their status back to the ERP. The constructor configures the grid for the archive list, then
 * wires two menu shortcuts and the ERP-update button, which it finds by name inside the grid.
 * Pressing that button asks for confirmation, then starts a background task. The task disables the
 * button, runs a query per invoice against the ERP and saves a flag per invoice, reporting
 * progress on the grid's label and bar. Finally it reloads the grid.
 */
using selveLin.Classes;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace selveLin.Fatura
{
	public class frmFaturaGonderilenListeArsiv : RadForm
	{
		private RadButton btnErpDurumGuncelleArsiv;
		private Tools.Entities lanraVoEnt = new Tools.Entities(Ayarlar.EntityConnectionString("", false));
		private selveLin.Tools.ucCommonGrid ucEfaturaGonderilenListeArsiv;
		private IContainer components = null;

		public frmFaturaGonderilenListeArsiv()
		{
			// The wait dialog stays up while the grid is built and configured; the list type is
			// set before the grid creates its events and prepares itself.
			using (new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
			{
				this.InitializeComponent();
				this.ucEfaturaGonderilenListeArsiv.BelgeListesiTipi = ListeTipleri.FaturaGonderilenListeArsiv;
				this.ucEfaturaGonderilenListeArsiv.EventleriOlustur();
				this.ucEfaturaGonderilenListeArsiv.FormuHazirla();
				// This runs after InitializeComponent, because it looks up child controls of the
				// grid by name.
				this.EventleriOlustur();
				base.ThemeName = Ayarlar.SilverTheme;
			}
		}

		private void EventleriOlustur()
		{
			RadSplitButton item1 = this.ucEfaturaGonderilenListeArsiv.Controls["pnlProcessMain"].Controls["btnIslemler"] as RadSplitButton;
            // Clearing first makes Ctrl+N and Ctrl+P replace, not add to, whatever shortcuts the
            // grid already gave these items.
            item1.Items["rmiDownloadPdf"].Shortcuts.Clear();
			RadShortcutCollection shortcuts = item1.Items["rmiDownloadPdf"].Shortcuts;
			Keys[] nKeys = new Keys[] { Keys.N };
			shortcuts.Add(new RadShortcut(Keys.Control, nKeys));
            item1.Items["rmiPrint"].Shortcuts.Clear();
			RadShortcutCollection radShortcutCollections = item1.Items["rmiPrint"].Shortcuts;
			Keys[] pKeys = new Keys[] { Keys.P };
			radShortcutCollections.Add(new RadShortcut(Keys.Control, pKeys));
			// The field keeps the grid's button, so later enable checks and toggles act on that
			// same control.
			this.btnErpDurumGuncelleArsiv = this.ucEfaturaGonderilenListeArsiv.Controls["pnlProcessMain"].Controls["btnErpDurumGuncelle"] as RadButton;
            btnErpDurumGuncelleArsiv.Click += (object s, EventArgs e) => this.ErpDurumGuncelle();
		}

		private void ErpDurumGuncelle()
		{
			Action action = null;
			if (System.Windows.Forms.MessageBox.Show("Erp'de fatura durumları güncellenecek\nemin misiniz?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
			{
				TaskFactory factory = System.Threading.Tasks.Task.Factory;
				if (action == null)
				{
					action = () => {
						// The task reaches the label, progress bar and grid through Invoke from a worker thread.
						// This switch stops WinForms from throwing on any other cross-thread call.
						System.Windows.Forms.Control.CheckForIllegalCrossThreadCalls = false;
						this.ErpFaturaDurumlariniGuncelle();
						this.ArayuzdeCalistir(() => this.ucEfaturaGonderilenListeArsiv.GridiDoldur());
						System.Windows.Forms.MessageBox.Show("Erp'de fatura durumları güncelleme\nişlemi tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					};
				}
				// The work runs off the UI thread, so the form stays responsive while each
				// invoice's ERP query runs.
				factory.StartNew(action);
			}
		}

		/// <summary>
		/// Called from both the worker and the UI thread: off the UI thread it re-invokes itself
		/// through Invoke, and on it, it sets Enabled directly. Nothing happens once the button is
		/// disposed.
		/// </summary>
		public void ErpDurumGuncelleButonuAktiflestirme(bool IsEnabled)
		{
			MethodInvoker methodInvoker = null;
			if (!btnErpDurumGuncelleArsiv.IsDisposed)
			{
				if (this.InvokeRequired)
				{
					if (methodInvoker == null)
					{
						methodInvoker = () => this.ErpDurumGuncelleButonuAktiflestirme(IsEnabled);
					}
                    this.Invoke(methodInvoker);
				}
				else
				{
                    btnErpDurumGuncelleArsiv.Enabled = IsEnabled;
				}
			}
		}

		public void ErpFaturaDurumlariniGuncelle()
		{
			// A disabled button means a run is already in progress, so a second call does nothing.
			if (btnErpDurumGuncelleArsiv.Enabled)
			{
				try
				{
					this.ErpDurumGuncelleButonuAktiflestirme(false);
					RadLabel radLabel = this.ucEfaturaGonderilenListeArsiv.Controls["lblBilgilendirme"] as RadLabel;
					ProgressBar value = this.ucEfaturaGonderilenListeArsiv.Controls["pbBilgilendirme"] as ProgressBar;
					this.ArayuzdeCalistir(() => { radLabel.Text = "İşlem başlıyor"; value.Value = 0; });
					try
					{
						List<int> ints = null;
						// Collects the Id of every row whose Secili cell is true; the grid is read
						// on the UI thread.
						this.ArayuzdeCalistir(() => ints = (from x in Enumerable.Where<GridViewRowInfo>(((RadGridView)this.ucEfaturaGonderilenListeArsiv.Controls["gvListe"]).Rows, (GridViewRowInfo c) => (bool)c.Cells["Secili"].Value)
										  select (int)x.Cells["Id"].Value).ToList<int>());
						int num = 0;
						Tools.Entities entity = new Tools.Entities(Ayarlar.EntityConnectionString("", false));
						DBHelper dBHelper = new DBHelper()
						{
							lanraVoEnt = entity,
							baglantiTipi = Ayarlar.EfaturaErpBaglantiTipi,
							connectionString = Ayarlar.ErpEfaturaSQLConnectionString("")
						};
						List<Tools.eF_Gonderilen_Faturalar> list = null;
						// With no rows ticked, the fallback picks the current company's active
						// e-invoices. They must be added in the last 60 days, counted from the
						// database date, with a flag of null or 0, so already-processed invoices
						// are skipped.
						if (ints != null && ints.Count<int>() > 0)
						{
							list = entity.eF_Gonderilen_Faturalar.Where<Tools.eF_Gonderilen_Faturalar>((Tools.eF_Gonderilen_Faturalar c) => ints.Contains(c.Id)).ToList<Tools.eF_Gonderilen_Faturalar>();
						}
						else
						{
							DateTime tarihi = GenelMethodlar.VeritabaniTarihiniGetir().AddDays(-60);
							list = entity.eF_Gonderilen_Faturalar.Where<Tools.eF_Gonderilen_Faturalar>((Tools.eF_Gonderilen_Faturalar c) => c.Firma_Id == Ayarlar.SessionUser.Firma_Id && c.Urun_Id == (int)UrunTipleri.eFatura && c.Durum_Kodu == (int)DurumKodu.Aktif && c.Eklenme_Tarihi >= tarihi && (c.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi ?? 0) == 0).ToList<Tools.eF_Gonderilen_Faturalar>();
						}
						foreach (Tools.eF_Gonderilen_Faturalar eFGonderilenFaturalar in list)
						{
							try
							{
								num++;
								dBHelper.eFatura = eFGonderilenFaturalar;
								dBHelper.sorgu = dBHelper.eFaturaGonderildiktenSonraErpdeCalisacakSorguyuGetir();
								// A result of zero or less leaves the invoice flagged 0, so a
								// later unticked run picks it up again.
								if (dBHelper.ErpExecuteNonQuery(false) <= 0)
								{
									eFGonderilenFaturalar.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = new int?(0);
								}
								else
								{
									// The placeholders are filled from settings and this invoice's
									// ERP id. The ERP number is only copied when the value read
									// back equals the e-invoice number.
									if (Ayarlar.EfaturaFaturaNumaralariniKonnektorAyarlasin && !string.IsNullOrEmpty(Ayarlar.EfaturaErpFaturaNumarasiCekmeSorgusu))
									{
										dBHelper.sorgu = Ayarlar.EfaturaErpFaturaNumarasiCekmeSorgusu.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu).Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu).Replace("#ErpFaturaId#", eFGonderilenFaturalar.Erp_Fatura_Id.ToString());
										object obj = dBHelper.ErpExecuteScalar();
										if (obj != null && obj.ToString() == eFGonderilenFaturalar.Fatura_Numarasi)
										{
											eFGonderilenFaturalar.Erp_Fatura_Numarasi = eFGonderilenFaturalar.Fatura_Numarasi;
										}
									}
									eFGonderilenFaturalar.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = new int?(1);
								}
							}
							catch (Exception exception1)
							{
								Exception exception = exception1;
								if (eFGonderilenFaturalar != null)
								{
									eFGonderilenFaturalar.Gonderildikten_Sonra_Erpde_Sorgu_Calisti_Mi = new int?(0);
									Logger.WriteLineError(false, Resource.Get("HaveAnError"), exception, false);
								}
							}
							// Saving inside the loop keeps each invoice's flag even if a later
							// step fails; an error here escapes to the outer catch and ends the
							// run.
							entity.SaveChanges();
							// Integer percentage: after 3 of 8 invoices, 3 * 100 / 8 gives 37. An
							// empty list skips the loop, so there is no division by zero.
							this.ArayuzdeCalistir(() => { radLabel.Text = string.Concat("%", (num * 100 / list.Count).ToString()); value.Value = num * 100 / list.Count; });
						}
						this.ArayuzdeCalistir(() => { radLabel.Text = "%100 işlem tamamlandı"; value.Value = 100; });
					}
					catch (Exception exception2)
					{
						Exception exception3 = exception2;
						Logger.WriteLineError(true, Resource.Get("HaveAnError"), exception3, false);
					}
					// This sits after the inner catch, so the button is re-enabled even when the
					// query phase failed.
					this.ErpDurumGuncelleButonuAktiflestirme(true);
				}
				catch (Exception exception4)
				{
					Logger.WriteLineError(false, Resource.Get("HaveAnError"), exception4, false);
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the grid up for the archive: sending to the archive is hidden, removing from it is
		/// shown, and the ERP-update, refresh and process buttons are visible.
		/// </summary>
		private void InitializeComponent()
		{
			((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
			this.ucEfaturaGonderilenListeArsiv = new Tools.ucCommonGrid();
			this.ucEfaturaGonderilenListeArsiv.BelgeListesiTipi = ListeTipleri.FaturaGonderilenListeArsiv;
			this.ucEfaturaGonderilenListeArsiv.Dock = DockStyle.Fill;
            ucEfaturaGonderilenListeArsiv.Location = new Point(0, 0);
            ucEfaturaGonderilenListeArsiv.Margin = new Padding(2);
            ucEfaturaGonderilenListeArsiv.Name = "ucEfaturaGonderilenListeArsiv";
			this.ucEfaturaGonderilenListeArsiv.ShowApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
			this.ucEfaturaGonderilenListeArsiv.ShowCancelDocumentContextMenuItem = ElementVisibility.Hidden;
			this.ucEfaturaGonderilenListeArsiv.ShowCancelDocumentSplitButtonItem = ElementVisibility.Hidden;
			this.ucEfaturaGonderilenListeArsiv.ShowDigerIslemlerSplitButtonItem = ElementVisibility.Visible;
			this.ucEfaturaGonderilenListeArsiv.ShowDuzenleApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
			this.ucEfaturaGonderilenListeArsiv.ShowErpDurumGuncelleButton = true;
			this.ucEfaturaGonderilenListeArsiv.ShowIrsaliyedenErpyeAktarSplitButtonItem = ElementVisibility.Hidden;
			this.ucEfaturaGonderilenListeArsiv.ShowKabulApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
			this.ucEfaturaGonderilenListeArsiv.ShowKayitlariGuncelleButton = true;
			this.ucEfaturaGonderilenListeArsiv.ShowOkunduSplitButtonItem = ElementVisibility.Hidden;
			this.ucEfaturaGonderilenListeArsiv.ShowOkunmadiSplitButtonItem = ElementVisibility.Hidden;
			this.ucEfaturaGonderilenListeArsiv.ShowOkunmamislariGosterCheckBox = false;
			this.ucEfaturaGonderilenListeArsiv.ShowProcessButton = true;
			this.ucEfaturaGonderilenListeArsiv.ShowRedApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
			this.ucEfaturaGonderilenListeArsiv.ShowRemoveFromArchiveSplitButtonItem = ElementVisibility.Visible;
			this.ucEfaturaGonderilenListeArsiv.ShowSendDocumentResponseSplitButtonItem = ElementVisibility.Hidden;
			this.ucEfaturaGonderilenListeArsiv.ShowSendToArchiveSplitButtonItem = ElementVisibility.Hidden;
			this.ucEfaturaGonderilenListeArsiv.ShowSendToErpSplitButtonItem = ElementVisibility.Hidden;
			this.ucEfaturaGonderilenListeArsiv.ShowSilApplicationResponseSplitButtonItem = ElementVisibility.Hidden;
			this.ucEfaturaGonderilenListeArsiv.ShowYenidenGonderButton = false;
            ucEfaturaGonderilenListeArsiv.Size = new Size(1120, 570);
            ucEfaturaGonderilenListeArsiv.TabIndex = 0;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
			((Control)this).ClientSize = new Size(1120, 570);
            this.Controls.Add(this.ucEfaturaGonderilenListeArsiv);
            this.KeyPreview = true;
            this.Name = "frmFaturaGonderilenListeArsiv";
			base.RootElement.ApplyShapeToControl = true;
			base.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Gönderilen Faturalar Arşiv";
			base.ThemeName = "ControlDefault";
			((ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
		}
	}
}
