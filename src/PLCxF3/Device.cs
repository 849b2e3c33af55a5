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
    public class Device
    {
        private string manufacturerField;

        private string modelField;

        private string serialNumberField;

        private EDeviceClassType deviceClassField;

        private bool deviceClassFieldSpecified;

        private DeviceFilterType deviceFilterField;

        private DeviceIllumination deviceIlluminationField;

        private bool devicePolarizationField;

        private bool devicePolarizationFieldSpecified;

        /// <remarks/>
        public string Manufacturer
        {
            get { return manufacturerField; }
            set { manufacturerField = value; }
        }

        /// <remarks/>
        public string Model
        {
            get { return modelField; }
            set { modelField = value; }
        }

        /// <remarks/>
        public string SerialNumber
        {
            get { return serialNumberField; }
            set { serialNumberField = value; }
        }

        /// <remarks/>
        public EDeviceClassType DeviceClass
        {
            get { return deviceClassField; }
            set { deviceClassField = value; }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool DeviceClassSpecified
        {
            get { return deviceClassFieldSpecified; }
            set { deviceClassFieldSpecified = value; }
        }

        /// <remarks/>
        public DeviceFilterType DeviceFilter
        {
            get { return deviceFilterField; }
            set { deviceFilterField = value; }
        }

        /// <remarks/>
        public DeviceIllumination DeviceIllumination
        {
            get { return deviceIlluminationField; }
            set { deviceIlluminationField = value; }
        }

        /// <remarks/>
        public bool DevicePolarization
        {
            get { return devicePolarizationField; }
            set { devicePolarizationField = value; }
        }

        /// <remarks/>
        [XmlIgnore]
        public bool DevicePolarizationSpecified
        {
            get { return devicePolarizationFieldSpecified; }
            set { devicePolarizationFieldSpecified = value; }
        }
    }
}
