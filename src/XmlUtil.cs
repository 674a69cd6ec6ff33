/*
 * Provides two string helpers for XML. FormatXmlString parses text into an XmlDocument and writes
 * it back indented through an XmlTextWriter over a memory stream, returning an empty string when
 * parsing or writing fails. XmlElement wraps content in matching opening and closing tags.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;

namespace JalbeTix.DotNet
{
    class XmlUtil
    {
        public static string FormatXmlString(string xml)
        {
            string formattedXml = string.Empty;

            // XmlTextWriterを利用して、引数のxmlを整形する
            MemoryStream ms = new MemoryStream();
            XmlTextWriter xtw = new XmlTextWriter(ms, System.Text.Encoding.Unicode);
            // XmlTextWriter.FormattingにIndentedを設定することによって、
            // ネストしている要素を整形してくれる。
            xtw.Formatting = Formatting.Indented;

            XmlDocument xdoc = new XmlDocument();
            // A null resolver keeps LoadXml from resolving external resources such as DTDs.
            xdoc.XmlResolver = null;
            try
            {
                xdoc.LoadXml(xml);
                xdoc.WriteContentTo(xtw);
                xtw.Flush();
                ms.Seek(0, SeekOrigin.Begin);
                StreamReader sr = new StreamReader(ms);
                formattedXml = sr.ReadToEnd();
            }
            catch (Exception)
            {
                return string.Empty;
            }
            return formattedXml;
        }

        public static string XmlElement(string tagName, string content)
        {
            // For example, XmlElement("a", "1") gives <a>1</a>.
            return "<" + tagName + ">" + content + "</" + tagName + ">";
        }
    }
}
