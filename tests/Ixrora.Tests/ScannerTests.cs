/*
 * Exercise the tray program end to end on Linux, using a socat pseudo-terminal pair as the
 * scanner's serial line: the program opens one end and each test writes bytes into the other. The
 * tests check that auto-start opens the port in a separate process and that start and stop toggle
 * the port. They also check that barcodes reach the clipboard decoded or as hex and stop after the
 * port closes, and that an open settings window shows an arriving barcode.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Ixrora.Ws.BrcSrv;
using Xunit;

namespace Ixrora.Tests
{
    /// <summary>
    /// A pseudo-terminal pair made with socat: the program opens Port, the test writes into the other end.
    /// </summary>
    sealed class ScannerPty : IDisposable
    {
        readonly Process _socat;
        readonly string _feed;

        public ScannerPty()
        {
            // A fresh random folder keeps the port links of separate runs apart.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            Port = Path.Combine(dir, "port");
            _feed = Path.Combine(dir, "feed");
            // raw with echo=0 passes bytes unchanged and sends nothing back; link= makes the two
            // symlinks used as Port and feed.
            _socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + _feed) { UseShellExecute = false });
            // Waits up to 100 x 50 ms = 5 s for both links, and goes on without failing if they
            // never appear.
            for (int i = 0; i < 100 && !(File.Exists(Port) && File.Exists(_feed)); i++) Thread.Sleep(50);
        }

        public string Port { get; private set; }

        public void Scan(byte[] data)
        {
            // Each scan is one write into the other end. It arrives at Port as one burst, which
            // the program's read pause ends as a single barcode.
            using (var feed = new FileStream(_feed, FileMode.Open, FileAccess.Write)) feed.Write(data, 0, data.Length);
        }

        public void Dispose()
        {
            _socat.Kill();
        }
    }

    public class ScannerTests
    {
        static string Run(string command, string arguments)
        {
            var process = Process.Start(new ProcessStartInfo(command, arguments) { UseShellExecute = false, RedirectStandardOutput = true });
            // Output is read to the end before WaitForExit so a full pipe cannot block the child
            // process.
            string output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            return output.Trim();
        }

        [Fact]
        public void StartOpensThePortWhenAutoStartIsSet()
        {
            using (var scanner = new ScannerPty())
            {
                Ui.SaveDefaults(s => { s.AutoStartScanner = true; s.PortName = scanner.Port; });
                // Resolved to the real pty device, because /proc fd links point at the device
                // rather than at the symlink.
                string device = Run("readlink", "-f " + scanner.Port);
                // The test's own host executable is started with the program assembly's file path,
                // so the program runs in its own process.
                var program = Process.Start(new ProcessStartInfo(Process.GetCurrentProcess().MainModule.FileName, new Uri(typeof(Program).Assembly.CodeBase).LocalPath) { UseShellExecute = false });
                try
                {
                    bool opened = false;
                    // Polls about 100 x 100 ms = 10 s, stopping early once an fd of the program
                    // links to the device or the program exits.
                    for (int i = 0; i < 100 && !opened && !program.HasExited; i++, Thread.Sleep(100))
                        opened = Run("find", "/proc/" + program.Id + "/fd -lname " + device).Length > 0;
                    Assert.True(opened);
                }
                finally
                {
                    // Killed in finally so a failed assertion does not leave the program running.
                    if (!program.HasExited) program.Kill();
                }
            }
        }

        [Fact]
        public void StartAndStopButtonsOpenAndCloseThePort()
        {
            using (var scanner = new ScannerPty())
            {
                Ui.Run(() =>
                {
                    Ui.SaveDefaults(s => s.PortName = scanner.Port);
                    var form = Ui.Open();
                    form.OnButton_Start_Click(null, EventArgs.Empty);
                    Assert.True(Program.Logic.IsOpen);
                    Assert.True(Ui.Get<Button>(form, "_btn_stop").Enabled);
                    Assert.False(Ui.Get<Button>(form, "_btn_start").Enabled);

                    Ui.Click(form, "_btn_stop");
                    Assert.False(Program.Logic.IsOpen);
                    Assert.False(Ui.Get<Button>(form, "_btn_stop").Enabled);
                    Assert.True(Ui.Get<Button>(form, "_btn_start").Enabled);
                    Ui.Click(form, "_btn_cancel");
                });
            }
        }

        [Fact]
        public void ScannedBarcodesReachTheClipboardDecodedOrAsHexUntilThePortCloses()
        {
            using (var scanner = new ScannerPty())
            {
                Ui.Run(() =>
                {
                    Ui.SaveDefaults(s => { s.PortName = scanner.Port; s.HandlerType = HandlerTypesEnum.Clipboard; s.CodePage = 1251; });
                    Program.Logic.OpenPort();
                    try
                    {
                        scanner.Scan(Encoding.GetEncoding(1251).GetBytes("Полис №1"));
                        Assert.True(Ui.Until(() => Clipboard.GetText() == "Полис №1"), Clipboard.GetText());

                        Ui.Settings.EncodeAsHexString = true;
                        scanner.Scan(new byte[] { 0xAB, 0x01, 0x7F });
                        // The bytes 0xAB, 0x01, 0x7F become "AB-01-7F" from BitConverter, and
                        // "AB017F" once the dashes are removed.
                        Assert.True(Ui.Until(() => Clipboard.GetText() == "AB017F"), Clipboard.GetText());
                    }
                    finally
                    {
                        Program.Logic.ClosePort();
                    }
                    // Written after ClosePort, so the reader thread is gone and the clipboard
                    // should keep the last hex value.
                    scanner.Scan(new byte[] { 0x31 });
                    Assert.False(Ui.Until(() => Clipboard.GetText() != "AB017F", 500));
                });
            }
        }

        [Fact]
        public void TheSettingsWindowShowsABarcodeThatArrivesWhileItIsOpen()
        {
            using (var scanner = new ScannerPty())
            {
                Ui.Run(() =>
                {
                    Ui.SaveDefaults(s => { s.PortName = scanner.Port; s.HandlerType = HandlerTypesEnum.Clipboard; s.CodePage = 866; });
                    Program.Logic.OpenPort();
                    string shown = null;
                    Ui.OnDialog<frmMain>(form =>
                    {
                        scanner.Scan(Encoding.GetEncoding(866).GetBytes("ЕНП 7700"));
                        var box = Ui.Get<RichTextBox>(form, "_test_box");
                        Ui.Until(() => box.Text != "");
                        shown = box.Text;
                    }, "_btn_cancel");
                    // OnSettings is private, so it is called by reflection. It returns only after
                    // the modal dialog closes, which is why shown is checked afterwards.
                    typeof(Program).GetMethod("OnSettings", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { null, EventArgs.Empty });
                    Program.Logic.ClosePort();
                    Assert.Equal("ЕНП 7700", shown);
                });
            }
        }
    }
}
