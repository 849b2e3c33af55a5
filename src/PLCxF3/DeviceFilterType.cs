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
    [XmlType(Namespace = "http://colorexchangeformat.com/CxF3-core")]
    [XmlRoot("DeviceFilter", Namespace = "http://colorexchangeformat.com/CxF3-core", IsNullable = false)]
    public class DeviceFilterType
    {
        private string filterDescriptionField;

        private double filterPositionField;

        private bool filterPositionFieldSpecified;

        private EFilterType valueField;

        /// <remarks/>
        [XmlAttribute]
        public string FilterDescription
        {
            get { return filterDescriptionField; }
            set { filterDescriptionField = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public double FilterPosition
        {
            get { return filterPositionField; }
            set { filterPositionField = value; }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool FilterPositionSpecified
        {
            get { return filterPositionFieldSpecified; }
            set { filterPositionFieldSpecified = value; }
        }

        /// <remarks/>
        [XmlText]
        public EFilterType Value
        {
            get { return valueField; }
            set { valueField = value; }
        }
    }
}
