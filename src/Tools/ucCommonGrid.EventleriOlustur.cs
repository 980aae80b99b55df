/*
 * Wires up the toolbar buttons, context-menu items and grid events of the shared document grid,
 * choosing which handlers to attach from the current BelgeListesiTipi. EventleriOlustur must run
 * after BelgeListesiTipi is set, and each call adds the handlers again, so a second call would
 * make every handler fire twice. The attached handlers read the selected or checked grid rows by
 * column name, such as Id, XmlDosyaYolu, XmlDosyaId and EttnNumarasi, and pass them to dialogs,
 * file helpers or resend routines. Several list types share one resend routine, and both
 * document-opening handlers look up an XML path by file id when the row has no stored path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using selveLin.Classes;
using selveLin.Forms;
using selveLin.Properties;
using Telerik.WinControls.UI;

namespace selveLin.Tools {
	public partial class ucCommonGrid : UserControl {
		/// <summary>
		/// Opens the selected document in a modal viewer. Sent eSMM lists, including their archive,
		/// get a preview from the eSMM service, which is used as the PDF path. Every other list
		/// type opens frmBelgeyiGoster with the row's Id.
		/// </summary>
		private void miBelgeyiAc_Click(object sender, EventArgs e) {
			// Only the first selected row is used. With no selection, nothing is opened.
			if (gvListe.SelectedRows.Count == 0) {
				return;
			}
			var list = gvListe.SelectedRows[0];

			// Only the eSMM sent and eSMM archive lists take this branch, and only this branch
			// catches and logs exceptions.
			if (BelgeListesiTipi == ListeTipleri.EsmmGonderilenListe || BelgeListesiTipi == ListeTipleri.EsmmGonderilenListeArsiv) {
				// The wait screen stays up while the service builds the preview. It is disposed on
				// both the success and the error path.
				var loading = new LutfenBekleyiniz("Belge önizleme oluşturuluyor, lütfen bekleyiniz");
				try {
					var efaturaServicei = GenelMethodlar.eSMMServisGetir();
					// The service call is keyed by the row's FaturaNumarasi and EttnNumarasi, and
					// its result becomes the viewer's pdfDosyaYolu.
					var response = BelgeleriGonder.eSMMGonderilenFaturaOnizleme(lanraVoEnt, efaturaServicei, list.Cells["FaturaNumarasi"].Value.ToString(), list.Cells["EttnNumarasi"].Value.ToString());

					var frm = new eSMM.frmEsmmyiGoster();
					string xmlDosyaYolu = list.Cells["XmlDosyaYolu"].Value.ToString();
					// If the row has no stored XML path but does have an XmlDosyaId, the path is
					// fetched with that id and the ETTN. Because one tuple goes in, the first
					// returned item's Item2 is taken as the path.
					if (string.IsNullOrEmpty(xmlDosyaYolu) && !string.IsNullOrEmpty(list.Cells["XmlDosyaId"].Value.ToString())) {
						List<Tuple<int, string>> dosyalar = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> {
							new Tuple<int, string>((int)list.Cells["XmlDosyaId"].Value,  list.Cells["EttnNumarasi"].Value.ToString() ) });
						xmlDosyaYolu = dosyalar[0].Item2;
					}

					frm.xmlDosyaYolu = xmlDosyaYolu;
					frm.pdfDosyaYolu = response;
					// The wait screen is closed before ShowDialog so it does not stay on screen
					// behind the modal viewer.
					loading.Dispose();
					frm.ShowDialog();
					frm.Dispose();
				}
				catch(Exception ex) {
					loading.Dispose();
					// The log entry names the invoice number so a failed preview can be traced to
					// its row.
					Logger.WriteLineError(true, "FaturaNumarası : " + list.Cells["FaturaNumarasi"].Value.ToString(), ex);
				}
			}
			else {
				var belgeyiAc = new frmBelgeyiGoster(BelgeListesiTipi);
				belgeyiAc.belgeId = (int)list.Cells["Id"].Value;
				string xmlDosyaYolu = list.Cells["XmlDosyaYolu"].Value.ToString();
				// This uses the same fallback lookup as the eSMM branch: the path is fetched by
				// XmlDosyaId only when XmlDosyaYolu is empty.
				if (string.IsNullOrEmpty(xmlDosyaYolu) && !string.IsNullOrEmpty(list.Cells["XmlDosyaId"].Value.ToString())) {
					List<Tuple<int, string>> dosyalar = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> {
							new Tuple<int, string>((int)list.Cells["XmlDosyaId"].Value,  list.Cells["EttnNumarasi"].Value.ToString() ) });
					xmlDosyaYolu = dosyalar[0].Item2;
				}
				belgeyiAc.xmlDosyaYolu = xmlDosyaYolu;
				belgeyiAc.ShowDialog();
				belgeyiAc.Dispose();
			}
		}

		/// <summary>
		/// Opens the response document of the selected row, using the Cevap* columns in place of
		/// the document's own. It shows the same warning when nothing is selected and when no
		/// response XML path can be found.
		/// </summary>
		private void miBelgeYanitiniAc_Click(object sender, EventArgs e) {
			if (gvListe.SelectedRows.Count == 0) {
				MessageBox.Show("Belge yanıtı bulunamadı!", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			var list = gvListe.SelectedRows[0];


			string xmlDosyaYolu = list.Cells["CevapXmlDosyaYolu"].Value.ToString();
			
			// The fallback lookup uses CevapXmlDosyaId and CevapEttnNumarasi, mirroring how
			// miBelgeyiAc_Click resolves the document XML.
			if (string.IsNullOrEmpty(xmlDosyaYolu) && !string.IsNullOrEmpty(list.Cells["CevapXmlDosyaId"].Value.ToString())) {
				List<Tuple<int, string>> dosyalar = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>> {
							new Tuple<int, string>((int)list.Cells["CevapXmlDosyaId"].Value,  list.Cells["CevapEttnNumarasi"].Value.ToString() ) });
				xmlDosyaYolu = dosyalar[0].Item2;
			}

			if (!string.IsNullOrEmpty(xmlDosyaYolu)) {
				// This viewer gets the extra constructor arguments and the lanraVoEnt, which the
				// plain document viewer in miBelgeyiAc_Click does not receive.
				var belgeyiAc = new frmBelgeyiGoster(BelgeListesiTipi, null, null, true);
				belgeyiAc.lanraVoEnt = lanraVoEnt;
				belgeyiAc.belgeId = (int)list.Cells["Id"].Value;
				belgeyiAc.xmlDosyaYolu = xmlDosyaYolu;
				belgeyiAc.ShowDialog();
				belgeyiAc.Dispose();
			}
			else {
				MessageBox.Show("Belge yanıtı bulunamadı!", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

		}
		public void EventleriOlustur() {
			// These two colours are the text colours for hover (move) and normal (leave), applied
			// to the toolbar buttons below.
			var leave = Color.FromArgb(0, 27, 88);
			var move = Color.FromArgb(136, 23, 96);

			// Borders are turned off on five buttons. btnIslemler is not in this list but still
			// gets the hover colours.
			btnKayitlariGuncelle.ButtonElement.ShowBorder = false;
			btnSayfayiYenile.ButtonElement.ShowBorder = false;
			btnGorunumuKaydet.ButtonElement.ShowBorder = false;
			btnYenidenGonder.ButtonElement.ShowBorder = false;
			btnErpDurumGuncelle.ButtonElement.ShowBorder = false;

			btnIslemler.MouseMove += (s, e) => {
				btnIslemler.ForeColor = move;
			};
			btnKayitlariGuncelle.MouseMove += (s, e) => {
				btnKayitlariGuncelle.ForeColor = move;
			};
			btnSayfayiYenile.MouseMove += (s, e) => {
				btnSayfayiYenile.ForeColor = move;
			};
			btnGorunumuKaydet.MouseMove += (s, e) => {
				btnGorunumuKaydet.ForeColor = move;
			};
			btnYenidenGonder.MouseMove += (s, e) => {
				btnYenidenGonder.ForeColor = move;
			};
			btnErpDurumGuncelle.MouseMove += (s, e) => {
				btnErpDurumGuncelle.ForeColor = move;
			};
			btnIslemler.MouseLeave += (s, e) => {
				btnIslemler.ForeColor = leave;
			};
			btnKayitlariGuncelle.MouseLeave += (s, e) => {
				btnKayitlariGuncelle.ForeColor = leave;
			};
			btnSayfayiYenile.MouseLeave += (s, e) => {
				btnSayfayiYenile.ForeColor = leave;
			};
			btnGorunumuKaydet.MouseLeave += (s, e) => {
				btnGorunumuKaydet.ForeColor = leave;
			};
			btnYenidenGonder.MouseLeave += (s, e) => {
				btnYenidenGonder.ForeColor = leave;
			};
			btnErpDurumGuncelle.MouseLeave += (s, e) => {
				btnErpDurumGuncelle.ForeColor = leave;
			};

			// Sends the checked rows again, routed by list type. Only the sent and error lists of
			// each document family are handled, and any other type, including the archive lists,
			// does nothing on click.
			btnYenidenGonder.Click += (s, e) => {
				if (BelgeListesiTipi == ListeTipleri.FaturaGonderilenListe || BelgeListesiTipi == ListeTipleri.FaturaHataliListe) {
					SeciliFaturalariYenidenGonder();
				}
				else if (BelgeListesiTipi == ListeTipleri.EfaturaGonderilenListe || BelgeListesiTipi == ListeTipleri.EfaturaHataliListe) {
					SeciliEfaturalariYenidenGonder();
				}
				else if (BelgeListesiTipi == ListeTipleri.EarsivGonderilenListe || BelgeListesiTipi == ListeTipleri.EarsivHataliListe) {
					SeciliEarsivFaturalariYenidenGonder();
				}
				else if (BelgeListesiTipi == ListeTipleri.EsmmGonderilenListe || BelgeListesiTipi == ListeTipleri.EsmmHataliListe) {
					SeciliEsmmFaturalariYenidenGonder();
				}
				else if (BelgeListesiTipi == ListeTipleri.EmmGonderilenListe || BelgeListesiTipi == ListeTipleri.EmmHataliListe) {
					SeciliEmmFaturalariYenidenGonder();
				}
				else if (BelgeListesiTipi == ListeTipleri.EirsaliyeGonderilenListe || BelgeListesiTipi == ListeTipleri.EirsaliyeHataliListe) {
					SeciliEirsaliyeleriYenidenGonder();
				}
			};

			btnSayfayiYenile.Click += (s, e) => {
				// The using block closes the wait screen once GridiDoldur returns, even if it
				// throws.
				using (new LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...")) {
					GridiDoldur();
				}
			};

			btnGorunumuKaydet.Click += (s, e) => {
				// The column layout is saved under the list type's enum name, so each list type
				// keeps its own layout.
				GridKolonAyarlari.SaveColumn(ref gvListe, BelgeListesiTipi.ToString());
			};
			// The mi* and rmi* items come in pairs, and each pair shares one handler, so both
			// menus behave the same.
			miBelgeyiYazdir.Click += (a, b) => {
				SeciliBelgeleriYazdir();
			};
			rmiPrint.Click += (a, b) => {
				SeciliBelgeleriYazdir();
			};
			miCancelDocument.Click += (a, b) => {
				SeciliBelgeleriIptalEt();
			};
			rmiCancelDocument.Click += (a, b) => {
				SeciliBelgeleriIptalEt();
			};
			rmiDownloadPdf.Click += (a, b) => {
				DosyaIslemleri.DownloadPdf(gvListe, this.BelgeListesiTipi);
			};
			rmiDownloadExcel.Click += (a, b) => {
				DosyaIslemleri.DownloadExcel(gvListe);
			};

			rmiDownloadXml.Click += (a, b) => {
				DosyaIslemleri.DownloadXml(gvListe);
			};

			// The true/false argument picks which of the two marks is set, such as read or unread.
			// The same pattern is used for ERP transfer, printed status and archive below.
			rmiOkundu.Click += (a, b) => {
				SeciliBelgeleriOkunduOkunmadiOlarakIsaretle(true);
			};
			rmiOkunmadi.Click += (a, b) => {
				SeciliBelgeleriOkunduOkunmadiOlarakIsaretle(false);
			};
			rmiErpyeAktarildi.Click += (a, b) => {
				SeciliBelgeleriErpyeAktarildiAktarilmadiOlarakIsaretle(true);
			};
			rmiErpyeAktarilmadi.Click += (a, b) => {
				SeciliBelgeleriErpyeAktarildiAktarilmadiOlarakIsaretle(false);
			};
			rmiYazdirildi.Click += (a, b) => {
				SeciliBelgeleriYazdirildiYazdirilmadiOlarakIsaretle(true);
			};
			rmiYazdirilmadi.Click += (a, b) => {
				SeciliBelgeleriYazdirildiYazdirilmadiOlarakIsaretle(false);
			};

			rmiSendToArchive.Click += (a, b) => {
				SeciliBelgeleriArsiveEkleVeyaCikart(true);
			};

			rmiRemoveFromArchive.Click += (a, b) => {
				SeciliBelgeleriArsiveEkleVeyaCikart(false);
			};

			// ERP account-card lists and taxpayer lists skip this block, so their update button
			// gets no text, no width change and no click handler.
			if (BelgeListesiTipi != ListeTipleri.EarsivErpCariKartListe
				&& BelgeListesiTipi != ListeTipleri.EfaturaErpCariKartListe
				&& BelgeListesiTipi != ListeTipleri.EirsaliyeErpCariKartListe
				&& BelgeListesiTipi != ListeTipleri.EfaturaMukellefListe
				&& BelgeListesiTipi != ListeTipleri.EirsaliyeMukellefListe) {
				// The button reference is fetched again by name from the pnlProcessMain panel
				// before its text, width and click handler are set. The hover handlers above were
				// attached through the earlier reference.
				this.btnKayitlariGuncelle = Controls["pnlProcessMain"].Controls["btnKayitlariGuncelle"] as Telerik.WinControls.UI.RadButton;
				// List types not named in this switch keep the button's existing text but still
				// get the width change and the click handler.
				switch (BelgeListesiTipi) {
					case ListeTipleri.FaturaGonderilenListe:
					case ListeTipleri.FaturaGonderilenListeArsiv:
					case ListeTipleri.EfaturaGonderilenListe:
					case ListeTipleri.EfaturaGonderilenListeArsiv:
					case ListeTipleri.EfaturaGelenListe:
					case ListeTipleri.EfaturaGelenListeArsiv:
					case ListeTipleri.EarsivGonderilenListe:
					case ListeTipleri.EarsivGonderilenListeArsiv:
						btnKayitlariGuncelle.Text = "eFinans'tan Faturaları Sorgula (F3)";
						break;
					case ListeTipleri.EmmGonderilenListe:
					case ListeTipleri.EmmGonderilenListeArsiv:
					case ListeTipleri.EsmmGonderilenListe:
					case ListeTipleri.EsmmGonderilenListeArsiv:
						btnKayitlariGuncelle.Text = "eFinans'tan Makbuzları Sorgula (F3)";
						break;
					case ListeTipleri.EirsaliyeGonderilenListe:
					case ListeTipleri.EirsaliyeGonderilenListeArsiv:
					case ListeTipleri.EirsaliyeGelenListe:
					case ListeTipleri.EirsaliyeGelenListeArsiv:
						btnKayitlariGuncelle.Text = "eFinans'tan İrsaliyeleri Sorgula (F3)";
						break;
				}
				// The 65 extra pixels make room for the longer query captions set above.
				btnKayitlariGuncelle.Width = btnKayitlariGuncelle.Width + 65;
				btnKayitlariGuncelle.Click += (s, e) => {
					BelgeleriGuncelle();
				};
			}
			cbOkunmamislariGoster.CheckedChanged += (s, e) => {
				using (new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...")) {
					GridiDoldur();
				}
			};
			gvListe.ViewCellFormatting += new CellFormattingEventHandler(gvDocumentList_ViewCellFormatting);

			// Only these outgoing, error, archive and outgoing-response lists get the double-click
			// and open-document handlers. Incoming lists get neither.
			if (BelgeListesiTipi == ListeTipleri.EfaturaUygulamaYanitlariGidenListe || BelgeListesiTipi == ListeTipleri.FaturaGonderilenListe 
				|| BelgeListesiTipi == ListeTipleri.FaturaHataliListe || BelgeListesiTipi == ListeTipleri.FaturaGonderilenListeArsiv 
				|| BelgeListesiTipi == ListeTipleri.EfaturaGonderilenListe || BelgeListesiTipi == ListeTipleri.EfaturaHataliListe 
				|| BelgeListesiTipi == ListeTipleri.EfaturaGonderilenListeArsiv || BelgeListesiTipi == ListeTipleri.EarsivGonderilenListe
				|| BelgeListesiTipi == ListeTipleri.EarsivHataliListe || BelgeListesiTipi == ListeTipleri.EarsivGonderilenListeArsiv
				|| BelgeListesiTipi == ListeTipleri.EmmGonderilenListe || BelgeListesiTipi == ListeTipleri.EmmHataliListe
				|| BelgeListesiTipi == ListeTipleri.EmmGonderilenListeArsiv || BelgeListesiTipi == ListeTipleri.EsmmGonderilenListe
				|| BelgeListesiTipi == ListeTipleri.EsmmHataliListe || BelgeListesiTipi == ListeTipleri.EsmmGonderilenListeArsiv
				|| BelgeListesiTipi == ListeTipleri.EirsaliyeUygulamaYanitlariGidenListe || BelgeListesiTipi == ListeTipleri.EirsaliyeGonderilenListeArsiv
				|| BelgeListesiTipi == ListeTipleri.EirsaliyeGonderilenListe || BelgeListesiTipi == ListeTipleri.EirsaliyeHataliListe) {
				gvListe.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(gvDocumentList_MouseDoubleClick);
				miBelgeyiAc.Click += new EventHandler(miBelgeyiAc_Click);
			}

			// Opening a response is wired only for e-waybill lists, both outgoing and incoming,
			// along with their archive and response lists.
			if (BelgeListesiTipi == ListeTipleri.EirsaliyeGonderilenListe || BelgeListesiTipi == ListeTipleri.EirsaliyeGonderilenListeArsiv
				|| BelgeListesiTipi == ListeTipleri.EirsaliyeGelenListe || BelgeListesiTipi == ListeTipleri.EirsaliyeUygulamaYanitlariGidenListe
				|| BelgeListesiTipi == ListeTipleri.EirsaliyeGelenListeArsiv) {
				miBelgeYanitiniAc.Click += new EventHandler(miBelgeYanitiniAc_Click);
			}


			if (BelgeListesiTipi == ListeTipleri.EfaturaErpCariKartListe) {
				// The ERP account-card lists get the label menu, and only the e-invoice
				// account-card list also gets the invoice-profile change.
				miEtiketSec.Click += new EventHandler(miEtiketSec_Click);
				miFaturaProfiliDegistir.Click += new EventHandler(miFaturaProfiliDegistir_Click);
			}

			if (BelgeListesiTipi == ListeTipleri.EirsaliyeErpCariKartListe) {
				miEtiketSec.Click += new EventHandler(miEtiketSec_Click);
			}

		}

		/// <summary>
		/// Resends every row whose Secili cell is checked, not just the highlighted row. The
		/// e-invoice and e-archive variants below have the same body and call the same
		/// FaturayiYenidenGonder.
		/// </summary>
		private void SeciliFaturalariYenidenGonder() {
			var kayitlar = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

			// Any checked row with status code 16 or 64, the codes the warning treats as
			// successfully sent, blocks the whole batch and is named in the message. With no
			// checked rows, FirstOrDefault returns null and control reaches the empty-list
			// warning.
			var gonderilmisMiCheck = kayitlar.FirstOrDefault(x => (int)x.Cells["GonderilmeDurumKodu"].Value == 16 || (int)x.Cells["GonderilmeDurumKodu"].Value == 64);
			if (gonderilmisMiCheck != null) {
				MessageBox.Show("Seçilenler arasında gönderilme durumu\nBaşarılı olan fatura bulunmaktadır! \n\n " + gonderilmisMiCheck.Cells["FaturaNumarasi"].Value,
					Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (kayitlar == null || kayitlar.Count() == 0) {
				MessageBox.Show("Yeniden gönderilecek fatura bulunamadı!", "Uyarı!", MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}
			if (DialogResult.Yes == MessageBox.Show("Seçtiğiniz faturalar yeniden gönderilecek, emin misiniz ?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
				// The resend runs on a background task after the user confirms, so the handler
				// returns at once. The items are sent one at a time in row order, and the method
				// neither waits for them nor reports their outcome.
				Task.Factory.StartNew(() => {
					foreach (var item in kayitlar) {
						FaturayiYenidenGonder((int)item.Cells["Id"].Value);
					}
				});
			}
		}
		/// <summary>
		/// This is the same flow as SeciliFaturalariYenidenGonder. It is reached from the e-invoice
		/// sent and error lists and also calls FaturayiYenidenGonder for each checked row's Id.
		/// </summary>
		private void SeciliEfaturalariYenidenGonder() {
			var kayitlar = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

			var gonderilmisMiCheck = kayitlar.FirstOrDefault(x => (int)x.Cells["GonderilmeDurumKodu"].Value == 16 || (int)x.Cells["GonderilmeDurumKodu"].Value == 64);
			if (gonderilmisMiCheck != null) {
				MessageBox.Show("Seçilenler arasında gönderilme durumu\nBaşarılı olan fatura bulunmaktadır! \n\n " + gonderilmisMiCheck.Cells["FaturaNumarasi"].Value,
					Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (kayitlar == null || kayitlar.Count() == 0) {
				MessageBox.Show("Yeniden gönderilecek fatura bulunamadı!", "Uyarı!", MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}
			if (DialogResult.Yes == MessageBox.Show("Seçtiğiniz faturalar yeniden gönderilecek, emin misiniz ?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
				Task.Factory.StartNew(() => {
					foreach (var item in kayitlar) {
						FaturayiYenidenGonder((int)item.Cells["Id"].Value);
					}
				});
			}
		}
		/// <summary>
		/// This is the same flow again, reached from the e-archive sent and error lists. A checked
		/// row with status code 16 or 64 blocks the batch, and confirmation starts the same
		/// background resend loop.
		/// </summary>
		private void SeciliEarsivFaturalariYenidenGonder() {
			var kayitlar = gvListe.Rows.Where(c => (bool)c.Cells["Secili"].Value).ToList();

			var gonderilmisMiCheck = kayitlar.FirstOrDefault(x => (int)x.Cells["GonderilmeDurumKodu"].Value == 16 || (int)x.Cells["GonderilmeDurumKodu"].Value == 64);
			if (gonderilmisMiCheck != null) {
				MessageBox.Show("Seçilenler arasında gönderilme durumu\nBaşarılı olan fatura bulunmaktadır! \n\n " + gonderilmisMiCheck.Cells["FaturaNumarasi"].Value,
					Resource.Get("Warning"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (kayitlar == null || kayitlar.Count() == 0) {
				MessageBox.Show("Yeniden gönderilecek fatura bulunamadı!", "Uyarı!", MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}
			if (DialogResult.Yes == MessageBox.Show("Seçtiğiniz faturalar yeniden gönderilecek, emin misiniz ?", "Uyarı", MessageBoxButtons.YesNo, MessageBoxIcon.Question)) {
				Task.Factory.StartNew(() => {
					foreach (var item in kayitlar) {
						FaturayiYenidenGonder((int)item.Cells["Id"].Value);
					}
				});
			}
		}
	}
}
