<?xml version="1.0" encoding="utf-8"?>
<!-- Convierte los elementos del feed RSS 2.0 del blog en una lista de enlaces. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" indent="yes" />
  <xsl:template match="/">
    <ul>
      <xsl:for-each select="rss/channel/item">
        <li>
          <a href="{link}"><xsl:value-of select="title" /></a>
        </li>
      </xsl:for-each>
    </ul>
  </xsl:template>
</xsl:stylesheet>
