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
    public class ProfileTypeProfileChoiceProfileFile
    {
        private string profileNameField;

        private byte[] valueField;

        /// <remarks/>
        [XmlAttribute]
        public string ProfileName
        {
            get { return profileNameField; }
            set { profileNameField = value; }
        }

        /// <remarks/>
        [XmlText(DataType = "base64Binary")]
        public byte[] Value
        {
            get { return valueField; }
            set { valueField = value; }
        }
    }
}
