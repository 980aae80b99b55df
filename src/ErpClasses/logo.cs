/*
 * Moves incoming e-invoices selected in a grid into the Logo ERP by three routes: writing one Logo
 * import XML file, posting invoice data objects through the Logo object API, or billing despatch
 * notes through DispatchBilling. Each route keeps only ticked, not yet transferred rows, loads
 * their records, parses each invoice's XML into an Invoice model and asks
 * OrtakMethodlar.EslestirmeleriAyarla for the mapped line table, account code, warehouse and card
 * reference. Every invoice gets its own SQL transaction on one shared connection, so a failure
 * rolls back and logs only that invoice and the loop goes on to the next. A transferred record is
 * flagged, optionally archived and saved, and the finally block re-enables the form and reloads
 * the grid. Login supplies the application object the two object routes need, and
 * GetConv1/GetConv2 read unit conversion factors for each product.
 */
#region Using directives

using selveLin.Classes;
using selveLin.Forms;
using selveLin.Tools;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Data.Entity;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using ToggleSwitch;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using TelerikData;
using UnityObjects;

#endregion

namespace selveLin.ErpClasses
{
    /// <summary>
    /// Holds no fields, so each call works only with the entity context, grid, form, Logo
    /// application object and settings passed to it; any method can be called on a fresh instance.
    /// </summary>
    public class Logo
    {
        #region LOGO

