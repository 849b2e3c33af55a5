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
    public class DeviceIllumination
    {
        private string customTypeField;

        private EDeviceIlluminationType valueField;

        /// <remarks/>
        [XmlAttribute]
        public string CustomType
        {
            get { return customTypeField; }
            set { customTypeField = value; }
        }

        /// <remarks/>
        [XmlText]
        public EDeviceIlluminationType Value
        {
            get { return valueField; }
            set { valueField = value; }
        }
    }
}
