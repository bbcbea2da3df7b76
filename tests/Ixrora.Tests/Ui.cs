using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Ixrora.Ws.BrcSrv;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Ixrora.Tests
{
    /// <summary>
    /// Runs the program's forms on an STA thread, with the settings file in a temp folder.
    /// </summary>
    static class Ui
    {
        static Ui()
        {
            // The user's own settings file stays untouched.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        }

        public static ApplicationSettings Settings
        {
            get { return Program.Logic.Settings; }
        }

        /// <summary>
        /// Saves the default settings with a change.
        /// </summary>
        public static void SaveDefaults(Action<ApplicationSettings> change)
        {
            File.Delete(ApplicationSettings.FileName);
            Settings.Load();
            change(Settings);
            Settings.Save();
        }

        /// <summary>
        /// Pumps the UI thread's messages until done is true or the time is up.
        /// </summary>
        public static bool Until(Func<bool> done, int milliseconds = 5000)
        {
            for (var watch = System.Diagnostics.Stopwatch.StartNew(); watch.ElapsedMilliseconds < milliseconds; Thread.Sleep(20))
            {
                Application.DoEvents();
                if (done()) return true;
            }
            return false;
        }

        public static void Run(Action action)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try { action(); }
                catch (Exception e) { error = e; }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static frmMain Open()
        {
            var form = new frmMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Get<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// The program's tray icon.
        /// </summary>
        public static NotifyIcon TrayIcon
        {
            get { return (NotifyIcon)typeof(Program).GetField("_icon", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null); }
        }

        public static void Click(object owner, string button)
        {
            Get<Button>(owner, button).PerformClick();
            Application.DoEvents();
        }

        /// <summary>
        /// Acts on the modal dialog T as soon as it is open, then presses the dialog's button.
        /// </summary>
        public static void OnDialog<T>(Action<T> action, string button) where T : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Stop();
                action(dialog);
                Click(dialog, button);
            };
            timer.Start();
        }
    }
}
