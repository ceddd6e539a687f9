using System;
using System.IO;
using System.Xml.Serialization;

namespace CynoNo.Util {
    public static class Serialize {
        // The object an XML element holds (the element named after T, public fields as children); default(T) when it holds none.
        public static T FromXml<T>(string xml) {
            try {
                using (StringReader reader = new StringReader(xml)) {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
                }
            } catch (InvalidOperationException) {
                return default(T);
            }
        }
    }
}
