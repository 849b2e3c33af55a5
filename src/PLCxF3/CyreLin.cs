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
    [XmlType(AnonymousType = true, Namespace = "http://colorexchangeformat.com/CxF3-CyreLin_V1")]
    [XmlRoot(Namespace = "http://colorexchangeformat.com/CxF3-CyreLin_V1", IsNullable = false)]
    public class CyreLin
    {
        private CyreLinPLLibrary pLLibraryField;

        /// <remarks/>
        public CyreLinPLLibrary PLLibrary
        {
            get { return pLLibraryField; }
            set { pLLibraryField = value; }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.1")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://colorexchangeformat.com/CxF3-CyreLin_V1")]
    public class CyreLinPLLibrary
    {
        private CyreLinPLLibraryPLColor[] pLColorField;

        /// <remarks/>
        [XmlElement("PLColor")]
        public CyreLinPLLibraryPLColor[] PLColor
        {
            get { return pLColorField; }
            set { pLColorField = value; }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.1")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://colorexchangeformat.com/CxF3-CyreLin_V1")]
    public class CyreLinPLLibraryPLColor
    {
        private string revisionField;

        private CyreLinPLLibraryPLColorSubstrate substrateField;

        private string refField;

        /// <remarks/>
        [XmlElement(DataType = "integer")]
        public string Revision
        {
            get { return revisionField; }
            set { revisionField = value; }
        }

        /// <remarks/>
        public CyreLinPLLibraryPLColorSubstrate Substrate
        {
            get { return substrateField; }
            set { substrateField = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public string @ref
        {
            get { return refField; }
            set { refField = value; }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.1")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://colorexchangeformat.com/CxF3-CyreLin_V1")]
    public class CyreLinPLLibraryPLColorSubstrate
    {
        private string nameField;

        /// <remarks/>
        [XmlAttribute]
        public string name
        {
            get { return nameField; }
            set { nameField = value; }
        }
    }
}
