<?xml version="1.0"?>
<!-- Stand-in for the XAML compiler: the partial class that it would generate for a .xaml file. -->
<xsl:stylesheet version="1.0"
    xmlns:xsl="http://www.w3.org/1999/XSL/Transform"
    xmlns:x="http://schemas.microsoft.com/winfx/2006/xaml"
    xmlns:p="http://schemas.microsoft.com/winfx/2006/xaml/presentation">

  <xsl:output method="text"/>
  <xsl:param name="file"/>

  <xsl:template match="/*">
    <xsl:value-of select="concat('// Generated from ', $file, ' by stubs/Windows/Xaml.xslt.&#10;',
      '#pragma warning disable 0169, 0649&#10;using System;&#10;using Windows.UI.Xaml;&#10;',
      'using Windows.UI.Xaml.Controls;&#10;using Windows.UI.Xaml.Shapes;&#10;&#10;',
      'namespace ', substring-before(@x:Class, '.'), '&#10;{&#10;',
      '    partial class ', substring-after(@x:Class, '.'), '&#10;    {&#10;')"/>
    <xsl:for-each select="//*[@x:Name]">
      <xsl:value-of select="concat('        private ', local-name(), ' ', @x:Name, ';&#10;')"/>
    </xsl:for-each>
    <xsl:value-of select="concat('&#10;        public void InitializeComponent()&#10;        {&#10;',
      '            Application.LoadComponent(this, new Uri(&quot;ms-appx:///', $file, '&quot;));&#10;        }&#10;')"/>
    <xsl:if test="self::p:Application">
      <xsl:value-of select="concat('&#10;        public static void Main()&#10;        {&#10;',
        '            Application.Start(p => new ', substring-after(@x:Class, '.'), '());&#10;        }&#10;')"/>
    </xsl:if>
    <xsl:value-of select="concat('    }', '&#10;}&#10;')"/>
  </xsl:template>

</xsl:stylesheet>
