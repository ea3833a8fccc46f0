using System;

namespace VELVENEX.UI.SupportServer
{
  [Serializable]
  [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.0.30319.18047")]
  [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://vendor.example/SupportService")]
  public enum AppType
  {
    VELVENEX,
    EZAP,
    VELVENEX_XML_SERVICE,
    EDU,
    BIP,
    MINERO,
    LEGISLATOR,
    SONIK
  } 
}
