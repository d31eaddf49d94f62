<?xml version="1.0"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:param name="quantity"/>
  <xsl:template match="/">
    <products>
      <xsl:copy-of select="products/product[quantity &gt; $quantity]"/>
    </products>
  </xsl:template>
</xsl:stylesheet>
