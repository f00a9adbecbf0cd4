/*
 * Tests Global, XMLDataProcessor, Logger and FrmMain, which share static state. Some tests change
 * the current directory, so relative paths like .\data and .\log resolve inside a chosen folder.
 * InDirectory switches to that folder and restores the old one afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using belmeto;
using Xunit;

// One class, so that the tests that change the current directory or Global run one at a time.
public class WriterTests
{
    /// <summary>
    /// The finally block restores the old directory even when the action throws, so later tests
    /// still see the original directory.
    /// </summary>
    private static void InDirectory(string directory, Action action)
    {
        string old = Directory.GetCurrentDirectory();
        Directory.CreateDirectory(directory);
        Directory.SetCurrentDirectory(directory);
        try
        {
            action();
        }
        finally
        {
            Directory.SetCurrentDirectory(old);
        }
    }

    private static string NewTempDirectory()
    {
        // This only builds a unique path; InDirectory creates the folder.
        return Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
    }

    [Fact]
    public void ReadSystemInfoFileSetsSoftwareNameAndThrowsWhenMissing()
    {
        // This expects data\SystemInfo.dat to be deployed alongside the test binaries.
        InDirectory(AppDomain.CurrentDomain.BaseDirectory, Global.ReadSystemInfoFile);
        Assert.Equal("TALDAREN Writer", Global.SoftwareName);

        // The fresh folder has no data file. ThrowsAny also accepts subclasses such as
        // FileNotFoundException and DirectoryNotFoundException.
        Assert.ThrowsAny<IOException>(() => InDirectory(NewTempDirectory(), Global.ReadSystemInfoFile));
    }

    [Fact]
    public void ConfigGivesVersionAndOnlyTheChosenWriterTypesMcus()
    {
        string config = Path.GetTempFileName();
        // The MCU under the Other writer must not appear in the list for Standard.
        File.WriteAllText(config, "<Config><DatabaseVersion>2.1</DatabaseVersion><Writer Type='Other'><Mcu>X</Mcu></Writer>"
            + "<Writer Type='Standard'><Mcu>A</Mcu><Mcu>B</Mcu></Writer></Config>");

        // The config must be loaded before the Global getters, which query the singleton document.
        XMLDataProcessor.Instance.ReadXml(config);
        Global.GetDatabaseVersion();
        Global.TarWriterType = WriterType.Standard;
        Global.GetMcuNameList();

        Assert.Equal("2.1", Global.DatabaseVersion);
        Assert.Equal(new[] { "A", "B" }, Global.McuNameList);
    }

    [Fact]
    public void WriteExceptionAppendsToLogFile()
    {
        string directory = NewTempDirectory();
        InDirectory(directory, () => Logger.Instance.WriteException(new InvalidOperationException("烧写失败"), "上下文"));

        // Single also asserts that exactly one log file was created.
        string log = File.ReadAllText(Directory.GetFiles(Path.Combine(directory, "log")).Single());
        Assert.Contains("上下文", log);
        Assert.Contains("烧写失败", log);
    }

    [Fact]
    public void FrmMainListsMcuNames()
    {
        // This is set before the form is built because the constructor copies the list.
        Global.McuNameList = new[] { "A", "B" }.ToList();

        using (FrmMain form = new FrmMain())
        {
            Assert.Equal(Global.McuNameList, form.Controls.OfType<ListBox>().Single().Items.Cast<string>());
        }
    }
}
