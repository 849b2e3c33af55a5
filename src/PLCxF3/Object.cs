using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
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
    public class Object
    {
        private object[] colorValuesField;

        private string objectTypeField;

        private string nameField;

        private string idField;

        private string gUIDField;

        /// <remarks/>
        [XmlArrayItem("ColorAdobeRGB", typeof (ColorAdobeRGB), IsNullable = false)]
        [XmlArrayItem("ColorCIELCh", typeof (ColorCIELCh), IsNullable = false)]
        [XmlArrayItem("ColorCIELab", typeof (ColorCIELab), IsNullable = false)]
        [XmlArrayItem("ColorCIELuv", typeof (ColorCIELuv), IsNullable = false)]
        [XmlArrayItem("ColorCIEXYZ", typeof (ColorCIEXYZ), IsNullable = false)]
        [XmlArrayItem("ColorCIExyY", typeof (ColorCIExyY), IsNullable = false)]
        [XmlArrayItem("ColorDensity", typeof (ColorDensity), IsNullable = false)]
        [XmlArrayItem("ColorEmissiveCIEXYZ", typeof (ColorEmissiveCIEXYZ), IsNullable = false)]
        [XmlArrayItem("ColorEmissiveCIExyY", typeof (ColorEmissiveCIExyY), IsNullable = false)]
        [XmlArrayItem("ColorSRGB", typeof (ColorSRGB), IsNullable = false)]
        [XmlArrayItem("CustomColorSpace", typeof (CustomColorSpace), IsNullable = false)]
        [XmlArrayItem("CustomSpectrum", typeof (CustomSpectrum), IsNullable = false)]
        [XmlArrayItem("EmissiveSpectrum", typeof (EmissiveSpectrum), IsNullable = false)]
        [XmlArrayItem("PrivateColorValues", typeof (PrivateColorValues), IsNullable = false)]
        [XmlArrayItem("PrivateSpectrum", typeof (PrivateSpectrum), IsNullable = false)]
        [XmlArrayItem("ReflectanceSpectrum", typeof (ReflectanceSpectrum), IsNullable = false)]
        [XmlArrayItem("TransmittanceSpectrum", typeof (TransmittanceSpectrum), IsNullable = false)]
        public object[] ColorValues
        {
            get { return colorValuesField; }
            set { colorValuesField = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public string ObjectType
        {
            get { return objectTypeField; }
            set { objectTypeField = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public string Name
        {
            get { return nameField; }
            set { nameField = value; }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "ID")]
        public string Id
        {
            get { return idField; }
            set { idField = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public string GUID
        {
            get { return gUIDField; }
            set { gUIDField = value; }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.1")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://colorexchangeformat.com/CxF3-core")]
    [XmlRoot(Namespace = "http://colorexchangeformat.com/CxF3-core", IsNullable = false)]
    public class ReflectanceSpectrum
    {
        private string colorSpecificationField;

        private string textField;

        /// <remarks/>
        [XmlAttribute(DataType = "IDREF")]
        public string ColorSpecification
        {
            get { return colorSpecificationField; }
            set { colorSpecificationField = value; }
        }

        /// <remarks/>
        [XmlText]
        public string Text
        {
            get { return textField; }
            set { textField = value; }
        }
    }
}
