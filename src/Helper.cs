using System.IO;
using System.Xml.Serialization;

/// <summary>
/// Turns objects into plain XML text and back, for values kept in GPrefs.
/// </summary>
public static class Helper
{
    public static string ObjectToStr<T>(T obj)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        using (StringWriter writer = new StringWriter())
        {
            serializer.Serialize(writer, obj);
            return writer.ToString();
        }
    }

    public static T StrToObject<T>(string str)
    {
        XmlSerializer serializer = new XmlSerializer(typeof(T));
        using (StringReader reader = new StringReader(str))
        {
            return (T)serializer.Deserialize(reader);
        }
    }
}
