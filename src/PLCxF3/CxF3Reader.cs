using System.IO;
using System.Xml.Serialization;

namespace CyreLin.PLCxF3
{
    /// <summary>
    /// Reads CxF3 documents into the generated CxF classes.
    /// </summary>
    public class CxF3Reader
    {
        /// <summary>
        /// Deserialises a CxF3 document given as text.
        /// </summary>
        /// <param name="cxf">The CxF3 document.</param>
        /// <returns>The document's CxF root.</returns>
        public CxF LoadObject(string cxf)
        {
            XmlSerializer serializer = new XmlSerializer(typeof(CxF));
            using (StringReader reader = new StringReader(cxf))
            {
                return (CxF)serializer.Deserialize(reader);
            }
        }
    }
}
