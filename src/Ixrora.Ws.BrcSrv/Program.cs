/*
 * Runs the service as a notification-area icon with no main window. Main builds the icon and its
 * menu, optionally opens the scanner port, then runs a message loop that lasts until Exit. Logic
 * loads the settings when the class is first used. _settings points to the open settings dialog,
 * so ShowBarcode can forward barcodes to it, and OnSettings keeps one dialog open at a time.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ixrora.Ws.BrcSrv
{
	static class Program
	{
		static readonly NotifyIcon _icon = new NotifyIcon();

		/// <summary>
		/// Логика сервиса (настройки загружаются при создании)
		/// </summary>
		public static readonly ApplicationLogic Logic = new ApplicationLogic();

		[STAThread]
		static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			_icon.Icon = (Icon)new ComponentResourceManager(typeof(frmMain)).GetObject("$this.Icon");
			_icon.Text = "Сервис работы со сканером штрих-кода";
			_icon.ContextMenu = new ContextMenu(new MenuItem[]
			{
				new MenuItem("Настройка", OnSettings),
				new MenuItem("Выход", OnExit)
			});
			_icon.DoubleClick += OnSettings;
			_icon.Visible = true;

			if (Logic.Settings.AutoStartScanner && !String.IsNullOrEmpty(Logic.Settings.PortName))
			{
				try
				{
					Logic.OpenPort();
				}
				catch (Exception error)
				{
					ShowErrorBaloone(error, 5000);
				}
			}

			// Run without a form keeps the loop going until Application.Exit; the BeginInvoke
			// calls from the port reader are processed by this loop.
			Application.Run();
		}

		/// <summary>
		/// Открытое окно настроек
		/// </summary>
		static frmMain _settings;

		static void OnSettings(object sender, EventArgs e)
		{
			if (_settings != null)
			{
				_settings.Activate();
				return;
			}
			using (_settings = new frmMain())
			{
				_settings.ShowDialog();
			}
			// Cleared after the dialog closes so ShowBarcode stops using the disposed form.
			_settings = null;
		}

		static void OnExit(object sender, EventArgs e)
		{
			// The port is closed first, which waits for the reader thread to stop.
			Logic.ClosePort();
			_icon.Visible = false;
			Application.Exit();
		}

		/// <summary>
		/// Прочитанный штрих-код в открытом окне настроек и во всплывающем сообщении
		/// </summary>
		public static void ShowBarcode(byte[] data, string text)
		{
			if (_settings != null)
			{
				if (Logic.Settings.EncodeAsHexString)
					_settings.SetBarcodeData(text);
				else
					_settings.SetBarcodeData(data);
			}
			if (Logic.Settings.ShowInformationBaloone)
				_icon.ShowBalloonTip(3000, "Штрих-код", text, ToolTipIcon.Info);
		}

		/// <summary>
		/// Сообщение об ошибке во всплывающей подсказке значка
		/// </summary>
		public static void ShowErrorBaloone(Exception error, int timeout)
		{
			_icon.ShowBalloonTip(timeout, "Ошибка", error.Message, ToolTipIcon.Error);
		}
	}
}
