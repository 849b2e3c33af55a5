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
    public class CxF
    {
        private Resources resourcesField;

        private CustomResources customResourcesField;

        /// <remarks/>
        public Resources Resources
        {
            get { return resourcesField; }
            set { resourcesField = value; }
        }

        /// <remarks/>
        public CustomResources CustomResources
        {
            get { return customResourcesField; }
            set { customResourcesField = value; }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.1")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://colorexchangeformat.com/CxF3-core")]
    [XmlRoot(Namespace = "http://colorexchangeformat.com/CxF3-core", IsNullable = false)]
    public class Resources
    {
        private Object[] objectCollectionField;

        private ColorSpecification[] colorSpecificationCollectionField;

        /// <remarks/>
        [XmlArrayItem("Object", IsNullable = false)]
        public Object[] ObjectCollection
        {
            get { return objectCollectionField; }
            set { objectCollectionField = value; }
        }

        /// <remarks/>
        [XmlArrayItem("ColorSpecification", IsNullable = false)]
        public ColorSpecification[] ColorSpecificationCollection
        {
            get { return colorSpecificationCollectionField; }
            set { colorSpecificationCollectionField = value; }
        }
    }
}
