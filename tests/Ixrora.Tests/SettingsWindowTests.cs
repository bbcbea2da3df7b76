/*
 * Drives the settings window and its dialogs through the Ui helper on an STA thread. It checks
 * that saved settings appear in the controls, that OK writes control values back to the settings
 * file and that Cancel reloads them. Each test first rebuilds the settings file from defaults with
 * SaveDefaults, then opens a new frmMain and reads its private controls by field name through
 * reflection, so renaming a control field breaks these tests. A modal dialog is handled by
 * OnDialog, which must be set up before the click that opens the dialog, because that click blocks
 * until the dialog closes. The last test uses ObjectBinder and UIStateController on bare controls,
 * with no window.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Ixrora.Ws.BrcSrv;
using Microsoft.Win32;
using Xunit;

namespace Ixrora.Tests
{
    public class SettingsWindowTests
    {
        [Fact]
        public void SavedSettingsShowAndOkSavesAndCancelReloads()
        {
            Ui.Run(() =>
            {
                // Only these four values differ from the defaults, so the balloon checkbox keeps
                // its default, which the assertions below expect to be unchecked.
                Ui.SaveDefaults(s =>
                {
                    s.AutoStartScanner = true;
                    s.PortSpeed = 19200;
                    s.CodePage = 866;
                    s.HandlerType = HandlerTypesEnum.Clipboard;
                });
                var form = Ui.Open();
                Assert.True(Ui.Get<CheckBox>(form, "_check_auto_start_scanner").Checked);
                Assert.False(Ui.Get<CheckBox>(form, "_check_show_information_baloone").Checked);
                Assert.Equal("19200", Ui.Get<ComboBox>(form, "_com_speed_list").Text);
                // The code-page text begins with the number and a space, followed by an encoding
                // name, so only that prefix is compared.
                Assert.StartsWith("866 ", Ui.Get<ComboBox>(form, "_code_page_list").Text);
                Assert.True(Ui.Get<RadioButton>(form, "_radio_clipboard").Checked);

                Ui.Get<CheckBox>(form, "_check_show_information_baloone").Checked = true;
                // The keyboard-buffer radio button is expected to be saved as
                // HandlerTypesEnum.Emulator, as the assertions after OK show.
                Ui.Get<RadioButton>(form, "_radio_keyboard_buffer").Checked = true;
                Ui.Get<ComboBox>(form, "_com_speed_list").Text = "115200";
                Ui.Click(form, "_btn_ok");
                // A separate instance reloads the file, so these assertions check what OK wrote to
                // disk rather than the shared in-memory object.
                var saved = new ApplicationSettings();
                saved.Load();
                Assert.True(saved.ShowInformationBaloone);
                Assert.Equal(HandlerTypesEnum.Emulator, saved.HandlerType);
                Assert.Equal(115200, saved.PortSpeed);

                // Set up before OnSettings is invoked, because that call shows the dialog modally
                // and returns only after Cancel is pressed. Both the shared settings object and a
                // control are changed, and after Cancel both are expected back at the saved 115200
                // and true.
                Ui.OnDialog<frmMain>(dialog =>
                {
                    Ui.Settings.PortSpeed = 300;
                    Ui.Get<CheckBox>(dialog, "_check_show_information_baloone").Checked = false;
                }, "_btn_cancel");
                // OnSettings is a private static handler, so it is reached by reflection and given
                // a null sender and empty event args.
                typeof(Program).GetMethod("OnSettings", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { null, EventArgs.Empty });
                Assert.Equal(115200, Ui.Settings.PortSpeed);
                Assert.True(Ui.Settings.ShowInformationBaloone);
            });
        }

        [Fact]
        public void WithoutAPortStartAndStopAreDisabledAndAnUnknownPortIsMarked()
        {
            Ui.Run(() =>
            {
                // The default settings have no port name, which is the case that disables Start
                // and Stop.
                Ui.SaveDefaults(s => { });
                var form = Ui.Open();
                Assert.False(Ui.Get<Button>(form, "_btn_start").Enabled);
                Assert.False(Ui.Get<Button>(form, "_btn_stop").Enabled);

                var ports = Ui.Get<ComboBox>(form, "_com_list");
                ports.Text = "COM99";
                // Pumping messages lets the combo's validation run, so the error provider holds a
                // message for the unknown port before it is read.
                Application.DoEvents();
                Assert.Equal("Неверно задано имя порта", Ui.Get<ErrorProvider>(form, "_errorProvider").GetError(ports));
                Ui.Click(form, "_btn_cancel");
            });
        }

        [Fact]
        public void DialogsCancelRestoresTheirListsAndOkKeepsThem()
        {
            Ui.Run(() =>
            {
                Ui.SaveDefaults(s =>
                {
                    // The device is built from an XML fragment and shows its Name attribute, A,
                    // through ToString.
                    s.Devices.Add(new ScannerDevice("<ScannerDevice Name=\"A\" />"));
                    s.Certificates.Add(new BarcodeEDSCertificate("C", new byte[] { 1 }));
                });
                var form = Ui.Open();

                // The same edit is used for the Cancel and the OK runs: it adds B, then selects
                // row 0 (A) and removes it, which leaves only B in the dialog's list.
                Action<frmScannerSettings> edit = dialog =>
                {
                    Ui.Get<TextBox>(dialog, "_name").Text = "B";
                    Ui.Click(dialog, "_btn_add");
                    Ui.Get<ListBox>(dialog, "_list").SelectedIndex = 0;
                    Ui.Click(dialog, "_btn_remove");
                };
                // _btn_search opens frmScannerSettings, and after Cancel the device list is
                // expected to be back to A alone.
                Ui.OnDialog(edit, "_btn_cancel");
                Ui.Click(form, "_btn_search");
                Assert.Equal(new[] { "A" }, Ui.Settings.Devices.Select(d => d.ToString()));

                Ui.OnDialog(edit, "_btn_ok");
                Ui.Click(form, "_btn_search");
                Assert.Equal(new[] { "B" }, Ui.Settings.Devices.Select(d => d.ToString()));
                // OK also saves the list, so the settings file holds B as an XML Name attribute,
                // and the main window's device combo is refilled with it.
                Assert.Contains("Name=\"B\"", System.IO.File.ReadAllText(ApplicationSettings.FileName));
                Assert.Equal(new object[] { "B" }, Ui.Get<ComboBox>(form, "_devices").Items.Cast<object>().Select(d => d.ToString()));

                // Removes the only certificate and then cancels; _btn_settings opens frmEDS, and
                // the one-byte certificate data is expected to survive.
                Ui.OnDialog<frmEDS>(dialog =>
                {
                    Ui.Get<ListBox>(dialog, "_list").SelectedIndex = 0;
                    Ui.Click(dialog, "_btn_remove");
                }, "_btn_cancel");
                Ui.Click(form, "_btn_settings");
                Assert.Equal(new byte[] { 1 }, Ui.Settings.Certificates.Single().Data);
                Ui.Click(form, "_btn_cancel");
            });
        }

        [Fact]
        public void StartWithWindowsWritesAndRemovesTheRunValue()
        {
            Ui.Run(() =>
            {
                // Saving with StartWithWindows set is expected to write a value under the current
                // user's Run key that holds a path to the program's .exe, and saving with it
                // cleared removes that value.
                Ui.SaveDefaults(s => s.StartWithWindows = true);
                using (var run = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
                    Assert.Contains(".exe", (string)run.GetValue("Ixrora.Ws.BrcSrv"));
                Ui.SaveDefaults(s => s.StartWithWindows = false);
                using (var run = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows\CurrentVersion\Run"))
                    Assert.Null(run.GetValue("Ixrora.Ws.BrcSrv"));
            });
        }

        [Fact]
        public void ErrorsShowAsATrayBalloon()
        {
            Ui.Run(() =>
            {
                Ui.SaveDefaults(s => { });
                var form = Ui.Open();
                // The handler is called directly because Start is disabled when no port is set.
                form.OnButton_Start_Click(null, EventArgs.Empty);
                Application.DoEvents();
                // The error is expected as an open form whose Text is the message about the
                // scanner's COM port being missing.
                Assert.Contains(Application.OpenForms.Cast<Form>(), f => f.Text == "Не задан COM-порт сканера");
                Ui.Click(form, "_btn_cancel");
            });
        }

        [Fact]
        public void BinderCopiesBothWaysThroughConvertersAndSkipsRefusedValues()
        {
            Ui.Run(() =>
            {
                // CurrentDeviceIndex 5 is out of range for the one-item device combo, which is how
                // a refused value is tested.
                var settings = new ApplicationSettings { PortSpeed = 19200, CodePage = 1251, CurrentDeviceIndex = 5, EncodeAsHexString = true };
                ComboBox speed = new ComboBox(), codePages = new ComboBox(), devices = new ComboBox();
                var hex = new CheckBox();
                devices.Items.Add("A");
                devices.SelectedIndex = 0;
                var binder = new ObjectBinder();
                // Each AddItem pairs a property of the type argument with a property of a control,
                // optionally through a converter. The last one binds the hex checkbox's Checked to
                // the code-page combo's Enabled, inverted.
                binder.AddItem<ApplicationSettings>("PortSpeed", "Text", speed, new IntToStringConverter());
                binder.AddItem<ApplicationSettings>("CodePage", "Text", codePages, new EncodingToStringConverter());
                binder.AddItem<ApplicationSettings>("CurrentDeviceIndex", "SelectedIndex", devices);
                binder.AddItem<ApplicationSettings>("EncodeAsHexString", "Checked", hex);
                binder.AddItem<CheckBox>("Checked", "Enabled", codePages, new InversBooleanConverter());

                // Called once with the settings and once with the checkbox, each call applying the
                // bindings declared for its own type.
                binder.UpdateTarget(settings);
                binder.UpdateTarget(hex);
                Assert.Equal("19200", speed.Text);
                Assert.Equal(new EncodingWrapper(System.Text.Encoding.GetEncoding(1251)).ToString(), codePages.Text);
                // Setting SelectedIndex to 5 on a one-item ComboBox throws
                // ArgumentOutOfRangeException, so the binder is expected to skip it and keep 0.
                Assert.Equal(0, devices.SelectedIndex);
                // EncodeAsHexString is true, and the inverting converter turns that into Enabled
                // false.
                Assert.False(codePages.Enabled);

                speed.Text = "300";
                // The converter is expected to take the leading number, 866, from the display
                // text.
                codePages.Text = "866 Cyrillic (DOS)";
                hex.Checked = false;
                binder.UpdateSource(settings);
                Assert.Equal(300, settings.PortSpeed);
                Assert.Equal(866, settings.CodePage);
                // The refused index 5 is overwritten with the combo's real index 0 on the way
                // back.
                Assert.Equal(0, settings.CurrentDeviceIndex);
                Assert.False(settings.EncodeAsHexString);

                var states = new UIStateController();
                // The NOCOM state sets Enabled to false on both listed controls when it is
                // entered.
                states.AddState("NOCOM", "Enabled", false, speed, hex);
                states.GoToState("NOCOM");
                Assert.False(speed.Enabled || hex.Enabled);
            });
        }
    }
}
