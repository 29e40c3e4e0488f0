/*
 * Helpers for files and XmlSerializer. They check, create and rename files, load and save objects
 * against XML files, load from a Unity TextAsset, and round-trip an object through a base64 string
 * of its XML. The serializing helpers each build a new XmlSerializer per call, and the class keeps
 * no state.
 */
using System;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Text;
using LuaInterface;
using UnityEngine;

public class XmlWork {

    public XmlWork() {

    }

    /// <summary>
    /// FileInfo.Exists is false both for a missing path and for a directory.
    /// </summary>
    public static bool CheckExist(string xmlPath) {
        FileInfo fi = new FileInfo(xmlPath);
        return fi.Exists;
    }

    /// <summary>
    /// File.Create truncates an existing file to zero length; the handle is closed immediately.
    /// </summary>
    public static void CreateFile(string xmlPath) {
        File.Create(xmlPath).Close();
    }

    /// <summary>
    /// Does nothing when the source file is missing; File.Move throws if a file with the new name
    /// already exists.
    /// </summary>
    public static void RenameFile(string dirPath, string fileName, string newFileName) {
        string fullPath = dirPath + "/" + fileName;
        string newFPath = dirPath + "/" + newFileName;
        if (CheckExist(fullPath)) {
            File.Move(fullPath, newFPath);
        }
    }

    /// <summary>
    /// The reader is closed even if Deserialize throws, so the file is not left open.
    /// </summary>
    public static T Load<T>(string xmlPath) {
        // A missing file throws ArgumentNullException before any reader is opened.
        if (!CheckExist(xmlPath)) {
            throw new ArgumentNullException("Path Error");
        }

        // 用当前类的反射类型读出来;这样抽成公共类
        TextReader reader = new StreamReader(xmlPath);
        XmlSerializer ser = new XmlSerializer(typeof(T));
        try {
            return (T)ser.Deserialize(reader);
        } finally {
            reader.Close();
        }
    }

    //从资源文件加载
    public static T loadXmlFromAsset<T>(TextAsset text) {
        // Deserializes the TextAsset's text in memory; with a null resolver, external DTDs and
        // entities are not fetched.
        XmlSerializer deserializer = new XmlSerializer(typeof(T));
        StringReader reader = new StringReader(text.text);
        XmlTextReader xmlReader = new XmlTextReader(reader);
        xmlReader.XmlResolver = null;
        T obj = (T)deserializer.Deserialize(xmlReader);
        reader.Close();
        xmlReader.Close();
        return obj;
    }

    public static bool CanDeserialize<T>(string xmlPath) {
        XmlTextReader xmlReader = new XmlTextReader(xmlPath);
        xmlReader.XmlResolver = null;
        XmlSerializer ser = new XmlSerializer(typeof(T));
        // XmlSerializer.CanDeserialize only checks that the root element matches what T maps to;
        // the rest of the file is not validated.
        if (ser.CanDeserialize(xmlReader)) {
            xmlReader.Close();
            return true;
        }
        xmlReader.Close();
        return false;
    }

    public static T Load<T>(string xmlPath, System.Type[] extraTypes) {
        if (!CheckExist(xmlPath)) {
            throw new ArgumentNullException("Path Error");
        }
        // 用当前类的反射类型读出来;这样抽成公共类
        TextReader reader = new StreamReader(xmlPath);
        // extraTypes lists further types the serializer must know, such as subclasses stored in
        // fields typed by a base class.
        XmlSerializer ser = new XmlSerializer(typeof(T), extraTypes);
        try {
            return (T)ser.Deserialize(reader);
        } finally {
            reader.Close();
        }
    }

    public static bool Save<T>(string xmlPath, T xmlData) {
        // Only overwrites a file that already exists; returns false for a missing file or null
        // data.
        if (!CheckExist(xmlPath) || xmlData == null) {
            return false;
        }

        TextWriter writer = new StreamWriter(xmlPath);
        XmlSerializer ser = new XmlSerializer(typeof(T));
        ser.Serialize(writer, xmlData);
        writer.Close();
        return true;
    }

    public static bool Save<T>(string xmlPath, T xmlData, System.Type[] extraTypes) {
        if (!CheckExist(xmlPath) || xmlData == null) {
            return false;
        }

        TextWriter writer = new StreamWriter(xmlPath);
        XmlSerializer ser = new XmlSerializer(typeof(T), extraTypes);
        ser.Serialize(writer, xmlData);
        writer.Close();
        return true;
    }

    public static string Convert2String<T>(T xmlData) {
        try {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            MemoryStream stream = new MemoryStream();
            XmlWriterSettings settings = new XmlWriterSettings();
            // UTF8Encoding(false) writes no byte order mark before the XML.
            settings.Encoding = new UTF8Encoding(false);
            settings.Indent = true;
            // Disposing the writer flushes it into the stream before ToArray reads the bytes.
            using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings)) {
                ser.Serialize(xmlWriter, xmlData);
            }
            return Convert.ToBase64String(stream.ToArray());
        }
        catch (Exception ex) {
            Debug.Log("error => " + ex.Message);
            return null;
        }
    }

    public static T Convert2Obj<T>(string strData) {
        try {
            XmlSerializer ser = new XmlSerializer(typeof(T));
            // FromBase64String throws on malformed input, and the catch turns that into
            // default(T), which is null for reference types.
            byte[] bytes = Convert.FromBase64String(strData);
            MemoryStream stream = new MemoryStream(bytes);
            T o = (T)ser.Deserialize(stream);
            stream.Flush();
            stream.Close();
            return o;
        }
        catch (Exception ex) {
            Debug.Log("error => " + ex.Message);
            return default(T);
        }
    }
}
