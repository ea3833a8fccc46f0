<?xml version="1.0" encoding="utf-8"?>
<!-- The page SetForm shows for an act's XML (akt.xml of a .xsp): its title, units and text. Elements are
     matched by local name, so the act's own namespace and the SET namespace read alike; signatures are left out. -->
<xsl:stylesheet version="1.0" xmlns:xsl="http://www.w3.org/1999/XSL/Transform">
  <xsl:output method="html" encoding="utf-8" indent="yes"/>

  <xsl:template match="/">
    <html>
      <head>
        <title><xsl:value-of select="normalize-space((//*[local-name()='tytul'])[1])"/></title>
      </head>
      <body><xsl:apply-templates/></body>
    </html>
  </xsl:template>

  <xsl:template match="*[local-name()='Signature']"/>

  <xsl:template match="*[local-name()='metryka' or local-name()='metryczka']">
    <xsl:if test="@opis-typu">
      <h2><xsl:value-of select="normalize-space(concat(@opis-typu, ' nr ', @numer, ' ', @organ-wydajacy))"/></h2>
    </xsl:if>
    <xsl:apply-templates select="*[local-name()='tytul']"/>
  </xsl:template>

  <xsl:template match="*[local-name()='tytul']">
    <h1><xsl:apply-templates/></h1>
  </xsl:template>

  <xsl:template match="*[local-name()='ksiega' or local-name()='czesc' or local-name()='tyt' or local-name()='dzial'
                       or local-name()='rozdzial' or local-name()='zalacznik' or local-name()='zalacznik_bin']">
    <h3>
      <xsl:choose>
        <xsl:when test="local-name()='ksiega'">Księga</xsl:when>
        <xsl:when test="local-name()='czesc'">Część</xsl:when>
        <xsl:when test="local-name()='tyt'">Tytuł</xsl:when>
        <xsl:when test="local-name()='dzial'">Dział</xsl:when>
        <xsl:when test="local-name()='rozdzial'">Rozdział</xsl:when>
        <xsl:otherwise>Załącznik</xsl:otherwise>
      </xsl:choose>
      <xsl:text> </xsl:text><xsl:value-of select="@nr"/>
    </h3>
    <div><xsl:apply-templates/></div>
  </xsl:template>

  <xsl:template match="*[local-name()='artykul' or local-name()='paragraf' or local-name()='ustep' or local-name()='punkt'
                       or local-name()='litera' or local-name()='tiret']">
    <div>
      <b>
        <xsl:choose>
          <xsl:when test="local-name()='artykul'">Art. <xsl:value-of select="@nr"/>. </xsl:when>
          <xsl:when test="local-name()='paragraf'">§ <xsl:value-of select="@nr"/>. </xsl:when>
          <xsl:when test="local-name()='ustep'"><xsl:value-of select="@nr"/>. </xsl:when>
          <xsl:when test="local-name()='tiret'">– </xsl:when>
          <xsl:otherwise><xsl:value-of select="@nr"/>) </xsl:otherwise>
        </xsl:choose>
      </b>
      <xsl:apply-templates/>
    </div>
  </xsl:template>

  <xsl:template match="*[local-name()='b' or local-name()='wytluszczenie']"><b><xsl:apply-templates/></b></xsl:template>
  <xsl:template match="*[local-name()='i' or local-name()='kursywa']"><i><xsl:apply-templates/></i></xsl:template>
  <xsl:template match="*[local-name()='u' or local-name()='podkreslenie']"><u><xsl:apply-templates/></u></xsl:template>
  <xsl:template match="*[local-name()='sup' or local-name()='indeks-gorny']"><sup><xsl:apply-templates/></sup></xsl:template>
  <xsl:template match="*[local-name()='sub' or local-name()='indeks-dolny']"><sub><xsl:apply-templates/></sub></xsl:template>
  <xsl:template match="*[local-name()='nl']"><br/></xsl:template>
</xsl:stylesheet>
