using System;
using System.Linq;
using selveLin.Classes;
using Telerik.WinControls.UI;

namespace selveLin.Tools
{
	public partial class ucCommonGrid : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Recomputes the page window (baslangic up to bitis) for the requested action and refills
		/// the grid; an unrecognised direction changes nothing but still resets selection and
		/// scroll.
		/// </summary>
		private void SayfalamaIslemleri(string sayfaYonu)
		{
			// Grid control'u yeniden çiziyor olduðu için bu sürede kullanýcý gözüngeye muhtemelen "Kesýk kesýk grid duruyor" görüntüsü geliyor.
			// Onun yerine gridin yeniden çizilmesi sýrasýnda kullanýcýya gözükecek  küçük bir ekranlýk "Ýþleminiz yapýlýyor" mesajý þeklinde gösterilip bu sayede kullanýcý güvende hissedecek
			using (new LutfenBekleyiniz("İşleminiz yapılıyor, lütfen bekleyiniz...", null))
			{
				// Scroll positions are read before refilling, because GridiDoldur redraws the
				// table and would otherwise lose them.
				dikeyScrollKonumu = gvListe.TableElement.VScrollBar.Value;
				yatayScrollKonumu = gvListe.TableElement.HScrollBar.Value;

				#region [ Sayfada istenilen tarafa ilerleme iþlemleri ]

				switch (sayfaYonu)
				{
					case "MoveFirst":
						{
							// Sayfa numarasýný control baþlangýcý olan 0 olarak set ettik
							sayfaNumarasi = 0;

							// Baþlangýcý sayfa numarasýna set ettik
							baslangic = sayfaNumarasi;

							// Bitiþi sayfa kapasitesine set ettik
							bitis = sayfaKapasitesi;

							// Grid'i yeniden dolduruyoruz
							GridiDoldur();

							break;
						}
					case "MovePrevious":
						{
							sayfaNumarasi--;
							baslangic = sayfaNumarasi * sayfaKapasitesi;
							bitis = baslangic + sayfaKapasitesi;
							GridiDoldur();

							break;
						}
					case "PositionItem":
						{
							// Geniþletilebilir grid editable yapýlýnca textboxa yazýlan deðerin sayfa deðerinden 1 küçük olmamasý için -1 barpanýyor
							sayfaNumarasi = Convert.ToInt32(bnPositionItem.Text) - 1;
							baslangic = sayfaNumarasi * sayfaKapasitesi;
							bitis = baslangic + sayfaKapasitesi;
							GridiDoldur();

							break;
						}
					case "MoveNext":
						{
							sayfaNumarasi++;
							baslangic = sayfaNumarasi * sayfaKapasitesi;
							bitis = baslangic + sayfaKapasitesi;
							GridiDoldur();

							break;
						}
					case "MoveLast":
						{
							// The last page index comes from the binding source count, not from a
							// division of the record total by capacity.
							sayfaNumarasi = bsDocumentList.Count - 1;
							baslangic = sayfaNumarasi * sayfaKapasitesi;
							bitis = baslangic + sayfaKapasitesi;
							GridiDoldur();

							break;
						}
					case "NumericValueChanged":
						{
							// A new page size invalidates the current position, so paging restarts
							// from the first page.
							sayfaNumarasi = 0;
							sayfaKapasitesi = Convert.ToInt32(nudListCapacity.Value);
							baslangic = sayfaNumarasi;
							bitis = sayfaKapasitesi;
							GridiDoldur();

							break;
						}
					case "FilterChanged":
						{
							if (!siralamaKolonumu) PrepareCustomFilterExpression();
							// The flag stays set only while GridiDoldur runs, so handlers reached
							// during the refill can see it.
							ciftCagriyiEngelle = true;
							sayfaNumarasi = 0;
							baslangic = sayfaNumarasi;
							bitis = sayfaKapasitesi;
							GridiDoldur();
							ciftCagriyiEngelle = false;

							break;
						}
					default:
						{
							break;
						}
				}

				#endregion [ Sayfada istenilen tarafa ilerleme iþlemleri ]

				#region [ Yukarýda gridin sayfasý ilerletildiði zaman focus ilk kayda atanýyor ]
				// Selection is reset to the first row after every page change; on an empty page
				// nothing is selected.
				try
				{
					if (gvListe.Rows.FirstOrDefault() != null)
					{
						gvListe.ClearSelection();
						gvListe.CurrentRow = gvListe.Rows.FirstOrDefault();
					}
				}
				catch { }
				#endregion

				#region [ Geniþletilebilir gridin üzerindeki son scroll pozisyonlarý geri set ediliyor ]
				// Each scrollbar is restored in its own try, so a rejected vertical value does not
				// stop the horizontal one.
				try
				{
					gvListe.TableElement.VScrollBar.Value = dikeyScrollKonumu;
				}
				catch { }

				try
				{
					gvListe.TableElement.HScrollBar.Value = yatayScrollKonumu;
				}
				catch { }
				#endregion
			}
		}

	}
}
