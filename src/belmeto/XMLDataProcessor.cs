/*
 * Singleton wrapper around one XmlDocument. ReadXml loads the config, and the getters then query
 * it with XPath, so they depend on ReadXml having run.
 */
using System.Collections.Generic;
using System.Xml;

namespace belmeto
{
    /// <summary>
    /// 读取 config.xml：数据库版本，以及各烧写器种类下的 MCU 名称。
    /// </summary>
    public class XMLDataProcessor
    {
        public static readonly XMLDataProcessor Instance = new XMLDataProcessor();

        private readonly XmlDocument _document = new XmlDocument();

        public void ReadXml(string path)
        {
            _document.Load(path);
        }

        public string GetDatabaseVersion()
        {
            // If there is no DatabaseVersion node, SelectSingleNode returns null and InnerText
            // throws a NullReferenceException.
            return _document.SelectSingleNode("/Config/DatabaseVersion").InnerText;
        }

        public List<string> GetMcuNameList(WriterType writerType)
        {
            List<string> names = new List<string>();
            // The enum is formatted by name, so WriterType.Standard gives
            // Writer[@Type='Standard']/Mcu. If nothing matches, the method returns an empty list.
            foreach (XmlNode node in _document.SelectNodes(string.Format("/Config/Writer[@Type='{0}']/Mcu", writerType)))
            {
                names.Add(node.InnerText);
            }
            return names;
        }
    }
}
