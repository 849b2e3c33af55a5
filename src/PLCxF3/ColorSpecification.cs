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
    public class ColorSpecification
    {
        private TristimulusSpec tristimulusSpecField;

        private MeasurementSpec measurementSpecField;

        private string idField;

        /// <remarks/>
        public TristimulusSpec TristimulusSpec
        {
            get { return tristimulusSpecField; }
            set { tristimulusSpecField = value; }
        }

        /// <remarks/>
        public MeasurementSpec MeasurementSpec
        {
            get { return measurementSpecField; }
            set { measurementSpecField = value; }
        }

        /// <remarks/>
        [XmlAttribute(DataType = "ID")]
        public string Id
        {
            get { return idField; }
            set { idField = value; }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.1")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://colorexchangeformat.com/CxF3-core")]
    [XmlRoot(Namespace = "http://colorexchangeformat.com/CxF3-core", IsNullable = false)]
    public class TristimulusSpec
    {
        private object itemField;

        private Observer observerField;

        /// <remarks/>
        [XmlElement("Illuminant", typeof (Illuminant))]
        public object Item
        {
            get { return itemField; }
            set { itemField = value; }
        }

        /// <remarks/>
        public Observer Observer
        {
            get { return observerField; }
            set { observerField = value; }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.1")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://colorexchangeformat.com/CxF3-core")]
    [XmlRoot(Namespace = "http://colorexchangeformat.com/CxF3-core", IsNullable = false)]
    public class Illuminant
    {
        private EIlluminantType valueField;

        /// <remarks/>
        [XmlText]
        public EIlluminantType Value
        {
            get { return valueField; }
            set { valueField = value; }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.1")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://colorexchangeformat.com/CxF3-core")]
    [XmlRoot(Namespace = "http://colorexchangeformat.com/CxF3-core", IsNullable = false)]
    public class Observer
    {
        private EObserverType valueField;

        /// <remarks/>
        [XmlText]
        public EObserverType Value
        {
            get { return valueField; }
            set { valueField = value; }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.1")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://colorexchangeformat.com/CxF3-core")]
    [XmlRoot(Namespace = "http://colorexchangeformat.com/CxF3-core", IsNullable = false)]
    public class MeasurementSpec
    {
        private WavelengthRange wavelengthRangeField;

        private Device deviceField;

        /// <remarks/>
        public WavelengthRange WavelengthRange
        {
            get { return wavelengthRangeField; }
            set { wavelengthRangeField = value; }
        }

        /// <remarks/>
        public Device Device
        {
            get { return deviceField; }
            set { deviceField = value; }
        }
    }

    /// <remarks/>
    [GeneratedCode("xsd", "4.0.30319.1")]
    [Serializable]
    [DebuggerStepThrough]
    [DesignerCategory("code")]
    [XmlType(AnonymousType = true, Namespace = "http://colorexchangeformat.com/CxF3-core")]
    [XmlRoot(Namespace = "http://colorexchangeformat.com/CxF3-core", IsNullable = false)]
    public class WavelengthRange
    {
        private int startWLField;

        private int incrementField;

        /// <remarks/>
        [XmlAttribute]
        public int StartWL
        {
            get { return startWLField; }
            set { startWLField = value; }
        }

        /// <remarks/>
        [XmlAttribute]
        public int Increment
        {
            get { return incrementField; }
            set { incrementField = value; }
        }
    }
}
