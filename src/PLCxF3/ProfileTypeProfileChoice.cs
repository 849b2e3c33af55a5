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
    public class ProfileTypeProfileChoice
    {
        private object itemField;

        /// <remarks/>
        [XmlElement("ProfileFile", typeof (ProfileTypeProfileChoiceProfileFile))]
        [XmlElement("ProfileURI", typeof (string), DataType = "anyURI")]
        public object Item
        {
            get { return itemField; }
            set { itemField = value; }
        }
    }
}
