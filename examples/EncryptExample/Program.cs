/*
 * Command-line demo that encrypts the first argument into the file named by the second and prints
 * it decrypted, or passes null so EncryptTool chooses the file.
 */
using System;
using EncryptionTool;

namespace EncryptExample
{
    /// <summary>
    /// 用法：EncryptExample.exe 文本 [文件]。没有文件时由 EncryptTool 的保存对话框选择。
    /// </summary>
    static class Program
    {
        /// <summary>
        /// EncryptTool may open a Windows Forms save dialog, which needs a single-threaded
        /// apartment.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 1)
            {
                EncryptTool.Encrypt(args[0], args[1]);
                Console.WriteLine(EncryptTool.Decrypt(args[1]));
            }
            else
            {
                EncryptTool.Encrypt(args[0], null);
            }
        }
    }
}
