<?xml version="1.0"?>
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:tax="http://www.foo.com" exclude-result-prefixes="tax">
  <xsl:template match="/">
    <products>
      <xsl:for-each select="products/product">
        <product name="{name}" cost="{tax:ComputeShippingCost(string(price))}"/>
      </xsl:for-each>
    </products>
  </xsl:template>
</xsl:stylesheet>
