namespace CyreLin.PLCxF3 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://colorexchangeformat.com/CxF3-core")]
    public enum ProfileTypeDirection {
        
        /// <remarks/>
        Profile_Input,
        
        /// <remarks/>
        Profile_Output,
        
        /// <remarks/>
        Profile_Both,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    public enum ESubstrateType {
        
        /// <remarks/>
        Film,
        
        /// <remarks/>
        Leather,
        
        /// <remarks/>
        Metal,
        
        /// <remarks/>
        Paint,
        
        /// <remarks/>
        Paper,
        
        /// <remarks/>
        Plastic,
        
        /// <remarks/>
        Textile,
        
        /// <remarks/>
        Tile,
        
        /// <remarks/>
        Vinyl,
        
        /// <remarks/>
        Wood,
        
        /// <remarks/>
        Other,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    public enum EDeviceIlluminationType {
        
        /// <remarks/>
        M0_Incandescent,
        
        /// <remarks/>
        M1_Daylight,
        
        /// <remarks/>
        M2_UVExcluded,
        
        /// <remarks/>
        M3_Polarized,
        
        /// <remarks/>
        Flash,
        
        /// <remarks/>
        LED,
        
        /// <remarks/>
        Ambient,
        
        /// <remarks/>
        Custom,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    public enum EDensityStatusType {
        
        /// <remarks/>
        A,
        
        /// <remarks/>
        E,
        
        /// <remarks/>
        I,
        
        /// <remarks/>
        M,
        
        /// <remarks/>
        T,
        
        /// <remarks/>
        SpectralX,
        
        /// <remarks/>
        Spectral,
        
        /// <remarks/>
        HiFi,
        
        /// <remarks/>
        Hex,
        
        /// <remarks/>
        Txp,
        
        /// <remarks/>
        Ex,
        
        /// <remarks/>
        DIN,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("DIN-NB")]
        DINNB,
        
        /// <remarks/>
        PD,
        
        /// <remarks/>
        APD,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    public enum EEmissiveModeType {
        
        /// <remarks/>
        EmissiveMode_Diffuser,
        
        /// <remarks/>
        EmissiveMode_Reflected,
        
        /// <remarks/>
        EmissiveMode_Other,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    public enum EFilterType {
        
        /// <remarks/>
        Filter_None,
        
        /// <remarks/>
        Filter_UVExcluded,
        
        /// <remarks/>
        Filter_UVD65,
        
        /// <remarks/>
        Filter_Partial,
        
        /// <remarks/>
        Filter_Custom,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    public enum ESphereType {
        
        /// <remarks/>
        Specular_Included,
        
        /// <remarks/>
        Specular_Excluded,
        
        /// <remarks/>
        Diffuse,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    [System.Xml.Serialization.XmlRootAttribute("MeasurementType", Namespace="http://colorexchangeformat.com/CxF3-core", IsNullable=false)]
    public enum ESpectrumType {
        
        /// <remarks/>
        Spectrum_Reflectance,
        
        /// <remarks/>
        Spectrum_Transmittance,
        
        /// <remarks/>
        Spectrum_TotalTransmittance,
        
        /// <remarks/>
        Spectrum_Emissive,
        
        /// <remarks/>
        Colorimetric_Reflectance,
        
        /// <remarks/>
        Colorimetric_Transmittance,
        
        /// <remarks/>
        Colorimetric_Emissive,
        
        /// <remarks/>
        Spectrum_Custom,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    [System.Xml.Serialization.XmlRootAttribute("SingleAngleConfiguration", Namespace="http://colorexchangeformat.com/CxF3-core", IsNullable=false)]
    public enum ESingleAngleConfigurationType {
        
        /// <remarks/>
        Annular,
        
        /// <remarks/>
        Uniplanar,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    public enum ETargetType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("IT8.7/1")]
        IT871,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("IT8.7/2")]
        IT872,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("IT8.7/3")]
        IT873,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("IT8.7/4")]
        IT874,
        
        /// <remarks/>
        ECI2002,
        
        /// <remarks/>
        Other,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    [System.Xml.Serialization.XmlRootAttribute("DeviceClass", Namespace="http://colorexchangeformat.com/CxF3-core", IsNullable=false)]
    public enum EDeviceClassType {
        
        /// <remarks/>
        DeviceClass_Spot,
        
        /// <remarks/>
        DeviceClass_Scanning,
        
        /// <remarks/>
        DeviceClass_Other,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    [System.Xml.Serialization.XmlRootAttribute("Method", Namespace="http://colorexchangeformat.com/CxF3-core", IsNullable=false)]
    public enum EAstmTableType {
        
        /// <remarks/>
        E308_Table5,
        
        /// <remarks/>
        E308_Table6,
        
        /// <remarks/>
        E308_1nm,
        
        /// <remarks/>
        unknown,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    public enum EDensityFilterType {
        
        /// <remarks/>
        Visual,
        
        /// <remarks/>
        Cyan,
        
        /// <remarks/>
        Magenta,
        
        /// <remarks/>
        Yellow,
        
        /// <remarks/>
        Black,
        
        /// <remarks/>
        Red,
        
        /// <remarks/>
        Green,
        
        /// <remarks/>
        Blue,
        
        /// <remarks/>
        A,
        
        /// <remarks/>
        B,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    public enum EIlluminantType {
        
        /// <remarks/>
        A,
        
        /// <remarks/>
        B,
        
        /// <remarks/>
        C,
        
        /// <remarks/>
        D50,
        
        /// <remarks/>
        D55,
        
        /// <remarks/>
        D60,
        
        /// <remarks/>
        D65,
        
        /// <remarks/>
        D75,
        
        /// <remarks/>
        E,
        
        /// <remarks/>
        F2,
        
        /// <remarks/>
        F3,
        
        /// <remarks/>
        F7,
        
        /// <remarks/>
        F9,
        
        /// <remarks/>
        F10,
        
        /// <remarks/>
        F11,
        
        /// <remarks/>
        F12,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("9300")]
        Item9300,
        
        /// <remarks/>
        TL84,
        
        /// <remarks/>
        TL83,
        
        /// <remarks/>
        UL30,
        
        /// <remarks/>
        UL35,
        
        /// <remarks/>
        UL50,
        
        /// <remarks/>
        Custom,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    public enum EObserverType {
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("2_Degree")]
        Item2_Degree,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("10_Degree")]
        Item10_Degree,
        
        /// <remarks/>
        Custom_CMF,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    [System.Xml.Serialization.XmlRootAttribute("LuminanceUnitsType", Namespace="http://colorexchangeformat.com/CxF3-core", IsNullable=false)]
    public enum ELuminanceUnits {
        
        /// <remarks/>
        normalized,
        
        /// <remarks/>
        fL,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cd/ft2")]
        cdft2,
        
        /// <remarks/>
        [System.Xml.Serialization.XmlEnumAttribute("cd/m2")]
        cdm2,
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-core")]
    public enum EFinishType {
        
        /// <remarks/>
        Coated,
        
        /// <remarks/>
        Uncoated,
        
        /// <remarks/>
        Matte,
        
        /// <remarks/>
        Polished,
        
        /// <remarks/>
        Glossy,
        
        /// <remarks/>
        Satin,
        
        /// <remarks/>
        Other,
    }
}
