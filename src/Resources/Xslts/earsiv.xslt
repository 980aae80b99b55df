<?xml version="1.0" encoding="UTF-8"?>
<!-- Plain design: renders the UBL-TR e-Arşiv Fatura to HTML (header, parties, lines, totals). -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
  xmlns:cac="urn:oasis:names:specification:ubl:schema:xsd:CommonAggregateComponents-2"
  xmlns:cbc="urn:oasis:names:specification:ubl:schema:xsd:CommonBasicComponents-2">
  <xsl:output method="html" version="4.0" encoding="UTF-8" indent="yes"/>
  <xsl:template match="/">
    <html>
      <head>
        <meta http-equiv="Content-Type" content="text/html; charset=UTF-8"/>
        <title>e-Arşiv Fatura <xsl:value-of select="/*/cbc:ID"/></title>
        <style type="text/css">
          body { font-family: Arial, sans-serif; font-size: 11px; margin: 20px; }
          h1 { font-size: 16px; }
          table { border-collapse: collapse; width: 100%; margin-top: 8px; }
          td, th { border: 1px solid #888; padding: 3px; text-align: left; }
          th { background: #eee; }
          .sag { text-align: right; }
          .taraf { width: 50%; vertical-align: top; }
        </style>
      </head>
      <body>
        <h1>e-Arşiv Fatura</h1>
        <table>
          <tr><th>Belge No</th><td><xsl:value-of select="/*/cbc:ID"/></td>
              <th>Tarih</th><td><xsl:value-of select="/*/cbc:IssueDate"/><xsl:text> </xsl:text><xsl:value-of select="/*/cbc:IssueTime"/></td></tr>
          <tr><th>ETTN</th><td><xsl:value-of select="/*/cbc:UUID"/></td>
              <th>Senaryo / Tip</th><td><xsl:value-of select="/*/cbc:ProfileID"/><xsl:text> / </xsl:text><xsl:value-of select="/*/cbc:InvoiceTypeCode"/></td></tr>
        </table>
        <table>
          <tr>
            <td class="taraf"><b>Satıcı</b><br/><xsl:apply-templates select="/*/cac:AccountingSupplierParty/cac:Party"/></td>
            <td class="taraf"><b>Alıcı</b><br/><xsl:apply-templates select="/*/cac:AccountingCustomerParty/cac:Party"/></td>
          </tr>
        </table>
        <table>
          <tr><th>Sıra</th><th>Mal / Hizmet</th><th class="sag">Miktar</th><th class="sag">Birim Fiyat</th><th class="sag">Vergi</th><th class="sag">Tutar</th></tr>
          <xsl:for-each select="/*/cac:InvoiceLine">
            <tr>
              <td><xsl:value-of select="cbc:ID"/></td>
              <td><xsl:value-of select="cac:Item/cbc:Name"/></td>
              <td class="sag"><xsl:value-of select="cbc:InvoicedQuantity"/><xsl:text> </xsl:text><xsl:value-of select="cbc:InvoicedQuantity/@unitCode"/></td>
              <td class="sag"><xsl:value-of select="cac:Price/cbc:PriceAmount"/></td>
              <td class="sag"><xsl:for-each select="cac:TaxTotal/cac:TaxSubtotal"><xsl:value-of select="cac:TaxCategory/cac:TaxScheme/cbc:Name"/> %<xsl:value-of select="cbc:Percent"/>: <xsl:value-of select="cbc:TaxAmount"/><br/></xsl:for-each></td>
              <td class="sag"><xsl:value-of select="cbc:LineExtensionAmount"/></td>
            </tr>
          </xsl:for-each>
        </table>
        <table>
          <tr><th>Mal / Hizmet Toplam Tutarı</th><td class="sag"><xsl:value-of select="/*/cac:LegalMonetaryTotal/cbc:LineExtensionAmount"/></td></tr>
          <tr><th>Toplam İskonto</th><td class="sag"><xsl:value-of select="/*/cac:LegalMonetaryTotal/cbc:AllowanceTotalAmount"/></td></tr>
          <xsl:for-each select="/*/cac:TaxTotal/cac:TaxSubtotal">
            <tr><th>Hesaplanan <xsl:value-of select="cac:TaxCategory/cac:TaxScheme/cbc:Name"/> (%<xsl:value-of select="cbc:Percent"/>)</th><td class="sag"><xsl:value-of select="cbc:TaxAmount"/></td></tr>
          </xsl:for-each>
          <tr><th>Vergiler Dahil Toplam Tutar</th><td class="sag"><xsl:value-of select="/*/cac:LegalMonetaryTotal/cbc:TaxInclusiveAmount"/></td></tr>
          <tr><th>Ödenecek Tutar</th><td class="sag"><b><xsl:value-of select="/*/cac:LegalMonetaryTotal/cbc:PayableAmount"/><xsl:text> </xsl:text><xsl:value-of select="/*/cbc:DocumentCurrencyCode"/></b></td></tr>
        </table>
        <xsl:for-each select="/*/cbc:Note">
          <p><xsl:value-of select="."/></p>
        </xsl:for-each>
      </body>
    </html>
  </xsl:template>
  <xsl:template match="cac:Party">
    <xsl:value-of select="cac:PartyName/cbc:Name"/>
    <xsl:if test="cac:Person">
      <xsl:value-of select="cac:Person/cbc:FirstName"/><xsl:text> </xsl:text><xsl:value-of select="cac:Person/cbc:FamilyName"/>
    </xsl:if>
    <br/>
    <xsl:for-each select="cac:PartyIdentification/cbc:ID">
      <xsl:value-of select="@schemeID"/>: <xsl:value-of select="."/><br/>
    </xsl:for-each>
    <xsl:value-of select="cac:PostalAddress/cbc:StreetName"/><xsl:text> </xsl:text>
    <xsl:value-of select="cac:PostalAddress/cbc:CitySubdivisionName"/><xsl:text> / </xsl:text>
    <xsl:value-of select="cac:PostalAddress/cbc:CityName"/><br/>
    <xsl:if test="cac:PartyTaxScheme/cac:TaxScheme/cbc:Name">Vergi Dairesi: <xsl:value-of select="cac:PartyTaxScheme/cac:TaxScheme/cbc:Name"/></xsl:if>
  </xsl:template>
</xsl:stylesheet>
