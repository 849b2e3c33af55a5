using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace CyreLin.PLCxF3
{
    [GeneratedCode("xsd", "4.0.30319.1")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://colorexchangeformat.com/CxF3-core")]
    public class ProfileTypeParameters
    {
        private string nameField;

        private ProfileTypeParametersValueChoice valueChoiceField;

        /// <remarks/>
        public string Name
        {
            get { return nameField; }
            set { nameField = value; }
        }

        /// <remarks/>
        public ProfileTypeParametersValueChoice ValueChoice
        {
            get { return valueChoiceField; }
            set { valueChoiceField = value; }
        }
    }
}
