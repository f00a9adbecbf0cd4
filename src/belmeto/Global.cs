/*
 * Holds application-wide state filled by three static loaders. The software name comes from a
 * decrypted data file, and the version and MCU names come from XMLDataProcessor.Instance, whose
 * ReadXml must run first. TarWriterType must be set before GetMcuNameList.
 */
using System.Collections.Generic;
using EncryptionTool;

namespace belmeto
{
    /// <summary>
    /// 烧写器种类，顺序与 Global.WriterTypes 一致。
    /// </summary>
    public enum WriterType
    {
        Standard
    }

    public static class Global
    {
        public static string SoftwareName;

        public static readonly string[] WriterTypes = { "标准烧写器" };

        public static WriterType TarWriterType;

        public static string DatabaseVersion;

        public static List<string> McuNameList = new List<string>();

        public static void ReadSystemInfoFile()
        {
            // The relative path resolves against the current directory, and a missing file makes
            // this throw an IOException.
            SoftwareName = EncryptTool.Decrypt(".\\data\\SystemInfo.dat");
        }

        public static void GetDatabaseVersion()
        {
            DatabaseVersion = XMLDataProcessor.Instance.GetDatabaseVersion();
        }

        public static void GetMcuNameList()
        {
            // This assigns a new list, so references taken earlier keep the old names.
            McuNameList = XMLDataProcessor.Instance.GetMcuNameList(TarWriterType);
        }
    }
}
