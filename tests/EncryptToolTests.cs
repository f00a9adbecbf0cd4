/*
 * Checks that EncryptTool writes the UTF-8 bytes XORed with 0x11, that Decrypt strips a leading
 * header, and that empty content creates no file.
 */
using System.IO;
using System.Linq;
using System.Text;
using EncryptionTool;
using Xunit;

public class EncryptToolTests
{
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own newly created temp
    /// file.
    /// </summary>
    private readonly string _file = Path.GetTempFileName();

    [Fact]
    public void EncryptWritesUtf8BytesXor0x11AndDecryptReadsThemBack()
    {
        EncryptTool.Encrypt("烧写器 Writer", _file);

        Assert.Equal(Encoding.UTF8.GetBytes("烧写器 Writer").Select(b => (byte)(b ^ 0x11)), File.ReadAllBytes(_file));
        Assert.Equal("烧写器 Writer", EncryptTool.Decrypt(_file));
    }

    [Fact]
    public void DecryptDropsHeader()
    {
        EncryptTool.Encrypt("cmsencodebyxxx内容", _file);

        Assert.Equal("内容", EncryptTool.Decrypt(_file));
    }

    [Fact]
    public void EmptyContentWritesNoFile()
    {
        // GetTempFileName has already created the file, so it must be removed first or the Exists
        // check would pass trivially.
        File.Delete(_file);
        EncryptTool.Encrypt("", _file);

        Assert.False(File.Exists(_file));
    }
}