        #region FATURALARI XML ARADAN AKTAR
        /// <summary>
        /// XML route: instead of posting anything, it gathers one INVOICE node per invoice into a
        /// single document and saves that document to disk once the loop ends. The per-invoice SQL
        /// transaction covers only what EslestirmeleriAyarla and the queries here do on the
        /// connection. Committing it is what leads to the local record being flagged as
        /// transferred.
        /// </summary>
        public void FaturalariAktarXml(ucCommonGrid ucInvoiceSeller, Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList)
        {
            // Keeps the Ids of rows that are ticked in Secili and whose ErpyeAktarildiMi text is
            // not EVET. CevapKodu 4 is also excluded unless the
            // EfaturaRedEdilenFaturalarErpyeAlinsin setting lets every code through. The casts
            // expect these cells to hold int and bool, so a null or differently typed cell throws
            // before any dialog appears. ToList never returns null, so only the empty case matters
            // below.
            var faturaIdleri = gvDocumentList.Rows.Where(c => (Classes.Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || (int)c.Cells["CevapKodu"].Value != 4) && (bool)c.Cells["Secili"].Value && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET").Select(c => (int)c.Cells["Id"].Value).ToList();
            // An empty selection only shows a warning and stops before the confirmation question.
            // The form is not disabled yet at this point, so nothing needs restoring.
            if (faturaIdleri == null || faturaIdleri.Count == 0)
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // sayac counts the invoices whose XML produced a model, including ones later rolled
            // back because of err. It is used only for the progress text and percentage.
            var sayac = 0;
            // The calling form stays disabled for the whole run. The finally block re-enables it
            // on every exit, including the return in the outer catch.
            form.Enabled = false;
            selveLin.Forms.frmIslemBilgisi forIslemBilgisi = new frmIslemBilgisi();
            forIslemBilgisi.SetValues("İşlem başlıyor", 0, true);
            // Tells the finally block whether the progress form still needs disposing. The outer
            // catch disposes the form itself and clears this flag, so the form is not disposed
            // twice.
            bool isFrmIslemBilgisiDisposable = true;
            List<int> gonderilenFaturaIds = new List<int>();
            // One connection serves every invoice in the loop, and each iteration opens its own
            // transaction on it. The finally block closes the connection whether the loop finished
            // or threw.
            SqlConnection conn = new SqlConnection(Classes.Ayarlar.ErpEfaturaSQLConnectionString(""));
            try
            {
                conn.Open();
                // Loads all selected records in one query by filtering on the Id list. The order
                // of the loop comes from this query, not from the grid.
                var faturalar = lanraVoEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();
                // This one document collects the INVOICE nodes of every invoice in this run. The
                // ISO-8859-9 declaration is inserted before DocumentElement, which is still null
                // here, so the declaration simply becomes the document's first child.
                XmlDocument xmldocGenel = new XmlDocument();
                XmlNode INVOICESGenel = null;
                xmldocGenel.InsertBefore(xmldocGenel.CreateXmlDeclaration("1.0", "ISO-8859-9", null), xmldocGenel.DocumentElement);
                foreach (var eFatura in faturalar)
                {
                    // Declared outside the try so that the catch can put it in the log line next
                    // to the ETTN. It stays empty when the failure happens before the supplier
                    // identifier is read.
                    string VknTckn = "";
                    // The transaction is opened before the XML is loaded. That way every exit path
                    // below, the catch included, has a transaction to roll back or commit.
                    var tran = conn.BeginTransaction();
                    try
                    {
                        XmlDocument input = new XmlDocument();
                        var faturaijson = eFatura.Xml_Dosya_Yolu;
                        // Xml_Dosya_Yolu is handed to XmlDocument.Load as a location. When it is
                        // empty but a stored file Id above 0 exists, the content is fetched
                        // instead. The code then reads the second item of the first tuple
                        // returned; an empty result makes the [0] index throw into the per-invoice
                        // catch.
                        if (string.IsNullOrEmpty(faturaijson) && eFatura.Xml_Dosya_Id != null && eFatura.Xml_Dosya_Id > 0)
                        {
                            // The lookup receives a one-element list holding the stored file Id
                            // and the ETTN. Only the first entry of its result is read.
                            var xmlDosyalari = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>>
                                                {
                            new Tuple<int, string>((int)eFatura.Xml_Dosya_Id, eFatura.Ettn_Numarasi )
                                                });
                            faturaijson = xmlDosyalari[0].Item2;
                        }

                        // Load treats the string as a path or URI, not as XML text. A missing or
                        // unreadable source throws, and the catch then rolls back and logs this
                        // invoice only.
                        input.Load(faturaijson);

                        // A null model skips the invoice silently. It is neither counted nor
                        // marked, and its transaction is rolled back.
                        Invoice model = XmliModeleDonustur.FaturayaDonustur(input);
                        if (model != null)
                        {
                            VknTckn = OrtakMethodlar.VknTcknGetirSupplierParty(model);
                            sayac++;
                            // The percentage uses integer division, so with 3 invoices the bar
                            // shows 33, 66 and 100. The loop body only runs when faturalar has at
                            // least one element, so the division is never by zero.
                            forIslemBilgisi.SetValues("Erp'ye aktarılıyor " + eFatura.Fatura_Numarasi + "  " + sayac + "/" + faturalar.Count(), sayac * 100 / faturalar.Count, true);
                            bool err = false;
                            // The matching step receives the connection, the open transaction and
                            // the progress form, and reports failure through err rather than by
                            // throwing. The tuple is unpacked below: Item1 is the mapped line
                            // table, Item2 the account code, Item3 the warehouse value and Item4
                            // the card reference. The false argument matches the object route; the
                            // despatch route passes true.
                            Tuple<DataTable, string, string, int, string, string> islemler = OrtakMethodlar.EslestirmeleriAyarla(ErpTipleri.Logo, lanraVoEnt, VknTckn, model, conn, tran, forIslemBilgisi, false, out err);
                            // On err the progress form is shown again and this invoice's
                            // transaction is rolled back and disposed. The record is not marked,
                            // and the loop moves on to the next invoice.
                            if (err)
                            {
                                forIslemBilgisi.Show();
                                tran.Rollback();
                                tran.Dispose();
                                continue;
                            }
                            DataTable dtInvoiceLines = islemler.Item1;
                            string accCode = islemler.Item2;
                            string warehouseNliyBelgeAlindi = islemler.Item3;
                            int cardNliyBelgeAlindi = islemler.Item4;
                            // A return (IADE) goes under SALES_INVOICES and everything else under
                            // PURCHASE_INVOICES, matching the doSalesInvoice/doPurchInvoice split
                            // used by the object path. The first invoice of the run makes the
                            // document's one root; the later invoices go under that root too.
                            if (INVOICESGenel == null)
                            {
                                if (model.InvoiceTypeCode == FaturaTipleri.IADE.ToString())
                                    INVOICESGenel = xmldocGenel.CreateNode(XmlNodeType.Element, "SALES_INVOICES", "");
                                else
                                    INVOICESGenel = xmldocGenel.CreateNode(XmlNodeType.Element, "PURCHASE_INVOICES", "");
                                xmldocGenel.AppendChild(INVOICESGenel);
                            }
                            // Each Select filters on the FaturaTuru column filled in by the
                            // matching step. The Alis and Hizmet lists decide the invoice TYPE,
                            // whether a DISPATCH block is written and whether EINVOICE is set.
                            var alisFaturasiXmlLinesNliyBelgeAlindi = dtInvoiceLines.Select("FaturaTuru = " + (int)TurHangi.Alis).ToList();
                            var iadeFaturasiXmlLinesNliyBelgeAlindi = dtInvoiceLines.Select("FaturaTuru = " + (int)TurHangi.Iade).ToList();
                            var hizmetKalemleriXmlLinesNliyBelgeAlindi = dtInvoiceLines.Select("FaturaTuru = " + (int)TurHangi.Hizmet).ToList();
                            #region Doldur
                            // Each invoice becomes one INVOICE element with DBOP set to INS. It is
                            // appended to the shared root before its children are filled in.
                            XmlNode INVOICE = xmldocGenel.CreateNode(XmlNodeType.Element, "INVOICE", "");
                            XmlAttribute ATTRIBUTE = xmldocGenel.CreateAttribute("DBOP");
                            ATTRIBUTE.Value = "INS";
                            INVOICE.Attributes.Append(ATTRIBUTE);
                            INVOICESGenel.AppendChild(INVOICE);
                            #region Master

                            // TYPE follows the mix of lines. Any Alis or Hizmet line gives 1 for a
                            // normal invoice and 3 for an IADE invoice. An invoice whose lines are
                            // all of other kinds, for example only Iade lines, gets 4 whatever its
                            // type code.
                            if ((alisFaturasiXmlLinesNliyBelgeAlindi.Count > 0 || hizmetKalemleriXmlLinesNliyBelgeAlindi.Count > 0) && model.InvoiceTypeCode != FaturaTipleri.IADE.ToString())
                                Common.AddNode(xmldocGenel, INVOICE, "TYPE", "1"); // Alış faturası
                            else if ((alisFaturasiXmlLinesNliyBelgeAlindi.Count > 0 || hizmetKalemleriXmlLinesNliyBelgeAlindi.Count > 0) && model.InvoiceTypeCode == FaturaTipleri.IADE.ToString())
                                Common.AddNode(xmldocGenel, INVOICE, "TYPE", "3"); // Alış iade faturası
                            else
                            {
                                Common.AddNode(xmldocGenel, INVOICE, "TYPE", "4");//Diğer faturası
                            }

                            // LogoFaturaTarihFormati picks how IssueDate is cut into pieces and
                            // rejoined with LogoTarihAyiraci. Values 1 to 4 read two characters at
                            // 0, two at 3 and four at 6; values 5 to 7 read four at 0, two at 5
                            // and two at 8. With '/' as separator, f 1 turns 12.05.2024 into
                            // 05/12/2024. A value outside 1 to 7 writes no DATE node, and a
                            // non-numeric setting throws into the per-invoice catch.
                            if (Ayarlar.LogoFaturaTarihFormati != null)
                            {
                                // The setting is parsed again for every invoice. Each of the seven
                                // blocks below tests a different value, so exactly one runs or
                                // none does.
                                var f = Convert.ToInt32(Ayarlar.LogoFaturaTarihFormati.ToString()); //1- Türkçe 2-İngilizce 3-Arapça 4-İbranice                                       
                                #region Türkçe Dil GG.AA.YYYY
                                if (f == 1)
                                {
                                    // model.IssueDate is overwritten rather than copied. DOC_DATE
                                    // and the DISPATCH DATE further down therefore get the
                                    // reformatted string as well.
                                    model.IssueDate = model.IssueDate.Substring(3, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(0, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(6, 4);
                                    Common.AddNode(xmldocGenel, INVOICE, "DATE", model.IssueDate);
                                }
                                #endregion
                                #region İngilizce Dil AA.GG.YYYY
                                if (f == 2)
                                {
                                    // f 2 keeps the first two pieces in their original order and
                                    // only changes the separator, so 12.05.2024 becomes
                                    // 12/05/2024.
                                    model.IssueDate = model.IssueDate.Substring(0, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(3, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(6, 4);                                    
                                    Common.AddNode(xmldocGenel, INVOICE, "DATE", model.IssueDate);
                                }
                                #endregion
                                #region Arapça Dil YYYY.AA.GG
                                if (f == 3)
                                {
                                    // f 3 puts the year first, followed by the first piece and
                                    // then the second, so 12.05.2024 becomes 2024/12/05.
                                    model.IssueDate = model.IssueDate.Substring(6, 4) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(0, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(3, 2);
                                    Common.AddNode(xmldocGenel, INVOICE, "DATE", model.IssueDate);
                                }
                                #endregion
                                #region İbranice Dil YYYY.GG.AA
                                if (f == 4)
                                {
                                    // f 4 puts the year first and reverses the two short pieces,
                                    // so 12.05.2024 becomes 2024/05/12.
                                    model.IssueDate = model.IssueDate.Substring(6, 4) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(3, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(0, 2);
                                    Common.AddNode(xmldocGenel, INVOICE, "DATE", model.IssueDate);
                                }
                                #endregion
                                #region suan kullanılmıyor a-> Text, f-> User Format, g-> Destination
                                if (f == 5)
                                {
                                    // f 5 expects a year-first input and reverses it, so
                                    // 2024-05-17 becomes 17/05/2024.
                                    model.IssueDate = model.IssueDate.Substring(8, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(5, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(0, 4);
                                    Common.AddNode(xmldocGenel, INVOICE, "DATE", model.IssueDate);
                                }
                                #endregion
                                #region suan kullanılmıyor a-> Day, f-> Month, g-> Year text ayarlı gunu sadece val(gun)
                                if (f == 6)
                                {
                                    // f 6 keeps a year-first input in its own order and only
                                    // changes the separator, so 2024-05-17 becomes 2024/05/17.
                                    model.IssueDate = model.IssueDate.Substring(0, 4) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(5, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(8, 2);
                                    Common.AddNode(xmldocGenel, INVOICE, "DATE", model.IssueDate);
                                }
                                #endregion
                                #region suan kullanılmıyor a-> Day, f-> Month, G-> Year
                                if (f == 7)
                                {
                                    // f 7 builds the same day-first order as f 5, so 2024-05-17
                                    // again becomes 17/05/2024.
                                    model.IssueDate = model.IssueDate.Substring(8, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(5, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(0, 4);
                                    Common.AddNode(xmldocGenel, INVOICE, "DATE", model.IssueDate);
                                }
                                #endregion                                
                            }
                            else
                                Common.AddNode(xmldocGenel, INVOICE, "DATE", model.IssueDate);

                            try
                            {
                                // DOC_DATE repeats the IssueDate after any reformatting. A failure
                                // here is written to the history log and does not stop the
                                // invoice.
                                Common.AddNode(xmldocGenel, INVOICE, "DOC_DATE", model.IssueDate);
                            }
                            catch
                            {
                                Logger.WriteLineHistory("DOC_DATE error", "");
                            }


                            string issuedinwarehouseCode = "";
                            if (hizmetKalemleriXmlLinesNliyBelgeAlindi.Count > 0)
                            {
                                SqlCommand get_warehouseref_comm = conn.CreateCommand(); get_warehouseref_comm.CommandType = System.Data.CommandType.Text; get_warehouseref_comm.CommandText = "SELECT EMU.CODE FROM LG_" + Ayarlar.EfaturaFirmaKodu + "_CRDACREF CARDD INNER JOIN LG_" + Ayarlar.EfaturaFirmaKodu + "_EMUHACC EMU ON CARDD.ACCOUNTREF=EMU.LOGICALREF WHERE CARDD.CARDREF=" + cardNliyBelgeAlindi; get_warehouseref_comm.Transaction = tran; get_warehouseref_comm.Dispose();
                                var get_warehouseref_result = get_warehouseref_comm.ExecuteScalar();
                                issuedinwarehouseCode = get_warehouseref_result != null ? get_warehouseref_result.ToString() : "";
                            }

                            // The e-invoice ID fills NUMBER and DOC_NUMBER here. The same value
                            // also fills the dispatch NUMBER and INVOICE_NUMBER and every
                            // transaction's DISPATCH_NUMBER.
                            Common.AddNode(xmldocGenel, INVOICE, "NUMBER", model.ID.ToString());
                            Common.AddNode(xmldocGenel, INVOICE, "DOC_NUMBER", model.ID.ToString());
                            // ARP_CODE is the account code from the matching step. FACTORY,
                            // DIVISION, DEPARTMENT, AUTH_CODE and AUXIL_CODE come straight from
                            // settings and are repeated on the dispatch.
                            Common.AddNode(xmldocGenel, INVOICE, "ARP_CODE", accCode);
                            Common.AddNode(xmldocGenel, INVOICE, "FACTORY", Ayarlar.LogoFabrikaNumarasi.ToString());
                            Common.AddNode(xmldocGenel, INVOICE, "DIVISION", Ayarlar.LogoIsYeri.ToString());
                            Common.AddNode(xmldocGenel, INVOICE, "DEPARTMENT", Ayarlar.LogoBolum.ToString());
                            // EINVOICE=1 is written only when the invoice has no Hizmet lines.
                            if (!(hizmetKalemleriXmlLinesNliyBelgeAlindi.Count > 0))
                                Common.AddNode(xmldocGenel, INVOICE, "EINVOICE", "1");
                            // PROFILE_ID reduces the profile to two values: TEMELFATURA gives 1
                            // and any other profile gives 2.
                            Common.AddNode(xmldocGenel, INVOICE, "PROFILE_ID", model.ProfileID.ToString() == "TEMELFATURA" ? "1" : "2");
                            Common.AddNode(xmldocGenel, INVOICE, "AUTH_CODE", Ayarlar.LogoYetkiKodu.ToString());
                            Common.AddNode(xmldocGenel, INVOICE, "AUXIL_CODE", Ayarlar.LogoOzelKod.ToString());
                            // The one warehouse value from the matching step fills both SOURCE_WH
                            // and SOURCE_COST_GRP. It also fills the same fields on the dispatch
                            // and each transaction's SOURCEINDEX.
                            Common.AddNode(xmldocGenel, INVOICE, "SOURCE_WH", warehouseNliyBelgeAlindi);
                            Common.AddNode(xmldocGenel, INVOICE, "SOURCE_COST_GRP", warehouseNliyBelgeAlindi);
                            Common.AddNode(xmldocGenel, INVOICE, "NOTES4", model.UUID.ToString());
                            // Each total falls back to 0 when LegalMonetaryTotal or that
                            // particular amount is missing. Replacing ',' with '.' turns a number
                            // formatted under a comma-decimal culture into dot form, so 1234,50 is
                            // written as 1234.50. The same replacement is used for prices, rates
                            // and totals throughout this route.
                            Common.AddNode(xmldocGenel, INVOICE, "TOTAL_DISCOUNTS", model.LegalMonetaryTotal != null && model.LegalMonetaryTotal.AllowanceTotalAmount != null ? model.LegalMonetaryTotal.AllowanceTotalAmount.Value.ToString().Replace(",", ".") : "0");
                            Common.AddNode(xmldocGenel, INVOICE, "TOTAL_DISCOUNTED", model.LegalMonetaryTotal != null && model.LegalMonetaryTotal.PayableAmount != null ? model.LegalMonetaryTotal.PayableAmount.Value.ToString().Replace(",", ".") : "0");
                            Common.AddNode(xmldocGenel, INVOICE, "TOTAL_GROSS", model.LegalMonetaryTotal != null && model.LegalMonetaryTotal.LineExtensionAmount != null ? model.LegalMonetaryTotal.LineExtensionAmount.Value.ToString().Replace(",", ".") : "0");
                            Common.AddNode(xmldocGenel, INVOICE, "TOTAL_NET", model.LegalMonetaryTotal != null && model.LegalMonetaryTotal.TaxExclusiveAmount != null ? model.LegalMonetaryTotal.TaxExclusiveAmount.Value.ToString().Replace(",", ".") : "0");
                            // TOTAL_VAT adds the TaxAmount of every subtotal, across all
                            // TaxTotals, whose tax type code equals VergiTipleri.kdv0015.kodu;
                            // other tax types are left out. For example, subtotals of 18 and 9.50
                            // give 27.50.
                            var vat = 0.00m;
                            foreach (var item in model.TaxTotals)
                            {
                                foreach (var subTotal in item.TaxSubtotals.Where(x => x.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu).ToList())
                                {
                                    vat += subTotal.TaxAmount.Value;
                                }
                            }
                            Common.AddNode(xmldocGenel, INVOICE, "TOTAL_VAT", vat.ToString().Replace(",", "."));
                            #endregion
                            #region DISPATCH
                            // A DISPATCHES block with one DISPATCH is written only when at least
                            // one Alis or Hizmet line exists. Its totals repeat the invoice
                            // totals, and INVOICED is 1.
                            if (alisFaturasiXmlLinesNliyBelgeAlindi.Count > 0 || hizmetKalemleriXmlLinesNliyBelgeAlindi.Count > 0)
                            {
                                XmlNode DISPATCHES = xmldocGenel.CreateNode(XmlNodeType.Element, "DISPATCHES", "");
                                INVOICE.AppendChild(DISPATCHES);
                                XmlNode DISPATCH = xmldocGenel.CreateNode(XmlNodeType.Element, "DISPATCH", "");
                                DISPATCHES.AppendChild(DISPATCH);
                                // The dispatch DATE is the IssueDate after reformatting. When no
                                // format value matched, the dispatch still gets the unformatted
                                // IssueDate while the invoice itself has no DATE node.
                                Common.AddNode(xmldocGenel, DISPATCH, "DATE", model.IssueDate);
                                if ((alisFaturasiXmlLinesNliyBelgeAlindi.Count > 0 || hizmetKalemleriXmlLinesNliyBelgeAlindi.Count > 0) && model.InvoiceTypeCode != FaturaTipleri.IADE.ToString())
                                    Common.AddNode(xmldocGenel, DISPATCH, "TYPE", "1"); // Alış faturası
                                else if ((alisFaturasiXmlLinesNliyBelgeAlindi.Count > 0 || hizmetKalemleriXmlLinesNliyBelgeAlindi.Count > 0) && model.InvoiceTypeCode == FaturaTipleri.IADE.ToString())
                                    Common.AddNode(xmldocGenel, DISPATCH, "TYPE", "3"); // Alış iade faturası
                                else
                                {
                                    Common.AddNode(xmldocGenel, DISPATCH, "TYPE", "4");//Diğer faturası
                                }
                                Common.AddNode(xmldocGenel, DISPATCH, "FACTORY", Ayarlar.LogoFabrikaNumarasi.ToString());
                                Common.AddNode(xmldocGenel, DISPATCH, "DIVISION", Ayarlar.LogoIsYeri.ToString());
                                Common.AddNode(xmldocGenel, DISPATCH, "DEPARTMENT", Ayarlar.LogoBolum.ToString());
                                Common.AddNode(xmldocGenel, DISPATCH, "NUMBER", model.ID.ToString());
                                Common.AddNode(xmldocGenel, DISPATCH, "INVOICE_NUMBER", model.ID.ToString());
                                Common.AddNode(xmldocGenel, DISPATCH, "AUTH_CODE", Ayarlar.LogoYetkiKodu.ToString());
                                Common.AddNode(xmldocGenel, DISPATCH, "AUXIL_CODE", Ayarlar.LogoOzelKod.ToString());
                                Common.AddNode(xmldocGenel, DISPATCH, "ARP_CODE", accCode);
                                Common.AddNode(xmldocGenel, DISPATCH, "SOURCE_WH", warehouseNliyBelgeAlindi);
                                Common.AddNode(xmldocGenel, DISPATCH, "SOURCE_COST_GRP", warehouseNliyBelgeAlindi);
                                Common.AddNode(xmldocGenel, DISPATCH, "INVOICED", "1");
                                Common.AddNode(xmldocGenel, DISPATCH, "TOTAL_DISCOUNTS", model.LegalMonetaryTotal != null && model.LegalMonetaryTotal.AllowanceTotalAmount != null ? model.LegalMonetaryTotal.AllowanceTotalAmount.Value.ToString().Replace(",", ".") : "0");
                                Common.AddNode(xmldocGenel, DISPATCH, "TOTAL_DISCOUNTED", model.LegalMonetaryTotal != null && model.LegalMonetaryTotal.PayableAmount != null ? model.LegalMonetaryTotal.PayableAmount.Value.ToString().Replace(",", ".") : "0");
                                Common.AddNode(xmldocGenel, DISPATCH, "TOTAL_GROSS", model.LegalMonetaryTotal != null && model.LegalMonetaryTotal.LineExtensionAmount != null ? model.LegalMonetaryTotal.LineExtensionAmount.Value.ToString().Replace(",", ".") : "0");
                                Common.AddNode(xmldocGenel, DISPATCH, "TOTAL_NET", model.LegalMonetaryTotal != null && model.LegalMonetaryTotal.TaxExclusiveAmount != null ? model.LegalMonetaryTotal.TaxExclusiveAmount.Value.ToString().Replace(",", ".") : "0");
                                Common.AddNode(xmldocGenel, DISPATCH, "TOTAL_VAT", vat.ToString().Replace(",", "."));
                            }
                            #endregion
                            #region TRANSACTION
                            // All line nodes go under one TRANSACTIONS element. indirilecekKDV
                            // counts the Hizmet lines met so far and is handed to the account
                            // dialog, numbering those prompts 1, 2, 3 in line order.
                            XmlNode TRANSACTIONGenel = xmldocGenel.CreateNode(XmlNodeType.Element, "TRANSACTIONS", "");
                            INVOICE.AppendChild(TRANSACTIONGenel);
                            int indirilecekKDV = 0;
                            for (int i = 0; i < dtInvoiceLines.Rows.Count; i++)
                            {
                                // FaturaTuru decides how the row is written, and the cast expects
                                // the column to hold an int.
                                int cardType = (int)dtInvoiceLines.Rows[i]["FaturaTuru"];
                                XmlNode TRANSACTION = xmldocGenel.CreateNode(XmlNodeType.Element, "TRANSACTION", "");
                                TRANSACTIONGenel.AppendChild(TRANSACTION);
                                #region Indirim varsa
                                // A first discount rate of exactly 100 is written as a TYPE 1
                                // transaction with DISCOUNT_RATE 100, the product, the quantity
                                // and the unit price. The other five discount slots are not read
                                // for such a row. If this row is the last one, the invoice-bottom
                                // discount is not written either, because that check sits in the
                                // else branch.
                                if (Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoOrani1"]) == 100.00)
                                {
                                    TRANSACTION = xmldocGenel.CreateNode(XmlNodeType.Element, "TRANSACTION", "");
                                    TRANSACTIONGenel.AppendChild(TRANSACTION);
                                    Common.AddNode(xmldocGenel, TRANSACTION, "TYPE", "1"); //ok
                                    Common.AddNode(xmldocGenel, TRANSACTION, "MASTER_CODE", dtInvoiceLines.Rows[i]["ErpUrunKodu"].ToString()); //ok
                                    Common.AddNode(xmldocGenel, TRANSACTION, "QUANTITY", Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlUrunMiktari"]).ToString());  //ok
                                    Common.AddNode(xmldocGenel, TRANSACTION, "PRICE", Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlBirimFiyat"]).ToString().Replace(",", "."));  //ok
                                    Common.AddNode(xmldocGenel, TRANSACTION, "DISPATCH_NUMBER", model.ID.ToString()); //ok
                                    Common.AddNode(xmldocGenel, TRANSACTION, "VAT_RATE", Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlVergiOrani"]).ToString().Replace(",", ".")); //ok
                                    Common.AddNode(xmldocGenel, TRANSACTION, "SOURCEINDEX", warehouseNliyBelgeAlindi); //ok
                                    if (model.InvoiceTypeCode == FaturaTipleri.IADE.ToString())
                                        Common.AddNode(xmldocGenel, TRANSACTION, "RET_COST_TYPE", "1"); //ok
                                    Common.AddNode(xmldocGenel, TRANSACTION, "DETAIL_LEVEL", "1"); //ok                                    
                                    Common.AddNode(xmldocGenel, TRANSACTION, "DISCOUNT_RATE", "100");
                                    // Unit fields follow the card type. Alis rows use the ERP unit
                                    // code, the XML unit code and the conversion factors from
                                    // GetConv1/GetConv2. Every other row gets ADET, NIU and
                                    // factors of 1.
                                    Common.AddNode(xmldocGenel, TRANSACTION, "UNIT_CODE", cardType == (int)TurHangi.Alis ? dtInvoiceLines.Rows[i]["ErpBirimKod"].ToString() : "ADET"); //ok
                                    Common.AddNode(xmldocGenel, TRANSACTION, "UNIT_GLOBAL_CODE", cardType == (int)TurHangi.Alis ? dtInvoiceLines.Rows[i]["XmlBirimKod"].ToString() : "NIU"); //ok
                                    Common.AddNode(xmldocGenel, TRANSACTION, "UNIT_CONV1", cardType == (int)TurHangi.Alis ? GetConv1(dtInvoiceLines.Rows[i]["ErpBirimKod"].ToString(), dtInvoiceLines.Rows[i]["ErpUrunKodu"].ToString()).ToString() : "1"); //ok
                                    Common.AddNode(xmldocGenel, TRANSACTION, "UNIT_CONV2", cardType == (int)TurHangi.Alis ? GetConv2(dtInvoiceLines.Rows[i]["ErpBirimKod"].ToString(), dtInvoiceLines.Rows[i]["ErpUrunKodu"].ToString()).ToString() : "1"); //ok                                    
                                    Common.AddNode(xmldocGenel, TRANSACTION, "BILLED", "1"); //ok
                                }
                                #endregion
                                else
                                {
                                    // Row TYPE maps Alis to 0, Hizmet to 3 and Iade to 4; any
                                    // other FaturaTuru writes no TYPE node at all. Hizmet rows
                                    // also get no MASTER_CODE and a QUANTITY of 0.
                                    if (cardType == (int)TurHangi.Alis)
                                        Common.AddNode(xmldocGenel, TRANSACTION, "TYPE", "0");// Alış faturası
                                    else if (cardType == (int)TurHangi.Hizmet)
                                        Common.AddNode(xmldocGenel, TRANSACTION, "TYPE", "3");
                                    else if (cardType == (int)TurHangi.Iade)
                                        Common.AddNode(xmldocGenel, TRANSACTION, "TYPE", "4");
                                    if (cardType != (int)TurHangi.Hizmet)
                                        Common.AddNode(xmldocGenel, TRANSACTION, "MASTER_CODE", dtInvoiceLines.Rows[i]["ErpUrunKodu"].ToString());
                                    Common.AddNode(xmldocGenel, TRANSACTION, "QUANTITY", cardType == (int)TurHangi.Hizmet ? "0" : Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlUrunMiktari"]).ToString());
                                    Common.AddNode(xmldocGenel, TRANSACTION, "PRICE", Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlBirimFiyat"]).ToString().Replace(",", "."));
                                    // TOTAL is the XML unit price times the XML quantity, computed
                                    // as double, so price 12.5 and quantity 4 give 50. For Hizmet
                                    // rows this uses the real quantity even though QUANTITY was
                                    // written as 0, so the row's amount is still carried by TOTAL.
                                    Common.AddNode(xmldocGenel, TRANSACTION, "TOTAL", (Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlBirimFiyat"]) * Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlUrunMiktari"])).ToString().Replace(",", "."));

                                    Common.AddNode(xmldocGenel, TRANSACTION, "BILLED", "1");
                                    Common.AddNode(xmldocGenel, TRANSACTION, "DISPATCH_NUMBER", model.ID.ToString());
                                    Common.AddNode(xmldocGenel, TRANSACTION, "VAT_RATE", Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlVergiOrani"]).ToString().Replace(",", "."));
                                    Common.AddNode(xmldocGenel, TRANSACTION, "SOURCEINDEX", warehouseNliyBelgeAlindi);
                                    if (cardType == (int)TurHangi.Hizmet)
                                    {
                                        var issuedinwarehouseno = Ayarlar.LogoDepoNumarasi;
                                        DataTable dtkdv = new DataTable();
                                        SqlCommand command = conn.CreateCommand();
                                        command.CommandType = System.Data.CommandType.Text;
                                        // Each Hizmet row asks the user to pick one of the ERP
                                        // accounts whose CODE starts with 191. The list query runs
                                        // inside this invoice's transaction, and the progress form
                                        // is hidden while the modal dialog is open.
                                        command.CommandText = @"SELECT CODE as Kod, DEFINITION_ as KdvAdi FROM LG_" + Ayarlar.EfaturaFirmaKodu + "_EMUHACC with (nolock) where CODE like '191%' ";
                                        command.Transaction = tran;
                                        SqlDataAdapter da = new SqlDataAdapter(command);
                                        da.Fill(dtkdv);
                                        indirilecekKDV++;
                                        frmErpKdvSec form2 = new frmErpKdvSec(dtkdv, indirilecekKDV);
                                        forIslemBilgisi.Hide();
                                        // Any dialog result other than OK rolls back and disposes
                                        // this invoice's transaction and shows the progress form
                                        // again.
                                        if (form2.ShowDialog() != DialogResult.OK)
                                        {
                                            forIslemBilgisi.Show();
                                            tran.Rollback();
                                            tran.Dispose();
                                            continue;                                            
                                        }
                                        else
                                            issuedinwarehouseno = form2.erpKdvKod.ToString();
                                        form2.Dispose();
                                        forIslemBilgisi.Show();
                                        // DETAIL_LEVEL and DISCEXP_CALC are set to 1 only on
                                        // Hizmet rows.
                                        Common.AddNode(xmldocGenel, TRANSACTION, "DETAIL_LEVEL", "1");
                                        Common.AddNode(xmldocGenel, TRANSACTION, "DISCEXP_CALC", "1");
                                    }

                                    Common.AddNode(xmldocGenel, TRANSACTION, "UNIT_CODE", cardType == (int)TurHangi.Alis ? dtInvoiceLines.Rows[i]["ErpBirimKod"].ToString() : "ADET");
                                    // A C62 unit code from the XML is written as NIU on every row,
                                    // Alis rows included. Any other code follows the card-type
                                    // rule.
                                    if (dtInvoiceLines.Rows[i]["XmlBirimKod"].ToString() == "C62")
                                        Common.AddNode(xmldocGenel, TRANSACTION, "UNIT_GLOBAL_CODE", "NIU");
                                    else
                                        Common.AddNode(xmldocGenel, TRANSACTION, "UNIT_GLOBAL_CODE", cardType == (int)TurHangi.Alis ? dtInvoiceLines.Rows[i]["XmlBirimKod"].ToString() : "NIU");
                                    Common.AddNode(xmldocGenel, TRANSACTION, "UNIT_CONV1", cardType == (int)TurHangi.Alis ? GetConv1(dtInvoiceLines.Rows[i]["ErpBirimKod"].ToString(), dtInvoiceLines.Rows[i]["ErpUrunKodu"].ToString()).ToString() : "1");
                                    Common.AddNode(xmldocGenel, TRANSACTION, "UNIT_CONV2", cardType == (int)TurHangi.Alis ? GetConv2(dtInvoiceLines.Rows[i]["ErpBirimKod"].ToString(), dtInvoiceLines.Rows[i]["ErpUrunKodu"].ToString()).ToString() : "1");
                                    // RET_COST_TYPE 1 goes on every transaction of an IADE
                                    // invoice, whatever the row's card type. That includes the
                                    // fully discounted form, the invoice-bottom discount and each
                                    // line discount node.
                                    if (model.InvoiceTypeCode == FaturaTipleri.IADE.ToString())
                                        Common.AddNode(xmldocGenel, TRANSACTION, "RET_COST_TYPE", "1");

                                    // The invoice-bottom discount is read from the current row but
                                    // written only once, after the last row's fields, as a TYPE 2
                                    // transaction with its amount and rate. With three rows it
                                    // follows the third row, and that row's own line discounts are
                                    // appended after it.
                                    var faturaAltiIskontoOrani = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlFaturaAltiIskontoOrani1"]);
                                    if (faturaAltiIskontoOrani > 0 && dtInvoiceLines.Rows.Count - 1 == i)
                                    {
                                        TRANSACTION = xmldocGenel.CreateNode(XmlNodeType.Element, "TRANSACTION", "");
                                        TRANSACTIONGenel.AppendChild(TRANSACTION);
                                        Common.AddNode(xmldocGenel, TRANSACTION, "TYPE", "2");
                                        Common.AddNode(xmldocGenel, TRANSACTION, "DETAIL_LEVEL", "1");     //ok  
                                        Common.AddNode(xmldocGenel, TRANSACTION, "QUANTITY", "0");      //ok  
                                        Common.AddNode(xmldocGenel, TRANSACTION, "BILLED", "1");        //ok  
                                        Common.AddNode(xmldocGenel, TRANSACTION, "TOTAL", Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlFaturaAltiIskontoTutari1"]).ToString().Replace(",", "."));        //ok  
                                        Common.AddNode(xmldocGenel, TRANSACTION, "DISCOUNT_RATE", faturaAltiIskontoOrani.ToString().Replace(",", "."));        //ok 12,01'de 12 olarak geliyordu
                                        Common.AddNode(xmldocGenel, TRANSACTION, "DISPATCH_NUMBER", model.ID.ToString());
                                        if (model.InvoiceTypeCode == FaturaTipleri.IADE.ToString())
                                            Common.AddNode(xmldocGenel, TRANSACTION, "RET_COST_TYPE", "1");
                                    }

                                    // Up to six line discounts are written, each as its own TYPE 2
                                    // transaction appended in slot order 1 to 6. Only rates
                                    // strictly between 0 and 100 are used, so a 100 in slots 2 to
                                    // 6 writes nothing. For example, rates 10 and 5 in slots 1 and
                                    // 3 give two discount nodes, 10 first and then 5.
                                    var indirimOrani = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoOrani1"]);
                                    if (indirimOrani > 0 && indirimOrani < 100)
                                        TRANSACTION = XmlIndirimNodeOlustur(model, TRANSACTIONGenel, xmldocGenel, TRANSACTION, indirimOrani, Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoTutari1"]));

                                    indirimOrani = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoOrani2"]);
                                    if (indirimOrani > 0 && indirimOrani < 100)
                                        TRANSACTION = XmlIndirimNodeOlustur(model, TRANSACTIONGenel, xmldocGenel, TRANSACTION, indirimOrani, Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoTutari2"]));

                                    indirimOrani = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoOrani3"]);
                                    if (indirimOrani > 0 && indirimOrani < 100)
                                        TRANSACTION = XmlIndirimNodeOlustur(model, TRANSACTIONGenel, xmldocGenel, TRANSACTION, indirimOrani, Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoTutari3"]));

                                    indirimOrani = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoOrani4"]);
                                    if (indirimOrani > 0 && indirimOrani < 100)
                                        TRANSACTION = XmlIndirimNodeOlustur(model, TRANSACTIONGenel, xmldocGenel, TRANSACTION, indirimOrani, Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoTutari4"]));

                                    indirimOrani = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoOrani5"]);
                                    if (indirimOrani > 0 && indirimOrani < 100)
                                        TRANSACTION = XmlIndirimNodeOlustur(model, TRANSACTIONGenel, xmldocGenel, TRANSACTION, indirimOrani, Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoTutari5"]));

                                    indirimOrani = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoOrani6"]);
                                    if (indirimOrani > 0 && indirimOrani < 100)
                                        TRANSACTION = XmlIndirimNodeOlustur(model, TRANSACTIONGenel, xmldocGenel, TRANSACTION, indirimOrani, Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoTutari6"]));
                                }
                            }
                            #endregion
                            #endregion
                            // Commit keeps whatever was done on the connection for this invoice.
                            // Only after it is the local record flagged, optionally marked
                            // archived, stamped with the session user's name and saved.
                            tran.Commit();
                            tran.Dispose();
                            eFatura.Erpye_Aktarildi_Mi = true;
                            if (selveLin.Classes.Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                            {
                                eFatura.Arsivlendi_Mi = true;  
                            }
                            eFatura.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                            // SaveChanges runs once per invoice. Records transferred before a
                            // later failure therefore stay flagged even if the run ends in the
                            // outer catch.
                            lanraVoEnt.SaveChanges();
                            gonderilenFaturaIds.Add(eFatura.Id);
                        }
                        else
                        {
                            tran.Rollback();
                            tran.Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        // A SqlTransaction's Connection becomes null once it has been committed or
                        // rolled back. This guard therefore skips a second rollback when the
                        // failure came after the transaction was already completed, for example
                        // inside SaveChanges.
                        if (tran.Connection != null)
                            tran.Rollback();
                        tran.Dispose();
                        // ShowMessageBoxWhileInvoiceSellerSync only decides WriteLineError's first
                        // argument. Either way the message carries the ETTN and the supplier
                        // identifier, and the loop goes on with the next invoice.
                        if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync)
                            Logger.WriteLineError(true, "Ettn Numarası : " + eFatura.Ettn_Numarasi + " -- VknTckn : " + VknTckn, ex, false);
                        else
                            Logger.WriteLineError(false, "Ettn Numarası : " + eFatura.Ettn_Numarasi + " -- VknTckn : " + VknTckn, ex, false);
                    }
                }

                // The file goes to LogoXmlininCikarilacagiDosyaYolu when that setting is not
                // empty, otherwise to a Tmp folder under the system folder. The folder is created
                // on demand. The name is FATURA_ followed by a new Guid and .xml, so each run
                // writes a separate file.
                var klasorLogoXml = !string.IsNullOrEmpty(Ayarlar.LogoXmlininCikarilacagiDosyaYolu) ? Ayarlar.LogoXmlininCikarilacagiDosyaYolu : Ayarlar.efeSistemKlasorYolu + "\\Tmp";
                if (!Directory.Exists(klasorLogoXml))
                    Directory.CreateDirectory(klasorLogoXml);
                string xmlCikarilanDosyaYolu = klasorLogoXml + "\\FATURA_" + Guid.NewGuid().ToString() + ".xml";
                // The document is saved once, after the loop, and holds the INVOICE nodes of this
                // run in processing order.
                xmldocGenel.Save(xmlCikarilanDosyaYolu);
                forIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);
                MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                forIslemBilgisi.Dispose();
                isFrmIslemBilgisiDisposable = false;
                Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                return;
            }
            finally
            {
                // Runs on every exit: it closes the shared connection, re-enables the form that
                // was disabled at the start and reloads the grid, so transferred rows show their
                // new state.
                if (conn != null && conn.State != ConnectionState.Closed)
                    conn.Close();
                conn = null;
                if (isFrmIslemBilgisiDisposable)
                    forIslemBilgisi.Dispose();
                form.Enabled = true;
                using (var waitingForm = new Classes.LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...", null))
                {
                    // GridiDoldur runs inside the wait form's using block, so the wait form is
                    // disposed as soon as the reload returns.
                    ucInvoiceSeller.GridiDoldur();
                }
            }
        }
        #endregion
        #region FATURALARI ARADAN AKTAR
        /// <summary>
        /// Object route: each invoice becomes a Logo data object filled field by field and posted
        /// with Post. The posted lines are then read back from the ERP tables and compared with the
        /// e-invoice totals. A posted invoice whose totals differ is deleted again and its
        /// transaction rolled back.
        /// </summary>
        public void FaturalariAktar(ucCommonGrid ucInvoiceSeller, Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList, UnityApplication unityApp)
        {
            var faturaIdleri = gvDocumentList.Rows.Where(c => (Classes.Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || (int)c.Cells["CevapKodu"].Value != 4) && (bool)c.Cells["Secili"].Value && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET").Select(c => (int)c.Cells["Id"].Value).ToList();
            if (faturaIdleri == null || faturaIdleri.Count == 0)
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Everything below needs an application object, and Login returns null when it fails.
            // With a null unityApp the method ends quietly after the user has confirmed.
            if (unityApp != null)
            {
                var sayac = 0;
                form.Enabled = false;
                selveLin.Forms.frmIslemBilgisi forIslemBilgisi = new frmIslemBilgisi();
                forIslemBilgisi.SetValues("İşlem başlıyor", 0, true);
                bool isFrmIslemBilgisiDisposable = true;
                List<int> gonderilenFaturaIds = new List<int>();
                // Each invoice again gets its own transaction on the one connection. The matching
                // step and the verification queries below run on it.
                SqlConnection conn = new SqlConnection(Classes.Ayarlar.ErpEfaturaSQLConnectionString(""));
                try
                {
                    conn.Open();
                    var faturalar = lanraVoEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();
                    foreach (var eFatura in faturalar)
                    {
                        string VknTckn = "";
                        var tran = conn.BeginTransaction();
                        try
                        {
                            XmlDocument input = new XmlDocument();
                            var faturaijson = eFatura.Xml_Dosya_Yolu;
                            if (string.IsNullOrEmpty(faturaijson) && eFatura.Xml_Dosya_Id != null && eFatura.Xml_Dosya_Id > 0)
                            {
                                var xmlDosyalari = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>>
                                                {
                            new Tuple<int, string>((int)eFatura.Xml_Dosya_Id, eFatura.Ettn_Numarasi )
                                                });
                                faturaijson = xmlDosyalari[0].Item2;
                            }

                            input.Load(faturaijson);

                            Invoice model = XmliModeleDonustur.FaturayaDonustur(input);
                            if (model != null)
                            {
                                VknTckn = OrtakMethodlar.VknTcknGetirSupplierParty(model);
                                sayac++;
                                forIslemBilgisi.SetValues("Erp'ye aktarılıyor " + eFatura.Fatura_Numarasi + "  " + sayac + "/" + faturalar.Count(), sayac * 100 / faturalar.Count, true);
                                bool err = false;
                                // Called with false, as in the XML route. On err the invoice is
                                // rolled back and the loop moves on.
                                Tuple<DataTable, string, string, int, string, string> islemler = OrtakMethodlar.EslestirmeleriAyarla(ErpTipleri.Logo, lanraVoEnt, VknTckn, model, conn, tran, forIslemBilgisi, false, out err);
                                if (err)
                                {
                                    forIslemBilgisi.Show();
                                    tran.Rollback();
                                    tran.Dispose();
                                    continue;
                                }
                                DataTable dtInvoiceLines = islemler.Item1;
                                string accCode = islemler.Item2;
                                string warehouseNliyBelgeAlindi = islemler.Item3;
                                int cardNliyBelgeAlindi = islemler.Item4;

                                // Unlike the XML route, PerakendeIade rows are collected as well.
                                // They count alongside Alis and Hizmet rows when choosing the
                                // object type, the TYPE value and whether a dispatch line is
                                // created.
                                var alisFaturasiXmlLinesNliyBelgeAlindi = dtInvoiceLines.Select("FaturaTuru = " + (int)TurHangi.Alis).ToList();
                                var iadeFaturasiXmlLinesNliyBelgeAlindi = dtInvoiceLines.Select("FaturaTuru = " + (int)TurHangi.Iade).ToList();
                                var hizmetKalemleriXmlLinesNliyBelgeAlindi = dtInvoiceLines.Select("FaturaTuru = " + (int)TurHangi.Hizmet).ToList();
                                var perakendeSatisXmlLinesNliyBelgeAlindi = dtInvoiceLines.Select("FaturaTuru = " + (int)TurHangi.PerakendeIade).ToList();

                                UnityObjects.Data data;
                                // An IADE invoice with any Alis, Hizmet or PerakendeIade row
                                // becomes a sales invoice object. Everything else, including an
                                // IADE invoice without such rows, becomes a purchase invoice
                                // object. New() is called on the fresh object before any field is
                                // written.
                                if ((alisFaturasiXmlLinesNliyBelgeAlindi.Count > 0 || hizmetKalemleriXmlLinesNliyBelgeAlindi.Count > 0 || perakendeSatisXmlLinesNliyBelgeAlindi.Count > 0) && model.InvoiceTypeCode == FaturaTipleri.IADE.ToString())
                                    data = unityApp.NewDataObject(DataObjectType.doSalesInvoice);
                                else
                                    data = unityApp.NewDataObject(DataObjectType.doPurchInvoice);

                                data.New();
                                #region Master
                                // TYPE matches the choice of object: 1 for a non-IADE invoice with
                                // any of the three row kinds, 3 for an IADE one, and 4 when none
                                // of those kinds is present.
                                if ((alisFaturasiXmlLinesNliyBelgeAlindi.Count > 0 || hizmetKalemleriXmlLinesNliyBelgeAlindi.Count > 0 || perakendeSatisXmlLinesNliyBelgeAlindi.Count > 0) && model.InvoiceTypeCode != FaturaTipleri.IADE.ToString())
                                    data.DataFields.FieldByName("TYPE").Value = 1;
                                else if ((alisFaturasiXmlLinesNliyBelgeAlindi.Count > 0 || hizmetKalemleriXmlLinesNliyBelgeAlindi.Count > 0 || perakendeSatisXmlLinesNliyBelgeAlindi.Count > 0) && model.InvoiceTypeCode == FaturaTipleri.IADE.ToString())
                                    data.DataFields.FieldByName("TYPE").Value = 3;
                                else
                                {
                                    data.DataFields.FieldByName("TYPE").Value = 4;
                                }
                                // Uses the same date cutting as the XML route. Here an empty
                                // setting counts as missing, so the unformatted IssueDate is used.
                                // A value of f outside 1 to 7 leaves DATE unset.
                                if (!string.IsNullOrEmpty(Ayarlar.LogoFaturaTarihFormati))
                                {
                                    var f = Convert.ToInt32(Ayarlar.LogoFaturaTarihFormati.ToString()); //1- Türkçe 2-İngilizce 3-Arapça 4-İbranice                                       
                                    #region Türkçe Dil GG.AA.YYYY
                                    if (f == 1)
                                    {
                                        model.IssueDate = model.IssueDate.Substring(3, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(0, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(6, 4);
                                        data.DataFields.FieldByName("DATE").Value = model.IssueDate;
                                    }
                                    #endregion
                                    #region İngilizce Dil AA.GG.YYYY
                                    if (f == 2)
                                    {
                                        model.IssueDate = model.IssueDate.Substring(0, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(3, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(6, 4);
                                        data.DataFields.FieldByName("DATE").Value = model.IssueDate; 
                                    }
                                    #endregion
                                    #region Arapça Dil YYYY.AA.GG
                                    if (f == 3)
                                    {
                                        model.IssueDate = model.IssueDate.Substring(6, 4) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(0, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(3, 2);
                                        data.DataFields.FieldByName("DATE").Value = model.IssueDate;
                                    }
                                    #endregion
                                    #region İbranice Dil YYYY.GG.AA
                                    if (f == 4)
                                    {
                                        model.IssueDate = model.IssueDate.Substring(6, 4) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(3, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(0, 2);
                                        data.DataFields.FieldByName("DATE").Value = model.IssueDate;
                                    }
                                    #endregion
                                    #region suan kullanılmıyor a-> Text, f-> User Format, g-> Destination
                                    if (f == 5)
                                    {
                                        model.IssueDate = model.IssueDate.Substring(8, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(5, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(0, 4);
                                        data.DataFields.FieldByName("DATE").Value = model.IssueDate;
                                    }
                                    #endregion
                                    #region suan kullanılmıyor a-> Day, f-> Month, g-> Year text ayarlı gunu sadece val(gun)
                                    if (f == 6)
                                    {
                                        model.IssueDate = model.IssueDate.Substring(0, 4) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(5, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(8, 2);
                                        data.DataFields.FieldByName("DATE").Value = model.IssueDate;
                                    }
                                    #endregion
                                    #region suan kullanılmıyor a-> Day, f-> Month, G-> Year
                                    if (f == 7)
                                    {
                                        model.IssueDate = model.IssueDate.Substring(8, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(5, 2) + Ayarlar.LogoTarihAyiraci.ToString() + model.IssueDate.Substring(0, 4);
                                        data.DataFields.FieldByName("DATE").Value = model.IssueDate;
                                    }
                                    #endregion                  
                                }
                                else
                                    data.DataFields.FieldByName("DATE").Value = model.IssueDate;

                                try
                                {
                                    // DOC_DATE copies whatever DATE holds after the formatting
                                    // step, so the two carry the same value. A failure only writes
                                    // a history line.
                                    data.DataFields.FieldByName("DOC_DATE").Value = data.DataFields.FieldByName("DATE").Value;
                                }
                                catch
                                {
                                    Logger.WriteLineHistory("DOC_DATE error", "");
                                }


                                // IssueTime is packed into one number as hour×256³ + minute×256² +
                                // second×256. For 14:30:15 that is 234881024 + 1966080 + 3840 =
                                // 236850944, written to TIME as a string. Convert.ToDateTime
                                // parses IssueTime under the current culture, and an unparsable
                                // value throws into the per-invoice catch.
                                long faturasaati = Convert.ToDateTime(model.IssueTime).Hour * (long)Math.Pow(256, 3);
                                faturasaati += Convert.ToDateTime(model.IssueTime).Minute * (long)Math.Pow(256, 2);
                                faturasaati += Convert.ToDateTime(model.IssueTime).Second * 256;
                                if (faturasaati.ToString() != null)
                                    data.DataFields.FieldByName("TIME").Value = faturasaati.ToString();


                                string issuedinwarehouseCode = "";
                                if (hizmetKalemleriXmlLinesNliyBelgeAlindi.Count > 0)
                                {
                                    SqlCommand get_warehouseref_comm = conn.CreateCommand(); 
                                    get_warehouseref_comm.CommandType = System.Data.CommandType.Text; 
                                    get_warehouseref_comm.CommandText = "SELECT EMU.CODE FROM LG_" + Ayarlar.EfaturaFirmaKodu + "_CRDACREF CARDD INNER JOIN LG_" + Ayarlar.EfaturaFirmaKodu + "_EMUHACC EMU ON CARDD.ACCOUNTREF=EMU.LOGICALREF WHERE CARDD.CARDREF=" + cardNliyBelgeAlindi; 
                                    get_warehouseref_comm.Transaction = tran; 
                                    get_warehouseref_comm.Dispose();
                                    var get_warehouseref_result = get_warehouseref_comm.ExecuteScalar();
                                    issuedinwarehouseCode = get_warehouseref_result != null ? get_warehouseref_result.ToString() : "";
                                }

                                // NUMBER and DOC_NUMBER carry the e-invoice ID and NOTES4 carries
                                // its UUID. Unlike the XML route, the organisational and code
                                // fields are set to empty strings instead of being taken from
                                // settings. EINVOICE is 0 and SINGLE_PAYMENT is 1.
                                data.DataFields.FieldByName("NUMBER").Value = model.ID;
                                data.DataFields.FieldByName("DOC_NUMBER").Value = model.ID;
                                data.DataFields.FieldByName("ARP_CODE").Value = accCode;
                                data.DataFields.FieldByName("EINVOICE").Value = 0;
                                data.DataFields.FieldByName("PROFILE_ID").Value = model.ProfileID;
                                data.DataFields.FieldByName("PAYMENT_CODE").Value = "";
                                data.DataFields.FieldByName("SINGLE_PAYMENT").Value = 1;
                                data.DataFields.FieldByName("AUXIL_CODE").Value = "";
                                data.DataFields.FieldByName("AUTH_CODE").Value = "";
                                data.DataFields.FieldByName("SALESMAN_CODE").Value = "";
                                data.DataFields.FieldByName("FACTORY").Value = "";
                                data.DataFields.FieldByName("DIVISION").Value = "";
                                data.DataFields.FieldByName("DEPARTMENT").Value = "";
                                data.DataFields.FieldByName("SOURCE_WH").Value = "";
                                data.DataFields.FieldByName("SOURCE_COST_GRP").Value = "";
                                data.DataFields.FieldByName("SHIPLOC_CODE").Value = "";
                                data.DataFields.FieldByName("NOTES1").Value = "";
                                data.DataFields.FieldByName("NOTES2").Value = "";
                                data.DataFields.FieldByName("NOTES3").Value = "";
                                data.DataFields.FieldByName("NOTES4").Value = model.UUID;
                                #endregion
                                #region DISPATCH
                                if (alisFaturasiXmlLinesNliyBelgeAlindi.Count > 0 || hizmetKalemleriXmlLinesNliyBelgeAlindi.Count > 0 || perakendeSatisXmlLinesNliyBelgeAlindi.Count > 0)
                                {
                                    // One dispatch line is appended and then addressed as index 0.
                                    // Its TYPE follows the same rule as the master TYPE.
                                    var dispatchesLines = data.DataFields.FieldByName("DISPATCHES").Lines;
                                    dispatchesLines.AppendLine();
                                    dispatchesLines[0].FieldByName("DIVISION").Value = "";
                                    dispatchesLines[0].FieldByName("DEPARTMENT").Value = "";
                                    dispatchesLines[0].FieldByName("FACTORY").Value = "";
                                    if ((alisFaturasiXmlLinesNliyBelgeAlindi.Count > 0 || hizmetKalemleriXmlLinesNliyBelgeAlindi.Count > 0 || perakendeSatisXmlLinesNliyBelgeAlindi.Count > 0) && model.InvoiceTypeCode != FaturaTipleri.IADE.ToString())
                                        dispatchesLines[0].FieldByName("TYPE").Value = 1;
                                    else if ((alisFaturasiXmlLinesNliyBelgeAlindi.Count > 0 || hizmetKalemleriXmlLinesNliyBelgeAlindi.Count > 0 || perakendeSatisXmlLinesNliyBelgeAlindi.Count > 0) && model.InvoiceTypeCode == FaturaTipleri.IADE.ToString())
                                        dispatchesLines[0].FieldByName("TYPE").Value = 3;
                                    else
                                    {
                                        dispatchesLines[0].FieldByName("TYPE").Value = 4;
                                    }

                                    // The dispatch number joins the e-invoice's despatch reference
                                    // IDs with commas and skips null or empty IDs. References A1
                                    // and A2 give "A1,A2"; with no references list at all the
                                    // value is an empty string.
                                    var despatchId = model.DespatchDocumentReferences != null ? string.Join(",", model.DespatchDocumentReferences.Where(x => x.ID != null && !string.IsNullOrEmpty(x.ID.Id)).Select(x => x.ID.Id).ToList()) : "";
                                    dispatchesLines[0].FieldByName("NUMBER").Value = despatchId;
                                    dispatchesLines[0].FieldByName("DOC_NUMBER").Value = despatchId;
                                    dispatchesLines[0].FieldByName("INVOICE_NUMBER").Value = model.ID;
                                    dispatchesLines[0].FieldByName("ORIG_NUMBER").Value = model.ID;
                                    // The dispatch date is copied from the master DATE field, so
                                    // it follows whatever formatting was applied there.
                                    dispatchesLines[0].FieldByName("DATE").Value = data.DataFields.FieldByName("DATE").Value;
                                    dispatchesLines[0].FieldByName("ARP_CODE").Value = "";
                                    dispatchesLines[0].FieldByName("SALESMANCODE").Value = "";
                                    dispatchesLines[0].FieldByName("SOURCE_WH").Value = "";
                                    dispatchesLines[0].FieldByName("SOURCE_COST_GRP").Value = "";
                                    dispatchesLines[0].FieldByName("AUTH_CODE").Value = "";
                                    dispatchesLines[0].FieldByName("AFFECT_RISK").Value = "0";
                                }
                                #endregion
                                #region TRANSACTION
                                var indirilecekKDV = 0;
                                short paraBirimiIndex = 0;
                                // Any document currency other than the three Turkish lira names
                                // makes this a foreign-currency invoice. GetCurrID fills
                                // paraBirimiIndex through its out parameter for CURR_INVOICE, both
                                // exchange rates take CalculationRate and both CURRSEL fields are
                                // 2. Lira invoices use CURRSEL_TOTALS 1 and CURRSEL_DETAILS 0. A
                                // foreign invoice without PricingExchangeRate throws here into the
                                // per-invoice catch.
                                if (model.DocumentCurrencyCode.Name != ParaBirimleri._tl.adi && model.DocumentCurrencyCode.Name != ParaBirimleri._trl.adi && model.DocumentCurrencyCode.Name != ParaBirimleri._try.adi)
                                {
                                    unityApp.GetCurrID(model.DocumentCurrencyCode.Name, out paraBirimiIndex);
                                    data.DataFields.FieldByName("CURR_INVOICE").Value = paraBirimiIndex;
                                    data.DataFields.FieldByName("TC_XRATE").Value = model.PricingExchangeRate.CalculationRate;
                                    data.DataFields.FieldByName("RC_XRATE").Value = model.PricingExchangeRate.CalculationRate;
                                    data.DataFields.FieldByName("CURRSEL_TOTALS").Value = 2;
                                    data.DataFields.FieldByName("CURRSEL_DETAILS").Value = 2;
                                }
                                else
                                {
                                    data.DataFields.FieldByName("CURRSEL_TOTALS").Value = 1;
                                    data.DataFields.FieldByName("CURRSEL_DETAILS").Value = 0;
                                }

                                // lines.Count - 1 always points at the most recently appended
                                // line. Discount lines are appended after their item line, so each
                                // row's fields are written before its discounts are added.
                                var lines = data.DataFields.FieldByName("TRANSACTIONS").Lines;
                                for (int i = 0; i < dtInvoiceLines.Rows.Count; i++)
                                {
                                    #region Master Alanlar icin Hazirlik
                                    // Every mapped row starts with its own AppendLine, so a row's
                                    // item line is never written over the previous row's discount
                                    // lines.
                                    lines.AppendLine();
                                    #endregion

                                    int cardType = (int)dtInvoiceLines.Rows[i]["FaturaTuru"];
                                    // Every item line gets source index and cost group 0,
                                    // AFFECT_RISK 0 and the invoice ID as DISPATCH_NUMBER,
                                    // whatever its card type.
                                    lines[lines.Count - 1].FieldByName("SOURCEINDEX").Value = 0; //ok
                                    lines[lines.Count - 1].FieldByName("SOURCECOSTGRP").Value = 0; //ok
                                    lines[lines.Count - 1].FieldByName("AFFECT_RISK").Value = "0";
                                    lines[lines.Count - 1].FieldByName("DISPATCH_NUMBER").Value = model.ID; //ok
                                    if (cardType != (int)TurHangi.Hizmet)
                                    {
                                        // Non-Hizmet lines get PRICE. In a foreign-currency
                                        // invoice the XML unit price is multiplied by
                                        // CalculationRate, so a price of 10 at rate 30 is written
                                        // as 300. Hizmet lines get no PRICE and are carried by
                                        // TOTAL instead.
                                        if (model.DocumentCurrencyCode.Name == ParaBirimleri._tl.adi || model.DocumentCurrencyCode.Name == ParaBirimleri._trl.adi || model.DocumentCurrencyCode.Name == ParaBirimleri._try.adi)
                                        {
                                            lines[lines.Count - 1].FieldByName("PRICE").Value = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlBirimFiyat"]); //ok  
                                        }
                                        else
                                        {       
                                            lines[lines.Count - 1].FieldByName("PRICE").Value = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlBirimFiyat"]) * model.PricingExchangeRate.CalculationRate; 
                                        }
                                    } //ok                            
                                    lines[lines.Count - 1].FieldByName("VAT_RATE").Value = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlVergiOrani"]); //ok
                                    // UNIT_CODE comes from ErpBirimKod for every card type on this
                                    // route. Only UNIT_GLOBAL_CODE and the conversion factors
                                    // switch to NIU and 1 for non-Alis rows.
                                    lines[lines.Count - 1].FieldByName("UNIT_CODE").Value = dtInvoiceLines.Rows[i]["ErpBirimKod"]; //ok
                                    lines[lines.Count - 1].FieldByName("UNIT_GLOBAL_CODE").Value = cardType == (int)TurHangi.Alis ? dtInvoiceLines.Rows[i]["XmlBirimKod"].ToString() : "NIU"; //ok  XML'deki gelen birim kod C62 diye geliordu ama aslinda NIU: adet olması gerekiyor                                     
                                    // The conversion factors cost two separate ERP queries per
                                    // Alis line, each on its own connection.
                                    lines[lines.Count - 1].FieldByName("UNIT_CONV1").Value = cardType == (int)TurHangi.Alis ? GetConv1(dtInvoiceLines.Rows[i]["ErpBirimKod"].ToString(), dtInvoiceLines.Rows[i]["ErpUrunKodu"].ToString()) : 1; //ok
                                    lines[lines.Count - 1].FieldByName("UNIT_CONV2").Value = cardType == (int)TurHangi.Alis ? GetConv2(dtInvoiceLines.Rows[i]["ErpBirimKod"].ToString(), dtInvoiceLines.Rows[i]["ErpUrunKodu"].ToString()) : 1;//ok

                                    #region Master Alanlar
                                    // A first discount rate of 100 only sets TYPE 1, the product
                                    // and the quantity. No discount line, RET_COST_TYPE or other
                                    // discount slot is written for such a row.
                                    if (Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoOrani1"]) == 100.00)
                                    {
                                        lines[lines.Count - 1].FieldByName("TYPE").Value = "1";
                                        lines[lines.Count - 1].FieldByName("MASTER_CODE").Value = dtInvoiceLines.Rows[i]["ErpUrunKodu"]; //ok
                                        lines[lines.Count - 1].FieldByName("QUANTITY").Value = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlUrunMiktari"]); //ok
                                    }
                                    else
                                    {
                                        // TYPE per card kind is Alis 0, Hizmet 3, Iade 4 and
                                        // PerakendeIade 8. Any other FaturaTuru leaves TYPE unset.
                                        if (cardType == (int)TurHangi.Alis)
                                            lines[lines.Count - 1].FieldByName("TYPE").Value = "0";// Alış faturası
                                        else if (cardType == (int)TurHangi.Hizmet)
                                            lines[lines.Count - 1].FieldByName("TYPE").Value = "3";
                                        else if (cardType == (int)TurHangi.Iade)
                                            lines[lines.Count - 1].FieldByName("TYPE").Value = "4";
                                        else if (cardType == (int)TurHangi.PerakendeIade)
                                            lines[lines.Count - 1].FieldByName("TYPE").Value = "8";
                                        // RET_COST_TYPE 1 is set on the item line of every IADE
                                        // invoice. Unlike the XML route, the discount lines
                                        // appended below do not get it.
                                        if (model.InvoiceTypeCode == FaturaTipleri.IADE.ToString())
                                            lines[lines.Count - 1].FieldByName("RET_COST_TYPE").Value = 1; //ok
                                        if (cardType != (int)TurHangi.Hizmet)
                                            lines[lines.Count - 1].FieldByName("MASTER_CODE").Value = dtInvoiceLines.Rows[i]["ErpUrunKodu"]; //ok
                                        lines[lines.Count - 1].FieldByName("QUANTITY").Value = cardType == (int)TurHangi.Hizmet ? 0 : Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlUrunMiktari"]); //ok
                                        if (cardType == (int)TurHangi.Hizmet)
                                        {
                                            // A Hizmet line's amount comes only from TOTAL,
                                            // because its QUANTITY is 0 and its PRICE is unset.
                                            // For example, 2 at a price of 150 gives TOTAL 300.
                                            // The XML price is used here as it is, without the
                                            // exchange rate applied to PRICE for goods.
                                            lines[lines.Count - 1].FieldByName("TOTAL").Value = (Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlBirimFiyat"]) * Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlUrunMiktari"]));
                                        }
                                        if (lines[lines.Count - 1].FieldByName("UNIT_GLOBAL_CODE").Value == "C62")
                                            lines[lines.Count - 1].FieldByName("UNIT_GLOBAL_CODE").Value = "NIU";
                                        if (cardType == (int)TurHangi.Hizmet)
                                        {
                                            // Each Hizmet line calls IndirilecekKdvSecimi,
                                            // numbered by indirilecekKDV in line order, on the
                                            // current connection and transaction. On err this
                                            // invoice's transaction is rolled back and disposed
                                            // and the progress form is shown again.
                                            var issuedInWarehouse = Ayarlar.LogoDepoNumarasi;
                                            indirilecekKDV++;
                                            err = false;
                                            issuedInWarehouse = OrtakMethodlar.IndirilecekKdvSecimi(indirilecekKDV, ErpTipleri.Logo, conn, tran, forIslemBilgisi, out err);
                                            if (err)
                                            {
                                                forIslemBilgisi.Show();
                                                tran.Rollback();
                                                tran.Dispose();
                                                continue;
                                            }
                                            lines[lines.Count - 1].FieldByName("DETAIL_LEVEL").Value = 1;
                                            lines[lines.Count - 1].FieldByName("DISCEXP_CALC").Value = 1;
                                        }

                                        #region Indirimleri Belgeye Ekle
                                        // Each of the six line discount rates that lies strictly
                                        // between 0 and 100 becomes its own TYPE 2 line with only
                                        // DISCOUNT_RATE set. The XmlIskontoTutari amounts are not
                                        // read on this route. Rates 10 and 5 in slots 1 and 3
                                        // append two lines, 10 first and then 5.
                                        var indirimOrani = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoOrani1"]);
                                        if (indirimOrani > 0 && indirimOrani < 100)
                                        {
                                            lines.AppendLine();
                                            lines[lines.Count - 1].FieldByName("TYPE").Value = "2";
                                            lines[lines.Count - 1].FieldByName("DISCOUNT_RATE").Value = indirimOrani;
                                        }
                                        indirimOrani = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoOrani2"]);
                                        if (indirimOrani > 0 && indirimOrani < 100)
                                        {
                                            lines.AppendLine();
                                            lines[lines.Count - 1].FieldByName("TYPE").Value = "2";
                                            lines[lines.Count - 1].FieldByName("DISCOUNT_RATE").Value = indirimOrani;
                                        }

                                        indirimOrani = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoOrani3"]);
                                        if (indirimOrani > 0 && indirimOrani < 100)
                                        {
                                            lines.AppendLine();
                                            lines[lines.Count - 1].FieldByName("TYPE").Value = "2";
                                            lines[lines.Count - 1].FieldByName("DISCOUNT_RATE").Value = indirimOrani;
                                        }

                                        indirimOrani = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoOrani4"]);
                                        if (indirimOrani > 0 && indirimOrani < 100)
                                        {
                                            lines.AppendLine();
                                            lines[lines.Count - 1].FieldByName("TYPE").Value = "2";
                                            lines[lines.Count - 1].FieldByName("DISCOUNT_RATE").Value = indirimOrani;
                                        }

                                        indirimOrani = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoOrani5"]);
                                        if (indirimOrani > 0 && indirimOrani < 100)
                                        {
                                            lines.AppendLine();
                                            lines[lines.Count - 1].FieldByName("TYPE").Value = "2";
                                            lines[lines.Count - 1].FieldByName("DISCOUNT_RATE").Value = indirimOrani;
                                        }

                                        indirimOrani = Convert.ToDouble(dtInvoiceLines.Rows[i]["XmlIskontoOrani6"]);
                                        if (indirimOrani > 0 && indirimOrani < 100)
                                        {
                                            lines.AppendLine();
                                            lines[lines.Count - 1].FieldByName("TYPE").Value = "2";
                                            lines[lines.Count - 1].FieldByName("DISCOUNT_RATE").Value = indirimOrani;
                                        }
                                        #endregion
                                    }
                                    #endregion
                                }
                                #region Faturanin Genelinden Alta Gelen Toplam Indirim
                                // Invoice-bottom discounts are taken from the first row only,
                                // slots 1 and 2. They are appended after all item lines as TYPE 2
                                // lines with just the rate and DETAIL_LEVEL 1. The XML route uses
                                // slot 1 only, with its amount, placed after the last row. An
                                // invoice with no mapped rows throws at Rows[0] and is rolled back
                                // and logged.
                                var faturaAltiIskontoOrani = Convert.ToDouble(dtInvoiceLines.Rows[0]["XmlFaturaAltiIskontoOrani1"]);
                                if (faturaAltiIskontoOrani > 0)
                                {
                                    lines.AppendLine();
                                    lines[lines.Count - 1].FieldByName("TYPE").Value = "2";
                                    lines[lines.Count - 1].FieldByName("DISCOUNT_RATE").Value = faturaAltiIskontoOrani;
                                    lines[lines.Count - 1].FieldByName("DETAIL_LEVEL").Value = 1;
                                }

                                faturaAltiIskontoOrani = Convert.ToDouble(dtInvoiceLines.Rows[0]["XmlFaturaAltiIskontoOrani2"]);
                                if (faturaAltiIskontoOrani > 0)
                                {
                                    lines.AppendLine();
                                    lines[lines.Count - 1].FieldByName("TYPE").Value = "2";
                                    lines[lines.Count - 1].FieldByName("DISCOUNT_RATE").Value = faturaAltiIskontoOrani;
                                    lines[lines.Count - 1].FieldByName("DETAIL_LEVEL").Value = 1;
                                }
                                #endregion
                                #endregion
                                // These three calls complete the data object before Post. If Post
                                // returns false, the else branch builds an error text and throws,
                                // so the catch rolls back and logs the invoice.
                                data.CreateCompositeLines();
                                data.ApplyCampaign();
                                data.FillAccCodes();
                                if (data.Post())
                                {
                                    // EfaturaTutarKontrolEdilmeyecekVknTcknler lists, separated by
                                    // commas, the supplier identifiers whose invoices skip the
                                    // totals check. With the setting "111,222", an invoice from
                                    // 222 is committed straight after Post. Items are compared
                                    // exactly, so a space after a comma prevents a match.
                                    List<string> vktcknAnonimSistemeAktarilsin = Ayarlar.EfaturaTutarKontrolEdilmeyecekVknTcknler.Split(',').ToList();
                                    if (!vktcknAnonimSistemeAktarilsin.Contains(VknTckn))
                                    {
                                        #region Hesaplamalarin Dogrulugu Denetim

                                        // INTERNAL_REFERENCE of the posted object identifies its
                                        // stock lines, and the checks below read them back inside
                                        // this invoice's transaction.
                                        var invoiceRef = (int)data.DataFields.FieldByName("INTERNAL_REFERENCE").Value;


                                        var logotoplam = 0.00m;
                                        var logoDipIskontoToplam = 0.00m;
                                        var logoToplamKdv = 0.00m;
                                        var logoNetToplam = 0.00m;
                                        var efaturaTutari = 0.00m;
                                        var logoDipMasrafToplam = 0.00m;
                                        var efaturaKdvToplami = 0.00m;
                                        var efaturaNetToplam = 0.00m;

                                        // Sums TOTAL over posted lines of LINETYPE 0, 1, 3, 4 and
                                        // 8, the TYPE values written above for item, fully
                                        // discounted, service, return and retail-return lines.
                                        // When TRCURR is not 0 the amount is divided by TRRATE, so
                                        // a line stored as 300 at rate 30 counts as 10. isnull
                                        // turns no rows into 0. The table name is built from the
                                        // configured firm and period codes.
                                        SqlCommand comm = conn.CreateCommand(); comm.CommandType = System.Data.CommandType.Text; comm.CommandText = @"select isnull((select sum(case when TRCURR = 0 then TOTAL else TOTAL / TRRATE end) from LG_#FirmaKodu#_#DonemKodu#_STLINE where INVOICEREF = " + invoiceRef + @" and LINETYPE in (0,1,3,4,8)),0)"; comm.CommandText = comm.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu).Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu); comm.Transaction = tran; logotoplam = Convert.ToDecimal(comm.ExecuteScalar()); comm.Dispose();
                                        efaturaTutari = model.LegalMonetaryTotal.LineExtensionAmount.Value;
                                        SqlCommand comm1 = conn.CreateCommand();
                                        comm1.CommandType = System.Data.CommandType.Text;
                                        // The same sum over LINETYPE 2, the discount lines, gives
                                        // the ERP discount total.
                                        comm1.CommandText = @"select isnull((select sum(case when TRCURR = 0 then TOTAL else TOTAL / TRRATE end) from LG_#FirmaKodu#_#DonemKodu#_STLINE where INVOICEREF = " + invoiceRef + @" and LINETYPE in (2)),0)";
                                        comm1.CommandText = comm1.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu).Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu);
                                        comm1.Transaction = tran;
                                        logoDipIskontoToplam = Convert.ToDecimal(comm1.ExecuteScalar());
                                        comm1.Dispose();

                                        // Adds up the first six line-level allowance amounts of
                                        // every e-invoice line, skipping missing entries and null
                                        // amounts. A line with charges 5 and 2 plus another line
                                        // with 3 gives 10. Entries after the sixth are not
                                        // counted.
                                        logoDipMasrafToplam = model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum(Line => Line.AllowanceCharges[0].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum(Line => Line.AllowanceCharges[1].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum(Line => Line.AllowanceCharges[2].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum(Line => Line.AllowanceCharges[3].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum(Line => Line.AllowanceCharges[4].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum(Line => Line.AllowanceCharges[5].Amount.Value);

                                        var efaturatdiscountamount = model.LegalMonetaryTotal != null && model.LegalMonetaryTotal.AllowanceTotalAmount != null ? model.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0.00m;
                                        // Document-level charges are added only when both the
                                        // allowance total and the charge sum are positive and the
                                        // allowance is the larger. Allowance 50 with charge 20
                                        // adds 20; allowance 20 with charge 50 adds nothing.
                                        var efaturatcharge = model.AllowanceCharges != null && model.AllowanceCharges.Count > 0 ? model.AllowanceCharges.Where(x => x.Amount != null).Sum(x => x.Amount.Value) : 0;
                                        //genel iskonto artı masraf toplamı
                                        if (efaturatdiscountamount > 0 && efaturatcharge > 0 && efaturatdiscountamount - efaturatcharge > 0)
                                            logoDipMasrafToplam += efaturatcharge;

                                        // When the line-level sum is still 0, the document's
                                        // AllowanceTotalAmount is used as the expected discount
                                        // instead.
                                        if (logoDipMasrafToplam == 0)
                                            logoDipMasrafToplam = efaturatdiscountamount;

                                        // VAT is summed the same way, from VATAMNT over the same
                                        // line types and with the same currency division.
                                        SqlCommand comm2 = conn.CreateCommand(); comm2.CommandType = System.Data.CommandType.Text; comm2.CommandText = @"select isnull((select sum(case when TRCURR = 0 then VATAMNT else VATAMNT / TRRATE end) from LG_#FirmaKodu#_#DonemKodu#_STLINE where INVOICEREF = " + invoiceRef + @" and LINETYPE in (0,1,3,4,8)),0)"; comm2.CommandText = comm2.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu).Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu); comm2.Transaction = tran; logoToplamKdv = Convert.ToDecimal(comm2.ExecuteScalar()); comm2.Dispose();
                                        // Only subtotals that have a TaxAmount and the kdv0015
                                        // type code count on the e-invoice side. For example,
                                        // subtotals of 18 and 9.50 give 27.50.
                                        foreach (var item in model.TaxTotals)
                                        {
                                            foreach (var subtotal in item.TaxSubtotals)
                                            {
                                                if (subtotal.TaxAmount != null && subtotal.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                                    efaturaKdvToplami += subtotal.TaxAmount.Value;
                                            }
                                        }
                                        // ERP net is the line total minus the discount lines plus
                                        // VAT, so 1000 - 100 + 162 gives 1062. That figure is then
                                        // compared with PayableAmount.
                                        logoNetToplam = logotoplam - logoDipIskontoToplam + logoToplamKdv;



                                        efaturaNetToplam = model.LegalMonetaryTotal.PayableAmount.Value;
                                        // Each of the four differences must stay within 0.05: a
                                        // net of 1062.00 against 1062.04 passes, against 1062.06
                                        // fails. One failing difference is enough to delete the
                                        // posted invoice through a new data object of the same
                                        // type, using the reference read above, and to throw the
                                        // message from TutarHataMesaji.
                                        var difT = Math.Abs(logotoplam - efaturaTutari);
                                        var difID = Math.Abs(logoDipIskontoToplam - logoDipMasrafToplam);
                                        var difK = Math.Abs(logoToplamKdv - efaturaKdvToplami);
                                        var difNT = Math.Abs(logoNetToplam - efaturaNetToplam);
                                        var dataObjectType = data.DataObject;
                                        // The object type is saved before data and lines are
                                        // cleared, because the deletion needs only the type and
                                        // the reference.
                                        data = null;
                                        lines = null;
                                        if (difT > 0.05M || difID > 0.05M || difK > 0.05M || difNT > 0.05M)
                                        {
                                            var document = unityApp.NewDataObject(dataObjectType);
                                            document.Delete(invoiceRef);
                                            throw new Exception(OrtakMethodlar.TutarHataMesaji(model.ID, difID, difT, difK, difNT));
                                        }
                                        #endregion
                                    }
                                    // Reached for invoices that passed the totals check or were
                                    // exempt from it.
                                    tran.Commit();
                                    tran.Dispose();
                                    eFatura.Erpye_Aktarildi_Mi = true;
                                    if (selveLin.Classes.Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                                    {
                                        eFatura.Arsivlendi_Mi = true;  
                                    }
                                    eFatura.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                                    lanraVoEnt.SaveChanges();
                                    gonderilenFaturaIds.Add(eFatura.Id);
                                }
                                else
                                {
                                    // A failed Post becomes one exception text. It starts with the
                                    // error code, adds the description and the database
                                    // description when present, then lists each validation error
                                    // as its text and ID, separated by ", ". Two errors give "E1
                                    // 10, E2 11". The throw sends it to the catch, which rolls
                                    // back and logs it with the ETTN.
                                    string strErr = "Logo Error Code: " + data.ErrorCode + "\r\n";
                                    if (data.ErrorDesc != null && data.ErrorDesc.Length > 0)
                                        strErr = strErr + "Logo Error Desc: " + data.ErrorDesc + "\r\n";
                                    if (data.DBErrorDesc != null && data.DBErrorDesc.Length > 0)
                                        strErr = strErr + "Logo DBError Desc: " + data.DBErrorDesc + "\r\n\r\n";

                                    for (int i = 0; i < data.ValidateErrors.Count; i++)
                                    {
                                        strErr = strErr + data.ValidateErrors[i].Error + " " + data.ValidateErrors[i].ID;
                                        if (i < data.ValidateErrors.Count - 1)
                                            strErr = strErr + ", ";
                                    }

                                    throw new Exception(strErr);
                                }
                            }
                            else
                            {
                                // An invoice whose XML gave no model is rolled back and is neither
                                // counted nor marked.
                                tran.Rollback();
                                tran.Dispose();
                            }
                        }
                        catch (Exception ex)
                        {
                            // Same guard as in the XML route: Connection is null once the
                            // transaction has completed, for example when SaveChanges throws after
                            // the commit.
                            if (tran.Connection != null)
                                tran.Rollback();
                            tran.Dispose();
                            if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync)
                                Logger.WriteLineError(true, "Ettn Numarası : " + eFatura.Ettn_Numarasi + " -- VknTckn : " + VknTckn, ex, false);
                            else
                                Logger.WriteLineError(false, "Ettn Numarası : " + eFatura.Ettn_Numarasi + " -- VknTckn : " + VknTckn, ex, false);
                        }
                    }
                    // The final update and the completion message appear even if every invoice
                    // failed, because per-invoice failures are only logged.
                    forIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);
                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                catch (Exception ex)
                {
                    forIslemBilgisi.Dispose();
                    isFrmIslemBilgisiDisposable = false;
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                    return;
                }
                finally
                {
                    if (conn != null && conn.State != ConnectionState.Closed)
                        conn.Close();
                    conn = null;
                    if (isFrmIslemBilgisiDisposable)
                        forIslemBilgisi.Dispose();
                    form.Enabled = true;
                    using (var waitingForm = new Classes.LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...", null))
                    {
                        ucInvoiceSeller.GridiDoldur();
                    }
                }
            }
        }
        #endregion
        #region IRSALIYE NO ILE AKTAR
        /// <summary>
        /// Despatch route: the user enters or picks despatch note details in a dialog, and
        /// DispatchBilling bills them, returning a reference in refno. The object route's totals
        /// check then runs on that reference and deletes through a purchase invoice object on a
        /// mismatch. The matching step gets true as its last argument here.
        /// </summary>
        public void IrsaliyedenAktar(ucCommonGrid ucInvoiceSeller, Entities lanraVoEnt, RadForm form, RadGridView gvDocumentList, UnityApplication unityApp)
        {
            var faturaIdleri = gvDocumentList.Rows.Where(c => (Classes.Ayarlar.EfaturaRedEdilenFaturalarErpyeAlinsin || (int)c.Cells["CevapKodu"].Value != 4) && (bool)c.Cells["Secili"].Value && c.Cells["ErpyeAktarildiMi"].Value.ToString() != "EVET").Select(c => (int)c.Cells["Id"].Value).ToList();
            if (faturaIdleri == null || faturaIdleri.Count == 0)
            {
                MessageBox.Show("Erp'ye aktarılacak kayıt bulunamadı!", "Uyarı!", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            if (MessageBox.Show("Erp'ye aktarılacak, emin misiniz ?", Resource.Get("Warning"), MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            if (unityApp != null)
            {
                var sayac = 0;
                form.Enabled = false;
                selveLin.Forms.frmIslemBilgisi forIslemBilgisi = new frmIslemBilgisi();
                forIslemBilgisi.SetValues("İşlem başlıyor", 0, true);
                bool isFrmIslemBilgisiDisposable = true;
                List<int> gonderilenFaturaIds = new List<int>();
                SqlConnection conn = new SqlConnection(Classes.Ayarlar.ErpEfaturaSQLConnectionString(""));
                try
                {
                    conn.Open();
                    var faturalar = lanraVoEnt.eF_Gelen_Faturalar.Where(c => faturaIdleri.Contains(c.Id)).ToList();
                    foreach (var eFatura in faturalar)
                    {
                        string VknTckn = "";
                        var tran = conn.BeginTransaction();
                        try
                        {
                            XmlDocument input = new XmlDocument();
                            var faturaijson = eFatura.Xml_Dosya_Yolu;
                            if (string.IsNullOrEmpty(faturaijson) && eFatura.Xml_Dosya_Id != null && eFatura.Xml_Dosya_Id > 0)
                            {
                                var xmlDosyalari = GenelMethodlar.XmlDosyalariniGetir(lanraVoEnt, new List<Tuple<int, string>>
                                                {
                            new Tuple<int, string>((int)eFatura.Xml_Dosya_Id, eFatura.Ettn_Numarasi )
                                                });
                                faturaijson = xmlDosyalari[0].Item2;
                            }

                            input.Load(faturaijson);

                            Invoice model = XmliModeleDonustur.FaturayaDonustur(input);
                            if (model != null)
                            {
                                VknTckn = OrtakMethodlar.VknTcknGetirSupplierParty(model);
                                sayac++;
                                forIslemBilgisi.SetValues("Erp'ye aktarılıyor " + eFatura.Fatura_Numarasi + "  " + sayac + "/" + faturalar.Count(), sayac * 100 / faturalar.Count, true);
                                bool err = false;
                                Tuple<DataTable, string, string, int, string, string> islemler = OrtakMethodlar.EslestirmeleriAyarla(ErpTipleri.Logo, lanraVoEnt, VknTckn, model, conn, tran, forIslemBilgisi, true, out err);
                                if (err)
                                {
                                    forIslemBilgisi.Show();
                                    tran.Rollback();
                                    tran.Dispose();
                                    continue;
                                }
                                DataTable dtInvoiceLines = islemler.Item1;
                                string accCode = islemler.Item2;
                                string warehouseNliyBelgeAlindi = islemler.Item3;
                                int cardNliyBelgeAlindi = islemler.Item4;
                                // The despatch note IDs listed in the e-invoice, without null or
                                // empty ones, are passed to the dialog. An invoice without
                                // references passes an empty list.
                                var kayitEdilecekIrsaliyeNumaralari = (model.DespatchDocumentReferences != null ? model.DespatchDocumentReferences.Where(x => x.ID != null && !string.IsNullOrEmpty(x.ID.Id)).Select(x => x.ID.Id).ToList(): (new List<string>()));
                                // The progress form is hidden before the modal despatch dialog
                                // opens.
                                forIslemBilgisi.Hide();
                                frmIrsaliyeNumarasiGir ifrm = new frmIrsaliyeNumarasiGir(kayitEdilecekIrsaliyeNumaralari, ErpTipleri.Logo, model, accCode);
                                // Cancelling the dialog counts as a failure. The application's
                                // last error code and text are thrown and logged against this
                                // invoice.
                                if (ifrm.ShowDialog() == DialogResult.OK)
                                {
                                    int refno = 0;
                                    // The dialog's irsaliyeBilgileri gets a trailing ';' before it
                                    // is passed to DispatchBilling.
                                    string despatchinfo = ifrm.irsaliyeBilgileri + ";";
                                    object despatchdateAfter = 0;
                                    // IssueDate is parsed under the current culture. PackDate then
                                    // receives its day, month and year and writes the packed value
                                    // into despatchdateAfter, which is passed on as an int.
                                    var despatchdate = Convert.ToDateTime(model.IssueDate);
                                    unityApp.PackDate(despatchdate.Day, despatchdate.Month, despatchdate.Year, ref despatchdateAfter); Logger.WriteLineHistory("Log 1", "");
                                    
                                    // refno is passed by reference. The value DispatchBilling
                                    // leaves in it is used as INVOICEREF in every query below and
                                    // for the deletion.
                                    bool despatchOK = unityApp.DispatchBilling(0, model.ID, Convert.ToInt32(despatchdateAfter), "", "", "", "", "", "", "", true, ref refno, true, despatchinfo, true, "");
                                    // When DispatchBilling returns false, nothing is checked or
                                    // marked and no exception is raised. The transaction is then
                                    // committed below and the record stays untransferred.
                                    Logger.WriteLineHistory("Log 2", ""); if (despatchOK)
                                    {
                                        decimal logoToplam = 0;
                                        decimal logoDipIskontoToplam = 0;
                                        decimal logoToplamKdv = 0;
                                        decimal logoNetToplam = 0;
                                        decimal efaturaTutari = 0;
                                        decimal logoDipMasrafToplam = 0;
                                        decimal efaturaKdvToplami = 0;
                                        decimal efaturaNetToplam = 0;
                                        decimal difT, difID, difK, difNT;
                                        #region Hesaplamalarin Dogrulugu Denetim
                                        // The same four sums as in the object route, keyed by
                                        // refno, with the same line types and currency division.
                                        SqlCommand comm = conn.CreateCommand(); comm.CommandType = System.Data.CommandType.Text; comm.CommandText = @"select isnull((select sum(case when TRCURR = 0 then TOTAL else TOTAL / TRRATE end) from LG_#FirmaKodu#_#DonemKodu#_STLINE where INVOICEREF = " + refno + @" and LINETYPE in (0,1,3,4,8)),0)"; comm.CommandText = comm.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu).Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu); comm.Transaction = tran; logoToplam = Convert.ToDecimal(comm.ExecuteScalar()); comm.Dispose();
                                        efaturaTutari = model.LegalMonetaryTotal.LineExtensionAmount.Value;
                                        SqlCommand comm1 = conn.CreateCommand();
                                        comm1.CommandType = System.Data.CommandType.Text;
                                        comm1.CommandText = @"select isnull((select sum(case when TRCURR = 0 then TOTAL else TOTAL / TRRATE end) from LG_#FirmaKodu#_#DonemKodu#_STLINE where INVOICEREF = " + refno + @" and LINETYPE in (2)),0)";
                                        comm1.CommandText = comm1.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu).Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu);
                                        comm1.Transaction = tran;
                                        logoDipIskontoToplam = Convert.ToDecimal(comm1.ExecuteScalar());
                                        comm1.Dispose();
                                        logoDipMasrafToplam = model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(0) != null && Line.AllowanceCharges[0].Amount != null).Sum(Line => Line.AllowanceCharges[0].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(1) != null && Line.AllowanceCharges[1].Amount != null).Sum(Line => Line.AllowanceCharges[1].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(2) != null && Line.AllowanceCharges[2].Amount != null).Sum(Line => Line.AllowanceCharges[2].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(3) != null && Line.AllowanceCharges[3].Amount != null).Sum(Line => Line.AllowanceCharges[3].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(4) != null && Line.AllowanceCharges[4].Amount != null).Sum(Line => Line.AllowanceCharges[4].Amount.Value) + model.InvoiceLines.Where(Line => Line.AllowanceCharges != null && Line.AllowanceCharges.Count > 0 && Line.AllowanceCharges.ElementAtOrDefault(5) != null && Line.AllowanceCharges[5].Amount != null).Sum(Line => Line.AllowanceCharges[5].Amount.Value);
                                        var efaturatdiscountamount = model.LegalMonetaryTotal != null && model.LegalMonetaryTotal.AllowanceTotalAmount != null ? model.LegalMonetaryTotal.AllowanceTotalAmount.Value : 0.00m;
                                        var efaturatcharge = model.AllowanceCharges != null && model.AllowanceCharges.Count > 0 ? model.AllowanceCharges.Where(x => x.Amount != null).Sum(x => x.Amount.Value) : 0;
                                        //genel iskonto artı masraf toplamı
                                        if (efaturatdiscountamount > 0 && efaturatcharge > 0 && efaturatdiscountamount - efaturatcharge > 0)
                                            logoDipMasrafToplam += efaturatcharge;
                                        // As in the object route, a line-level charge sum of 0
                                        // falls back to the document's allowance total.
                                        if (logoDipMasrafToplam == 0)
                                            logoDipMasrafToplam = efaturatdiscountamount;

                                        SqlCommand comm2 = conn.CreateCommand(); comm2.CommandType = System.Data.CommandType.Text; comm2.CommandText = @"select isnull((select sum(case when TRCURR = 0 then VATAMNT else VATAMNT / TRRATE end) from LG_#FirmaKodu#_#DonemKodu#_STLINE where INVOICEREF = " + refno + @" and LINETYPE in (0,1,3,4,8)),0)"; comm2.CommandText = comm2.CommandText.Replace("#FirmaKodu#", Ayarlar.EfaturaFirmaKodu).Replace("#DonemKodu#", Ayarlar.EfaturaDonemKodu); comm2.Transaction = tran; logoToplamKdv = Convert.ToDecimal(comm2.ExecuteScalar()); comm2.Dispose();
                                        foreach (var item in model.TaxTotals)
                                        {
                                            foreach (var subtotal in item.TaxSubtotals)
                                            {
                                                if (subtotal.TaxAmount != null && subtotal.TaxCategory.TaxScheme.TaxTypeCode == VergiTipleri.kdv0015.kodu)
                                                    efaturaKdvToplami += subtotal.TaxAmount.Value;
                                            }
                                        }

                                        logoNetToplam = logoToplam - logoDipIskontoToplam + logoToplamKdv;
                                        efaturaNetToplam = model.LegalMonetaryTotal.PayableAmount.Value;
                                        difT = Math.Abs(logoToplam - efaturaTutari);
                                        difID = Math.Abs(logoDipIskontoToplam - logoDipMasrafToplam);
                                        difK = Math.Abs(logoToplamKdv - efaturaKdvToplami);
                                        difNT = Math.Abs(logoNetToplam - efaturaNetToplam);
                                        // On a mismatch a purchase invoice data object deletes
                                        // refno. The exception then rolls back this invoice's
                                        // transaction and logs the differences.
                                        if (difT > 0.05M || difID > 0.05M || difK > 0.05M || difNT > 0.05M)
                                        {
                                            var document = unityApp.NewDataObject(DataObjectType.doPurchInvoice);
                                            document.Delete(refno);
                                            throw new Exception(OrtakMethodlar.TutarHataMesaji(model.ID, difID, difT, difK, difNT));
                                        }
                                        #endregion                                        
                                        // The record is flagged and saved only after the totals
                                        // check has passed.
                                        eFatura.Erpye_Aktarildi_Mi = true;
                                        if (selveLin.Classes.Ayarlar.EfaturalarAktarildiktanSonraArsiveKaldirilsinMi)
                                        {
                                            eFatura.Arsivlendi_Mi = true;
                                        }
                                        eFatura.Islem_Yapan_Kullanicinin_Adi = Ayarlar.SessionUser.Kullanici_Adi;
                                        lanraVoEnt.SaveChanges();
                                        gonderilenFaturaIds.Add(eFatura.Id);
                                    }
                                    ifrm.Dispose();
                                }
                                else
                                {
                                    string exc = "Last Error Code : " + unityApp.GetLastError().ToString() + "\r\nLast Error String : " + unityApp.GetLastErrorString().ToString();
                                    throw new Exception(exc);
                                }
                            }
                            // The commit also runs when the XML gave no model. Such an invoice
                            // ends with an empty committed transaction and is neither counted nor
                            // marked.
                            tran.Commit();
                            tran.Dispose();
                        }
                        catch (Exception ex)
                        {
                            // Same completed-transaction guard as the other routes.
                            if (tran.Connection != null)
                                tran.Rollback();
                            tran.Dispose();
                            if (Ayarlar.ShowMessageBoxWhileInvoiceSellerSync)
                                Logger.WriteLineError(true, "Ettn Numarası : " + eFatura.Ettn_Numarasi + " -- VknTckn : " + VknTckn, ex, false);
                            else
                                Logger.WriteLineError(false, "Ettn Numarası : " + eFatura.Ettn_Numarasi + " -- VknTckn : " + VknTckn, ex, false);
                        }
                    }

                    forIslemBilgisi.SetValues("İşlem tamamlandı", 100, false);
                    MessageBox.Show("İşlem tamamlandı", Resource.Get("Info"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                catch (Exception ex)
                {
                    forIslemBilgisi.Dispose();
                    isFrmIslemBilgisiDisposable = false;
                    Logger.WriteLineError(true, Resource.Get("HaveAnError"), ex, false);
                    return;
                }
                finally
                {
                    // Disposes the progress form unless the outer catch already did, then
                    // re-enables the form and reloads the grid.
                    if (isFrmIslemBilgisiDisposable)
                        forIslemBilgisi.Dispose();
                    form.Enabled = true;
                    using (var waitingForm = new Classes.LutfenBekleyiniz("Sayfa yenileniyor, lütfen bekleyiniz...", null))
                    {
                        ucInvoiceSeller.GridiDoldur();
                    }
                }
            }
        }
        #endregion
        #region LOGO XML INDIRIM OLUSTURMA KODU
        /// <summary>
        /// Appends one discount transaction at the end of TRANSACTIONS and returns it. The node
        /// passed as outputTransaction is replaced at once, so the caller's variable ends up on the
        /// newest node. TOTAL is rounded to two places, so 7.456 becomes 7.46, and both numbers get
        /// '.' as decimal separator. DETAIL_LEVEL is 0 here, while the invoice-bottom discount uses
        /// 1. RET_COST_TYPE 1 is added for IADE invoices.
        /// </summary>
        private XmlNode XmlIndirimNodeOlustur(Invoice model, XmlNode outputTransactions, XmlDocument output, XmlNode outputTransaction, double indirimOrani, double indirimMiktari)
        {
            outputTransaction = output.CreateNode(XmlNodeType.Element, "TRANSACTION", "");
            outputTransactions.AppendChild(outputTransaction);
            Common.AddNode(output, outputTransaction, "DETAIL_LEVEL", "0"); //ok  
            Common.AddNode(output, outputTransaction, "TYPE", "2"); //ok
            Common.AddNode(output, outputTransaction, "QUANTITY", "0");  //ok
            Common.AddNode(output, outputTransaction, "BILLED", "1"); //ok
            Common.AddNode(output, outputTransaction, "TOTAL", Math.Round(indirimMiktari, 2).ToString().Replace(",", ".")); //ok
            Common.AddNode(output, outputTransaction, "DISCOUNT_RATE", indirimOrani.ToString().Replace(",", ".")); //ok 12,01'de 12 olarak geliyordu
            Common.AddNode(output, outputTransaction, "DISPATCH_NUMBER", model.ID.ToString());
            if (model.InvoiceTypeCode == FaturaTipleri.IADE.ToString())
                Common.AddNode(output, outputTransaction, "RET_COST_TYPE", "1");
            return outputTransaction;
        }
        #endregion
        #region LOGO erp'ye giriş kodu
        /// <summary>
        /// Creates an application object and logs in with the configured ERP user name, password,
        /// firm code and period code; the two codes are parsed as integers. A refused login throws
        /// the application's last error text. That and any parse failure are caught, logged without
        /// a message box and turned into a null return, which both object routes check for.
        /// </summary>
        public UnityApplication Login()
        {
            try
            {
                UnityApplication _UnityApp = new UnityApplication();

                if (_UnityApp.Login(Ayarlar.EfaturaErpKullaniciAdi, Ayarlar.EfaturaErpKullaniciSifre, Convert.ToInt32(Ayarlar.EfaturaFirmaKodu), Convert.ToInt32(Ayarlar.EfaturaDonemKodu)))
                {
                    Logger.WriteLineHistory("Logo erp'ye login başarılı...", "");
                    return _UnityApp;
                }
                else
                {
                    throw new Exception(_UnityApp.GetLastErrorString());
                }
            }
            catch (Exception ex)
            {
                Logger.WriteLineError(false, "Logo erp'ye login olunamadı!", ex, false);
            }
            return null;
        }
        #endregion

        #region GetConv1
        /// <summary>
        /// Reads CONVFACT1 for one unit name and product code by joining the item unit, unit set
        /// line and item tables of the configured firm. Each call opens and closes its own
        /// connection, outside any invoice transaction. When no row matches, ExecuteScalar returns
        /// null and Convert.ToInt32 turns that into 0, so the initial 1 is always replaced.
        /// </summary>
        public int GetConv1(string unitname, string productcode)
        {
            int conv1 = 1;

            SqlConnection conn = new SqlConnection(Ayarlar.ErpEfaturaSQLConnectionString(""));
            conn.Open();
            SqlCommand comm = conn.CreateCommand();
            comm.CommandType = CommandType.Text;
            // The firm code is concatenated into the table names, while the unit name and product
            // code are passed as parameters. A null argument is sent as DBNull, which an equality
            // test never matches, so the result is 0.
            comm.CommandText = "SELECT IT.CONVFACT1 FROM LG_" + Ayarlar.EfaturaFirmaKodu + "_ITMUNITA IT INNER JOIN LG_" + Ayarlar.EfaturaFirmaKodu + "_UNITSETL UNIT ON UNIT.LOGICALREF=IT.UNITLINEREF INNER JOIN LG_" + Ayarlar.EfaturaFirmaKodu + "_ITEMS STOK ON IT.ITEMREF=STOK.LOGICALREF WHERE UNIT.NAME=@unitname AND STOK.CODE=@productcode";
            comm.Parameters.AddWithValue("@unitname", (object)unitname ?? DBNull.Value);
            comm.Parameters.AddWithValue("@productcode", (object)productcode ?? DBNull.Value);
            conv1 = Convert.ToInt32(comm.ExecuteScalar());
            conn.Close();
            return conv1;
        }
        #endregion

        #region GetConv2
        /// <summary>
        /// Same lookup as GetConv1, but for CONVFACT2. The XML and object routes call both for
        /// every Alis line, so each such line opens two extra connections.
        /// </summary>
        public int GetConv2(string unitname, string productcode)
        {
            int conv2 = 1;

            SqlConnection conn = new SqlConnection(Ayarlar.ErpEfaturaSQLConnectionString(""));
            conn.Open();
            SqlCommand comm = conn.CreateCommand();
            comm.CommandType = CommandType.Text;
            comm.CommandText = "SELECT IT.CONVFACT2 FROM LG_" + Ayarlar.EfaturaFirmaKodu + "_ITMUNITA IT INNER JOIN LG_" + Ayarlar.EfaturaFirmaKodu + "_UNITSETL UNIT ON UNIT.LOGICALREF=IT.UNITLINEREF INNER JOIN LG_" + Ayarlar.EfaturaFirmaKodu + "_ITEMS STOK ON IT.ITEMREF=STOK.LOGICALREF WHERE UNIT.NAME=@unitname AND STOK.CODE=@productcode";
            comm.Parameters.AddWithValue("@unitname", (object)unitname ?? DBNull.Value);
            comm.Parameters.AddWithValue("@productcode", (object)productcode ?? DBNull.Value);
            conv2 = Convert.ToInt32(comm.ExecuteScalar());
            conn.Close();
            return conv2;
        }
        #endregion
        #endregion
    }
}
