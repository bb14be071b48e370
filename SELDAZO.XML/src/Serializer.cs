using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Xml.Serialization;


namespace SELDAZO.XML
{
    public class Serializer
    {

        /// <summary>
        /// Serialisiert irgendein Objekt in einen XML-String
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static string Serialize(object obj)
        {
            // A null object gives an empty string instead of an exception.
            StringWriter stringWriter = new StringWriter();
            
            if (!Object.Equals(obj, null))
            {
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                serializer.Serialize(stringWriter, obj);
            }
            
            return stringWriter.ToString();
        }

        /// <summary>
        /// Serialisiert ein Objekt in eine Datei
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="obj"></param>
        public static void SerializeToFile(string fileName, object obj)
        {
            if (!Object.Equals(obj, null))
            {
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                FileInfo file = new FileInfo(fileName);
                
                try
                {
                    // FileMode.Create overwrites any existing file.
                    using (Stream fileStream = File.Open(file.FullName, FileMode.Create))
                    {
                        serializer.Serialize(fileStream, obj);
                    }
                }
                catch (Exception ex)
                {
                    throw new Exception("Unknown error writing XML-File", ex);
                }
            }
            else
            {
                // Unlike Serialize, a null object is an error here.
                throw new Exception("Cannot Serialize: Passed Object is Null!");
            }
        }

        /// <summary>
        /// Serialisiert ein Objekt in einen DataSet
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static DataSet SerializeToDataSet(object obj)
        {
            StringWriter stringWriter = new StringWriter();
            DataSet dataSet = new DataSet();
            
            if (!Object.Equals(obj, null))
            {
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                serializer.Serialize(stringWriter, obj);

                // The DataSet infers its tables from the serialized XML. A null object returns an
                // empty DataSet.
                dataSet.ReadXml(new StringReader(stringWriter.ToString()));
            }
            
            return dataSet;
        }

        /// <summary>
        /// Deserialisiert ein XML-String in irgendein Objekt
        /// </summary>
        /// <param name="strXml"></param>
        /// <param name="objType"></param>
        /// <returns></returns>
        public static Object Deserialize(string strXml, Type objType)
        {
            XmlSerializer serializer = new XmlSerializer(objType);

            return serializer.Deserialize(new StringReader(strXml));
        }

        /// <summary>
        /// Deserialisiert ein XML-String in irgendein Objekt
        /// </summary>
        /// <param name="strXml"></param>
        /// <returns></returns>
        public static T Deserialize<T>(string strXml) where T : new()
        {
            try
            {
                // Any failure, including malformed XML or a type mismatch, gives default(T), which
                // is null for reference types. The cause is lost.
                return ((T)Serializer.Deserialize(strXml, typeof(T)));
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Deserialisiert ein XML-File von einer Url in irgendein Objekt
        /// </summary>
        /// <param name="url"></param>
        /// <param name="objType"></param>
        /// <returns></returns>
        public static Object DeserializeFromUrl(string url, Type objType)
        {
            return Serializer.DeserializeFromUrl(url, null, objType);
        }

        /// <summary>
        /// Deserialisiert ein XML-File von einer Url in irgendein Objekt
        /// </summary>
        /// <param name="url"></param>
        /// <returns></returns>
        public static T DeserializeFromUrl<T>(string url) where T : new()
        {
            try
            {
                return ((T)Serializer.DeserializeFromUrl(url, null, typeof(T)));
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Deserialisiert ein XML-File von einer Url in irgendein Objekt
        /// </summary>
        /// <param name="url"></param>
        /// <param name="cred"></param>
        /// <param name="objType"></param>
        /// <returns></returns>
        public static Object DeserializeFromUrl(string url, System.Net.ICredentials cred, Type objType)
        {
            Object retval = null;

            try
            {
                //an Request-Objekt wird die URL übergeben
                System.Net.WebRequest request = System.Net.WebRequest.Create(url);

                //ohne eigene Credentials werden die Default-Credentials verwendet
                request.UseDefaultCredentials = Object.Equals(cred, null);

                if (!Object.Equals(cred, null))
                    request.Credentials = cred;

                using (System.Net.WebResponse response = request.GetResponse())
                {
                    //der Inhalt des XML-Files wird dem XML-Serializer uebergeben
                    XmlSerializer formatter = new XmlSerializer(objType);
                    // The response stream is read inside the using block, so the stream closes
                    // once deserializing ends.
                    retval = formatter.Deserialize(response.GetResponseStream());
                }
            }
            catch (Exception ex)
            {
                // Network, HTTP and deserialization failures all arrive wrapped in this one
                // exception.
                throw new Exception("Unknown error reading XML-Url", ex);
            }

            return retval;
        }

        /// <summary>
        /// Deserialisiert ein XML-File von einer Url in irgendein Objekt
        /// </summary>
        /// <param name="url"></param>
        /// <param name="cred"></param>
        /// <returns></returns>
        public static T DeserializeFromUrl<T>(string url, System.Net.ICredentials cred) where T : new()
        {
            try
            {
                return ((T)Serializer.DeserializeFromUrl(url, cred, typeof(T)));
            }
            catch
            {
                return default(T);
            }
        }

        /// <summary>
        /// Deserialisiert ein XML-File in irgendein Objekt
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="objType"></param>
        /// <returns></returns>
        public static Object DeserializeFromFile(string fileName, Type objType)
        {
            Object retval = null;
            XmlSerializer formatter = new XmlSerializer(objType);

            FileInfo file = new FileInfo(fileName);

            try
            {
                // FileShare.ReadWrite lets the file be read while another process holds it open
                // for writing.
                using (Stream fileStream = File.Open(file.FullName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                {
                    retval = formatter.Deserialize(fileStream);
                }
            }
            catch (Exception ex)
            {
                throw new Exception("Unknown error reading XML-File", ex);
            }

            return retval;
        }

        /// <summary>
        /// Deserialisiert ein XML-File in irgendein Objekt
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static T DeserializeFromFile<T>(string fileName) where T : new()
        {
            try
            {
                // Errors from the wrapped call, including a missing file, become default(T).
                return ((T)Serializer.DeserializeFromFile(fileName, typeof(T)));
            }
            catch
            {
                return default (T);
            }
        }

        /// <summary>
        /// Konvertiert ein beliebiges Object in einen XML-Dokument
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static XmlDocument ConvertToDoc(Object obj)
        {
            StringWriter stringWriter = new StringWriter();

            if (!Object.Equals(obj, null))
            {
                XmlSerializer serializer = new XmlSerializer(obj.GetType());
                serializer.Serialize(stringWriter, obj);
            }

            // When obj is null nothing has been written, so LoadXml gets no root element and
            // throws.
            return Serializer.ConvertToDoc(stringWriter.ToString());
        }

        /// <summary>
        /// Konvertiert ein XML-String in einen XML-Dokument
        /// </summary>
        /// <param name="strXml"></param>
        /// <returns></returns>
        public static XmlDocument ConvertToDoc(string strXml)
        {
            XmlDocument doc = new XmlDocument();
            // With no resolver, external DTDs and entities are not fetched.
            doc.XmlResolver = null;
            doc.LoadXml(strXml);

            return doc;
        }
    }
}
