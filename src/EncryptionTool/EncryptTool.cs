/*
 * Writes text to a file with each UTF-8 byte XORed against one fixed key byte, and reads it back
 * the same way, since XOR with the same byte undoes itself. Decrypt also drops a fixed header
 * string when the decoded text starts with it.
 */
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace EncryptionTool
{
    public class EncryptTool
    {
        /// <summary>
        /// Key byte for both directions; changing it leaves existing files unreadable by Decrypt.
        /// </summary>
        private static readonly byte EncryptValue = 0x11;
        private static readonly string ENCODE_HEADER = "cmsencodebyxxx";
        private static readonly int ENCODE_HEADER_LEN = ENCODE_HEADER.Length;
        public static void Encrypt(string content, string destFile)
        {
            // Null or empty content returns early, so no file is created.
            if (string.IsNullOrEmpty(content))
            {
                return;
            }
            // With no destination the user picks one; cancelling leaves destFile empty, so the
            // next check returns.
            if (string.IsNullOrEmpty(destFile))
            {
                SaveFileDialog dlg = new SaveFileDialog();
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    destFile = dlg.FileName;
                }
            }
            if (string.IsNullOrEmpty(destFile))
            {
                return;
            }
            var bytes = Encoding.UTF8.GetBytes(content);
            // FileMode.Create truncates any existing file.
            using (FileStream fs = new FileStream(destFile, FileMode.Create, FileAccess.Write))
            {
                for (int i = 0; i < bytes.Length; i++)
                {                   
                    // Example: 'A' (0x41) becomes 0x50, and Decrypt turns 0x50 back into 0x41.
                    bytes[i] ^= EncryptValue;
                }
                BinaryWriter bWrite = new BinaryWriter(fs);
                try
                {
                    bWrite.Write(bytes, 0, bytes.Length);
                }
                catch (EndOfStreamException)
                {

                }
                finally
                {
                    bWrite.Close();
                }
            }

        }
        public static string Decrypt(string filePath)
        {
            var values = File.ReadAllBytes(filePath);
            for (int i = 0; i < values.Length; i++)
            {
                values[i] ^= EncryptValue;
            }
            var content = Encoding.UTF8.GetString(values);
            // The length test runs first so Substring cannot throw on text shorter than the
            // header.
            if (content.Length >= ENCODE_HEADER_LEN && content.Substring(0, ENCODE_HEADER_LEN) == ENCODE_HEADER)
            {
                content = content.Substring(ENCODE_HEADER_LEN);
            }
            return content;
        }
    }
}
