using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;

namespace CyreLin.PLCxF3
{
    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.1")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://colorexchangeformat.com/CxF3-core")]
    [XmlRoot(Namespace = "http://colorexchangeformat.com/CxF3-core", IsNullable = false)]
    public class ColorValues
    {
        private object[] itemsField;

        /// <remarks/>
        [XmlElement("ColorAdobeRGB", typeof (ColorAdobeRGB))]
        [XmlElement("ColorCIELCh", typeof (ColorCIELCh))]
        [XmlElement("ColorCIELab", typeof (ColorCIELab))]
        [XmlElement("ColorCIELuv", typeof (ColorCIELuv))]
        [XmlElement("ColorCIEXYZ", typeof (ColorCIEXYZ))]
        [XmlElement("ColorCIExyY", typeof (ColorCIExyY))]
        [XmlElement("ColorDensity", typeof (ColorDensity))]
        [XmlElement("ColorEmissiveCIEXYZ", typeof (ColorEmissiveCIEXYZ))]
        [XmlElement("ColorEmissiveCIExyY", typeof (ColorEmissiveCIExyY))]
        [XmlElement("ColorSRGB", typeof (ColorSRGB))]
        [XmlElement("CustomColorSpace", typeof (CustomColorSpace))]
        [XmlElement("CustomSpectrum", typeof (CustomSpectrum))]
        [XmlElement("EmissiveSpectrum", typeof (EmissiveSpectrum))]
        [XmlElement("PrivateColorValues", typeof (PrivateColorValues))]
        [XmlElement("PrivateSpectrum", typeof (PrivateSpectrum))]
        [XmlElement("ReflectanceSpectrum", typeof (ReflectanceSpectrum))]
        [XmlElement("TransmittanceSpectrum", typeof (TransmittanceSpectrum))]
        public object[] Items
        {
            get { return itemsField; }
            set { itemsField = value; }
        }
    }
}
