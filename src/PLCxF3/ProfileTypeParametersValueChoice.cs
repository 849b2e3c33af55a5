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
    public class ProfileTypeParametersValueChoice
    {
        private object itemField;

        /// <remarks/>
        [XmlElement("DoubleValue", typeof (double))]
        [XmlElement("IntegerValue", typeof (int))]
        [XmlElement("StringValue", typeof (string))]
        public object Item
        {
            get { return itemField; }
            set { itemField = value; }
        }
    }
}
