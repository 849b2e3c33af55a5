namespace CyreLin.PLCxF3 {
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://colorexchangeformat.com/CxF3-CyreLin_V1")]
    public enum PLLibraryType {
        
        /// <remarks/>
        Library,
        
        /// <remarks/>
        Palette,
        
        /// <remarks/>
        Other,
    }
}
