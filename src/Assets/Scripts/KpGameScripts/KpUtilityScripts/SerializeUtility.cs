/*
 * Loads and saves objects as XML, and does nothing when the device type is UNITY_WEBGL.
 * Deserialize reads a UTF-8 file whose root element has a caller-given name. It returns default(T)
 * on WebGL or on any exception. Serialize is an extension method that returns the XML as a string,
 * or null on WebGL.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

public static class SerializeUtility
{
    public static T Deserialize<T>(string filePath, string xmlRootAttribute)
    {
        if (KpCommon_Functions.GetDeviceType().Equals("UNITY_WEBGL") == false)
        {
            try
            {

                XmlReaderSettings settings = new XmlReaderSettings();
                // DTDs are parsed, but with no resolver external entities are not fetched, and
                // entity expansion is capped at 10,000,000 characters.
                settings.DtdProcessing = DtdProcessing.Parse;
                settings.MaxCharactersFromEntities = 10000000L;
                settings.XmlResolver = null;

                using (StreamReader sr = new StreamReader(filePath, Encoding.UTF8))
                {
                    using (XmlReader reader = XmlReader.Create(sr, settings))
                    {

                        // The file's root element must match xmlRootAttribute; for example,
                        // "Config" expects <Config>, and any mismatch throws, gets swallowed, and
                        // yields default(T).
                        return (T)new XmlSerializer(typeof(T), new XmlRootAttribute(xmlRootAttribute)).Deserialize(reader);
                    }

                }
            }
            catch (Exception e)
            {

            }
        }
        // For a class T this is null, so a missing file, a bad document and running on WebGL all
        // look the same to callers.
        return default(T);
    }

    public static string Serialize<T>(this T toSerialize)
    {
        if (KpCommon_Functions.GetDeviceType().Equals("UNITY_WEBGL") == false)
        {
            // The serializer is built from the runtime type, not T, so a derived object is written
            // with its own members; a null argument throws here.
            XmlSerializer xml = new XmlSerializer(toSerialize.GetType());
            using (StringWriter writer = new StringWriter())
            {
                xml.Serialize(writer, toSerialize);
                return writer.ToString();
            }
        }
        else
        {
            return null;
        }
    }
}
