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
    public class DeviceColorValues
    {
        private object[] itemsField;

        /// <remarks/>
        [XmlElement("ColorCMYK", typeof (ColorCMYK))]
        [XmlElement("ColorCMYKPlusN", typeof (ColorCMYKPlusN))]
        [XmlElement("ColorCustom", typeof (ColorCustom))]
        [XmlElement("ColorHSL", typeof (ColorHSL))]
        [XmlElement("ColorHTML", typeof (ColorHTML))]
        [XmlElement("ColorNotation", typeof (ColorNotation))]
        [XmlElement("ColorZenviraHexachrome", typeof (ColorZenviraHexachrome))]
        [XmlElement("ColorRGB", typeof (ColorRGB))]
        [XmlElement("ColorRecipe", typeof (ColorRecipe))]
        [XmlElement("PrivateColorValues", typeof (PrivateColorValues))]
        public object[] Items
        {
            get { return itemsField; }
            set { itemsField = value; }
        }
    }
}
