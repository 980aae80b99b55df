/*
 * Handles the version-selection grid of the ERP connection form, where ticking a row's "Secili"
 * check box makes it the only selected version. Each change first empties every query text box.
 * When a row is ticked, a SQL script embedded in the assembly, chosen by ERP type and version, is
 * read and split into numbered blocks on GO separators. Each block is trimmed up to its first
 * comment line. The blocks are then copied into text boxes by fixed position, and the product-type
 * dropdown decides which product's box set gets the product-specific blocks.
 */
#region Kütüphaneler...
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using selveLin.Classes;
using Telerik.WinControls.UI;
#endregion
namespace selveLin.Forms
{
	public partial class frmUrunErpBaglanti:RadForm
	{
		/// <summary>
		/// Runs before the grid commits a new cell value, so e.NewValue is the check state being
		/// applied while the DataTable still holds the old one.
		/// </summary>
		private void gvVersion_ValueChanging(object sender,ValueChangingEventArgs e)
		{
			// Acts only once formLoad is set, only for the "Secili" column and only when a real
			// row is current (index not -1), so edits to other columns and events raised while the
			// form is filling are ignored.
			if(formLoad&&gvVersion.CurrentColumn.FieldName=="Secili"&&gvVersion.CurrentRow.Index!=-1)
			{
				var ds=(gvVersion.DataSource as DataTable);
				// Unticks every row first so that at most one version is ever selected, which
				// makes the check boxes behave like radio buttons.
				ds.AsEnumerable().ToList().ForEach(x=>x["Secili"]=false);
				// Applies the new state to the row whose Id matches the current row; unticking
				// therefore leaves no version selected at all.
				ds.AsEnumerable().Where(c=>(int)c["Id"]==(int)gvVersion.CurrentRow.Cells["Id"].Value).FirstOrDefault()["Secili"]=(bool)e.NewValue;
				// Every query box is emptied before anything is loaded, so no text from a
				// previously selected version or product survives; if the row is being unticked,
				// the boxes simply stay empty.
				txtEfaturaDetayQuery.Text="";
				txtEfaturaHeaderQuery.Text="";
				txtEarsivDetayQuery.Text="";
				txtEarsivHeaderQuery.Text="";
				txtEmmDetayQuery.Text="";
				txtEmmHeaderQuery.Text="";
				txtEsmmDetayQuery.Text="";
				txtEsmmHeaderQuery.Text="";
				txtEdefterQuery.Text="";
				txtEirsaliyeQuery.Text="";
				txtEfaturaErpCariKartBirKayitEslesiyorsa.Text="";
				txtEfaturaErpCariKartBirdenFazlaKayitEslesiyorsa.Text="";
				txtEfaturaCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text="";
				txtEfaturaErpCariEfaturaMukellefiMiKosulu.Text="";
				txtEfaturaGonderildiktenSonraErpdeCalisacakSorgu.Text="";
				txtEfaturaIptalEdildiktenSonraErpdeCalisacakSorgu.Text="";
				txtEarsivErpCariKartBirKayitEslesiyorsa.Text="";
				txtEarsivErpCariKartBirdenFazlaKayitEslesiyorsa.Text="";
				txtEarsivCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text="";
				txtEarsivErpCariEfaturaMukellefiMiKosulu.Text="";
				txtEarsivGonderildiktenSonraErpdeCalisacakSorgu.Text="";
				txtEarsivIptalEdildiktenSonraErpdeCalisacakSorgu.Text="";
				txtEmmErpCariKartBirKayitEslesiyorsa.Text="";
				txtEmmErpCariKartBirdenFazlaKayitEslesiyorsa.Text="";
				txtEmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text="";
				txtEmmErpCariEfaturaMukellefiMiKosulu.Text="";
				txtEmmGonderildiktenSonraErpdeCalisacakSorgu.Text="";
				txtEmmIptalEdildiktenSonraErpdeCalisacakSorgu.Text="";
				txtEsmmErpCariKartBirKayitEslesiyorsa.Text="";
				txtEsmmErpCariKartBirdenFazlaKayitEslesiyorsa.Text="";
				txtEsmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text="";
				txtEsmmErpCariEfaturaMukellefiMiKosulu.Text="";
				txtEsmmGonderildiktenSonraErpdeCalisacakSorgu.Text="";
				txtEsmmIptalEdildiktenSonraErpdeCalisacakSorgu.Text="";
				txtEirsaliyeErpCariKartBirKayitEslesiyorsa.Text="";
				txtEirsaliyeErpCariKartBirdenFazlaKayitEslesiyorsa.Text="";
				txtEirsaliyeCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text="";
				txtEirsaliyeGonderildiktenSonraErpdeCalisacakSorgu.Text="";
				txtEirsaliyeIptalEdildiktenSonraErpdeCalisacakSorgu.Text="";
				txtEfaturaIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text="";
				txtEarsivIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text="";
				txtEmmIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text="";
				txtEsmmIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text="";
				txtEfaturaErpCariBilgileriCekmeSorgusu.Text="";
				txtEarsivErpCariBilgileriCekmeSorgusu.Text="";
				txtEmmErpCariBilgileriCekmeSorgusu.Text="";
				txtEsmmErpCariBilgileriCekmeSorgusu.Text="";
				txtEirsaliyeErpCariBilgileriCekmeSorgusu.Text="";
				txtEfaturaErpCariKartListesiSorgusu.Text="";
				txtEarsivErpCariKartListesiSorgusu.Text="";
				txtEmmErpCariKartListesiSorgusu.Text="";
				txtEsmmErpCariKartListesiSorgusu.Text="";
				txtEirsaliyeErpCariKartListesiSorgusu.Text="";
				txtEfaturaErpFaturaNumarasiCekmeSorgusu.Text="";
				txtEarsivErpFaturaNumarasiCekmeSorgusu.Text="";
				txtEmmErpFaturaNumarasiCekmeSorgusu.Text="";
				txtEsmmErpFaturaNumarasiCekmeSorgusu.Text="";
				txtEirsaliyeErpIrsaliyeNumarasiCekmeSorgusu.Text="";
				// The script is loaded only when the row is being ticked.
				if((bool)e.NewValue)
				{
					// If no embedded resource matches the built name, GetManifestResourceStream
					// returns null and the StreamReader constructor throws ArgumentNullException,
					// which the catch below logs.
					try
					{
						var _a=Assembly.GetExecutingAssembly();
						// The resource name is built from the ERP type text and the version, e.g.
						// "selveLin.Resources.SelectQueries.<erp>.<version>.sql". The ERP type and
						// the Version cell must match the embedded file names exactly.
						using(var _resource=new StreamReader(_a.GetManifestResourceStream("selveLin.Resources.SelectQueries."+drpErpTipleri.SelectedItem.Text+"."+gvVersion.CurrentRow.Cells["Version"].Value+".sql")))
						{
							if(_resource!=null)
							{
								var val=_resource.ReadToEnd();
								// A block ends at "GO" followed by CRLF, a space or a tab. Because
								// RemoveEmptyEntries drops empty pieces, two adjacent separators
								// do not produce an empty block, and every later block moves down
								// one position.
								string[] separatingStrings={ "GO\r\n","GO ","GO\t" };
								var g=val.Split(separatingStrings,StringSplitOptions.RemoveEmptyEntries);
								for(int i=0;i<g.Length;i++)
								{
									int index;
									// Lines are split on '\n' only, so each line keeps its
									// trailing '\r'; joining them back with '\n' restores the
									// original CRLF endings.
									string[] strArrLines=g[i].Split(new[] { '\n' });
									string result=null;
									// Finds the first line that starts with "--". Lines with
									// leading whitespace before the dashes do not count.
									foreach(string s in strArrLines)
									{
										if(s.StartsWith("--",StringComparison.OrdinalIgnoreCase))
										{
											result=s;
											break;
										}
									}
									if(result!=null)
									{
										// Drops the comment line and everything above it. For
										// example, "\r\n-- eFatura\r\nSELECT 1" splits into ["\r",
										// "-- eFatura\r", "SELECT 1"], the comment sits at index
										// 1, and only "SELECT 1" is kept. A block with no comment
										// line is kept whole.
										index=Array.IndexOf(strArrLines,result);
										strArrLines=strArrLines.Where((s,lineNo) => lineNo>index).ToArray();
										g[i]=String.Join("\n",strArrLines);
									}
								}
								// Position 0 feeds eFatura. If the file has fewer blocks than a
								// read position, FirstOrDefault yields null and the Split on the
								// next line throws; the catch logs it, and boxes filled earlier
								// keep their text.
								var efaturaVarlikKontrolu=g.Take(1).FirstOrDefault();
								var efaturaVarlikKontrolleriArr=efaturaVarlikKontrolu.Split(new[] { "#DETAYLAR#" },StringSplitOptions.RemoveEmptyEntries);
								// With exactly two parts around "#DETAYLAR#", the first is the
								// header query and the second the detail query. Any other count
								// leaves the header empty and puts the first part into detail:
								// "H#DETAYLAR#D" gives header "H" and detail "D", while "Q" gives
								// header "" and detail "Q".
								txtEfaturaHeaderQuery.Text=efaturaVarlikKontrolleriArr.Length==2?efaturaVarlikKontrolleriArr.FirstOrDefault():"";
								txtEfaturaDetayQuery.Text=efaturaVarlikKontrolleriArr.Length==2?efaturaVarlikKontrolleriArr.Skip(1).Take(1).FirstOrDefault():efaturaVarlikKontrolleriArr.FirstOrDefault();
								// Positions 1, 2 and 3 use the same header/detail split for
								// eArsiv, eMM and eSMM.
								var earsivVarlikKontrolu=g.Skip(1).Take(1).FirstOrDefault();
								var earsivVarlikKontrolleriArr=earsivVarlikKontrolu.Split(new[] { "#DETAYLAR#" },StringSplitOptions.RemoveEmptyEntries);
								txtEarsivHeaderQuery.Text=earsivVarlikKontrolleriArr.Length==2?earsivVarlikKontrolleriArr.FirstOrDefault():"";
								txtEarsivDetayQuery.Text=earsivVarlikKontrolleriArr.Length==2?earsivVarlikKontrolleriArr.Skip(1).Take(1).FirstOrDefault():earsivVarlikKontrolleriArr.FirstOrDefault();
								var emmVarlikKontrolu=g.Skip(2).Take(1).FirstOrDefault();
								var emmVarlikKontrolleriArr=emmVarlikKontrolu.Split(new[] { "#DETAYLAR#" },StringSplitOptions.RemoveEmptyEntries);
								txtEmmHeaderQuery.Text=emmVarlikKontrolleriArr.Length==2?emmVarlikKontrolleriArr.FirstOrDefault():"";
								txtEmmDetayQuery.Text=emmVarlikKontrolleriArr.Length==2?emmVarlikKontrolleriArr.Skip(1).Take(1).FirstOrDefault():emmVarlikKontrolleriArr.FirstOrDefault();
								var esmmVarlikKontrolu=g.Skip(3).Take(1).FirstOrDefault();
								var esmmVarlikKontrolleriArr=esmmVarlikKontrolu.Split(new[] { "#DETAYLAR#" },StringSplitOptions.RemoveEmptyEntries);
								txtEsmmHeaderQuery.Text=esmmVarlikKontrolleriArr.Length==2?esmmVarlikKontrolleriArr.FirstOrDefault():"";
								txtEsmmDetayQuery.Text=esmmVarlikKontrolleriArr.Length==2?esmmVarlikKontrolleriArr.Skip(1).Take(1).FirstOrDefault():esmmVarlikKontrolleriArr.FirstOrDefault();
								// Positions 4 and 5 are copied whole, without any "#DETAYLAR#"
								// split.
								txtEdefterQuery.Text=g.Skip(4).Take(1).FirstOrDefault();
								txtEirsaliyeQuery.Text=g.Skip(5).Take(1).FirstOrDefault();
								// Position 24 is read once and goes to the number-fetch query box
								// of whichever product type is selected.
								var ErpFaturaNumarasiCekmeSorgusuDeger=g.Skip(24).Take(1).FirstOrDefault();
								// The dropdown text is compared with the enum member names. Only
								// the matching product's boxes receive positions 6 and up; all
								// other product boxes stay empty from the reset above.
								if(drpUrunTipleri.SelectedItem.Text==UrunTipleri.eFatura.ToString())
								{
									// Positions 6 to 10 have the same meaning for eFatura, eArsiv,
									// eMM and eSMM.
									txtEfaturaErpCariKartBirKayitEslesiyorsa.Text=g.Skip(6).Take(1).FirstOrDefault();
									txtEfaturaErpCariKartBirdenFazlaKayitEslesiyorsa.Text=g.Skip(7).Take(1).FirstOrDefault();
									txtEfaturaIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text=g.Skip(8).Take(1).FirstOrDefault();
									txtEfaturaCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text=g.Skip(9).Take(1).FirstOrDefault();
									txtEfaturaErpCariEfaturaMukellefiMiKosulu.Text=g.Skip(10).Take(1).FirstOrDefault();
									// Position 11 is the after-send query for both eFatura and
									// eArsiv.
									txtEfaturaGonderildiktenSonraErpdeCalisacakSorgu.Text=g.Skip(11).Take(1).FirstOrDefault();
									// eFatura reads its cancel query from position 12, eArsiv
									// from 13, eMM from 15 and eSMM from 17.
									txtEfaturaIptalEdildiktenSonraErpdeCalisacakSorgu.Text=g.Skip(12).Take(1).FirstOrDefault();
									// Positions 20 and 21 supply the customer-info and
									// customer-card-list queries for every invoice-type product.
									txtEfaturaErpCariBilgileriCekmeSorgusu.Text=g.Skip(20).Take(1).FirstOrDefault();
									txtEfaturaErpCariKartListesiSorgusu.Text=g.Skip(21).Take(1).FirstOrDefault();
									txtEfaturaErpFaturaNumarasiCekmeSorgusu.Text=ErpFaturaNumarasiCekmeSorgusuDeger;
								}
								else if(drpUrunTipleri.SelectedItem.Text==UrunTipleri.eArsiv.ToString())
								{
									txtEarsivErpCariKartBirKayitEslesiyorsa.Text=g.Skip(6).Take(1).FirstOrDefault();
									txtEarsivErpCariKartBirdenFazlaKayitEslesiyorsa.Text=g.Skip(7).Take(1).FirstOrDefault();
									txtEarsivIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text=g.Skip(8).Take(1).FirstOrDefault();
									txtEarsivCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text=g.Skip(9).Take(1).FirstOrDefault();
									txtEarsivErpCariEfaturaMukellefiMiKosulu.Text=g.Skip(10).Take(1).FirstOrDefault();
									txtEarsivGonderildiktenSonraErpdeCalisacakSorgu.Text=g.Skip(11).Take(1).FirstOrDefault();
									txtEarsivIptalEdildiktenSonraErpdeCalisacakSorgu.Text=g.Skip(13).Take(1).FirstOrDefault();
									txtEarsivErpCariBilgileriCekmeSorgusu.Text=g.Skip(20).Take(1).FirstOrDefault();
									txtEarsivErpCariKartListesiSorgusu.Text=g.Skip(21).Take(1).FirstOrDefault();
									txtEarsivErpFaturaNumarasiCekmeSorgusu.Text=ErpFaturaNumarasiCekmeSorgusuDeger;
								}
								else if(drpUrunTipleri.SelectedItem.Text==UrunTipleri.eMM.ToString())
								{
									txtEmmErpCariKartBirKayitEslesiyorsa.Text=g.Skip(6).Take(1).FirstOrDefault();
									txtEmmErpCariKartBirdenFazlaKayitEslesiyorsa.Text=g.Skip(7).Take(1).FirstOrDefault();
									txtEmmIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text=g.Skip(8).Take(1).FirstOrDefault();
									txtEmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text=g.Skip(9).Take(1).FirstOrDefault();
									txtEmmErpCariEfaturaMukellefiMiKosulu.Text=g.Skip(10).Take(1).FirstOrDefault();
									// eMM reads its after-send query from position 14, not 11.
									txtEmmGonderildiktenSonraErpdeCalisacakSorgu.Text=g.Skip(14).Take(1).FirstOrDefault();
									txtEmmIptalEdildiktenSonraErpdeCalisacakSorgu.Text=g.Skip(15).Take(1).FirstOrDefault();
									txtEmmErpCariBilgileriCekmeSorgusu.Text=g.Skip(20).Take(1).FirstOrDefault();
									txtEmmErpCariKartListesiSorgusu.Text=g.Skip(21).Take(1).FirstOrDefault();
									txtEmmErpFaturaNumarasiCekmeSorgusu.Text=ErpFaturaNumarasiCekmeSorgusuDeger;
								}
								else if(drpUrunTipleri.SelectedItem.Text==UrunTipleri.eSMM.ToString())
								{
									txtEsmmErpCariKartBirKayitEslesiyorsa.Text=g.Skip(6).Take(1).FirstOrDefault();
									txtEsmmErpCariKartBirdenFazlaKayitEslesiyorsa.Text=g.Skip(7).Take(1).FirstOrDefault();
									txtEsmmIhracatVeYolcuBeraberCarilerinineFaturaOlarakIsaretlenmesiSorgusu.Text=g.Skip(8).Take(1).FirstOrDefault();
									txtEsmmCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text=g.Skip(9).Take(1).FirstOrDefault();
									txtEsmmErpCariEfaturaMukellefiMiKosulu.Text=g.Skip(10).Take(1).FirstOrDefault();
									// eSMM reads its after-send and cancel queries from positions
									// 16 and 17.
									txtEsmmGonderildiktenSonraErpdeCalisacakSorgu.Text=g.Skip(16).Take(1).FirstOrDefault();
									txtEsmmIptalEdildiktenSonraErpdeCalisacakSorgu.Text=g.Skip(17).Take(1).FirstOrDefault();
									txtEsmmErpCariBilgileriCekmeSorgusu.Text=g.Skip(20).Take(1).FirstOrDefault();
									txtEsmmErpCariKartListesiSorgusu.Text=g.Skip(21).Take(1).FirstOrDefault();
									txtEsmmErpFaturaNumarasiCekmeSorgusu.Text=ErpFaturaNumarasiCekmeSorgusuDeger;
								}
								else if(drpUrunTipleri.SelectedItem.Text==UrunTipleri.eIrsaliye.ToString())
								{
									// eIrsaliye uses only positions 6 and 7 of the shared block;
									// positions 8 to 10 are not read for it.
									txtEirsaliyeErpCariKartBirKayitEslesiyorsa.Text=g.Skip(6).Take(1).FirstOrDefault();
									txtEirsaliyeErpCariKartBirdenFazlaKayitEslesiyorsa.Text=g.Skip(7).Take(1).FirstOrDefault();
									// These two boxes are set to empty rather than loaded from the
									// script.
									txtEirsaliyeCariMukellefOlmaktanCikmissaErpdeCalisacakSorgu.Text="";
									txtEirsaliyeErpCariEirsaliyeMukellefiMiKosulu.Text="";
									// eIrsaliye has its own positions: 18 and 19 for after-send
									// and cancel, and 22 and 23 for customer info and the card
									// list.
									txtEirsaliyeGonderildiktenSonraErpdeCalisacakSorgu.Text=g.Skip(18).Take(1).FirstOrDefault();
									txtEirsaliyeIptalEdildiktenSonraErpdeCalisacakSorgu.Text=g.Skip(19).Take(1).FirstOrDefault();
									txtEirsaliyeErpCariBilgileriCekmeSorgusu.Text=g.Skip(22).Take(1).FirstOrDefault();
									txtEirsaliyeErpCariKartListesiSorgusu.Text=g.Skip(23).Take(1).FirstOrDefault();
									txtEirsaliyeErpIrsaliyeNumarasiCekmeSorgusu.Text=ErpFaturaNumarasiCekmeSorgusuDeger;
								}
							}
						}
					}
					catch(Exception ex)
					{
						// Any failure while reading or parsing is logged, not rethrown, so the
						// grid edit still goes ahead even when the query boxes end up partly or
						// fully empty.
						Logger.WriteLineError(true,Resource.Get("HaveAnError"),ex,false);
					}
				}
			}
		}
	}
}
