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
    [XmlRoot("Profile", Namespace = "http://colorexchangeformat.com/CxF3-core", IsNullable = false)]
    public class ProfileType
    {
        private ProfileTypeProfileChoice profileChoiceField;

        private ProfileTypeParameters[] parametersField;

        private DateTime createdField;

        private bool createdFieldSpecified;

        private string idField;

        private ProfileTypeDirection directionField;

        /// <remarks/>
        public ProfileTypeProfileChoice ProfileChoice
        {
            get { return profileChoiceField; }
            set { profileChoiceField = value; }
        }

        /// <remarks/>
        [XmlElement("Parameters")]
        public ProfileTypeParameters[] Parameters
        {
            get { return parametersField; }
            set { parametersField = value; }
        }

        /// <remarks/>
        public DateTime Created
        {
            get { return createdField; }
            set { createdField = value; }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool CreatedSpecified
        {
            get { return createdFieldSpecified; }
            set { createdFieldSpecified = value; }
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
        public ProfileTypeDirection Direction
        {
            get { return directionField; }
            set { directionField = value; }
        }
    }
}
