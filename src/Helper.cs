/*
 * Extension methods that turn any XmlSerializer-compatible object into an XML string and back;
 * Deserialize must be called with the same type the string was written from.
 */
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;
using System.IO;

public static class Helper
{
    public static string Serialize<T>(this T toSerialize)
    {
        var xmlSerializer = new XmlSerializer(typeof(T));
        var writer = new StringWriter();
        xmlSerializer.Serialize(writer, toSerialize);
        return writer.ToString();
    }

    public static T Deserialize<T>(this string toDeserialize)
    {
        var xmlSerializer = new XmlSerializer(typeof(T));
        var reader = new StringReader(toDeserialize);
        // No external resources are resolved, and only significant whitespace is passed to the
        // serializer.
        var xmlReader = new XmlTextReader(reader) { XmlResolver = null, WhitespaceHandling = WhitespaceHandling.Significant, Normalization = true };
        return (T)xmlSerializer.Deserialize(xmlReader);
    }
}
