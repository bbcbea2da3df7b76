using System;
using System.Linq;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Ixrora.Ws.BrcSrv
{
	public partial class frmMain : Form
	{
		ObjectBinder _binder;
		UIStateController _states;

		bool _locked;

		public frmMain()
		{
			_binder = new ObjectBinder();
			_states = new UIStateController();
			_locked = false;


			InitializeComponent();
			this.Load += delegate
			{
				//Инициализация интерфейса
				_locked = true;

				//Контроллер состояний интерфейса
				_states.AddState("NOCOM",
					"Enabled", false,
					_btn_start,
					_btn_stop);

				//Связывание настроек
				_binder.AddItem<ApplicationSettings>(
				   "EncodeAsHexString",
				   "Checked",
				   _check_hex_string);

				// Binds a checkbox's Checked to the code page list's Enabled through an inverting
				// converter, so the list is available only while that box is unchecked;
				// UpdateUIConfig pushes _check_hex_string as a source for this reason.
				_binder.AddItem<System.Windows.Forms.CheckBox>(
				   "Checked", "Enabled", _code_page_list,
				   new InversBooleanConverter());

				// Same inverted binding for groupBox5, which holds the signature-check options.
				_binder.AddItem<System.Windows.Forms.CheckBox>(
				   "Checked", "Enabled", groupBox5,
				   new InversBooleanConverter());

				_binder.AddItem<ApplicationSettings>(
					"StartWithWindows",
					"Checked",
					_check_start_with_windows);

				_binder.AddItem<ApplicationSettings>(
				   "AutoStartScanner",
				   "Checked",
				   _check_auto_start_scanner);

				_binder.AddItem<ApplicationSettings>(
				   "ShowInformationBaloone",
				   "Checked",
				   _check_show_information_baloone);

				_binder.AddItem<ApplicationSettings>(
				   "VerifyEDS",
				   "Checked",
				   _check_verify_eds);



				_binder.AddItem<ApplicationSettings>(
				   "PortName",
				   "Text",
				   _com_list);

				_binder.AddItem<ApplicationSettings>(
				   "PortSpeed",
				   "Text",
				   _com_speed_list,
				   new IntToStringConverter());

				_binder.AddItem<ApplicationSettings>(
				   "CodePage",
				   "Text",
				   _code_page_list,
				   new EncodingToStringConverter());


				_binder.AddItem<ApplicationSettings>(
					"CurrentDeviceIndex",
					"SelectedIndex",
					_devices);


				_binder.AddItem<ApplicationLogic>(
				   "IsOpen",
				   "Enabled",
				   _btn_stop);

				_binder.AddItem<ApplicationLogic>(
				   "IsOpen",
				   "Enabled",
				   _btn_start,
				   new InversBooleanConverter());


				//Заполнить список устройств
				_devices.Items.AddRange(Program.Logic.Settings.Devices.ToArray());
				// Applies the saved device index only when it falls inside the filled list; an
				// out-of-range or negative index leaves nothing selected instead of throwing.
				if ((_devices.Items.Count > 0) &&
					(Program.Logic.Settings.CurrentDeviceIndex <= _devices.Items.Count - 1) &&
					(Program.Logic.Settings.CurrentDeviceIndex >= 0))
					_devices.SelectedIndex = Program.Logic.Settings.CurrentDeviceIndex;

				//Инициализация список скоростей порта
				_com_speed_list.Items.AddRange(new string[]{
				"75","110","150","300","600",
				"1200","1800","2400","4800",
				"7200","9600","14400","19200",
				"38400","115200"
			});

				//Заполнить список кодировок
				// Lists every encoding the runtime reports, each resolved by code page and wrapped
				// so the combo box can show it; the bound CodePage setting is converted to and
				// from this text through EncodingToStringConverter.
				_code_page_list.Items.AddRange((from c in Encoding.GetEncodings() select new EncodingWrapper(Encoding.GetEncoding(c.CodePage))).ToArray());

				//Инициализация список COM-портов
				PopulateCOMList();

				//Обновление интерфейса
				UpdateUIConfig();

				//Попытка конфигурировать COM-порт
				if (_com_list.Items.Cast<string>().Where(p => p.ToLower() == Program.Logic.Settings.PortName.ToLower()).Count() > 0)
				{
					_com_list.SelectedItem = Program.Logic.Settings.PortName;
				}

				//Выбрать Тип обработки
				switch (Program.Logic.Settings.HandlerType)
				{
					case HandlerTypesEnum.Ws:
						_radio_active_window.Checked = true;
						break;
					case HandlerTypesEnum.Clipboard:
						_radio_clipboard.Checked = true;
						break;
					case HandlerTypesEnum.OwnWindow:
						_radio_own_window.Checked = true;
						break;
					case HandlerTypesEnum.Emulator:
						_radio_keyboard_buffer.Checked = true;
						break;
				}

				//Проверить наличие COM-порта
				if (String.IsNullOrEmpty(Program.Logic.Settings.PortName))
					_states.GoToState("NOCOM");

				//обновление интерфейса
				_locked = false;
			};
		}

		private void UpdateUIConfig()
		{
			_binder.UpdateTarget(Program.Logic.Settings);
			_binder.UpdateTarget(Program.Logic);

			// _check_hex_string is a binding source as well as a target, so it is pushed after the settings
			// to refresh the controls that depend on its Checked state.
			_binder.UpdateTarget(_check_hex_string);
		}

		private void UpdateConfig()
		{
			//Обновление конфигурации
			// Validating срабатывает и при закрытии окна: после отмены форма не переносится в
			// перечитанные настройки
			if (DialogResult == System.Windows.Forms.DialogResult.Cancel) return;
			try
			{
				// Copies control values into the settings before the radio buttons are read; the
				// last checked radio wins, and if none is checked HandlerType keeps its previous
				// value.
				_binder.UpdateSource(Program.Logic.Settings);

				if (_radio_active_window.Checked) Program.Logic.Settings.HandlerType = HandlerTypesEnum.Ws;
				if (_radio_clipboard.Checked) Program.Logic.Settings.HandlerType = HandlerTypesEnum.Clipboard;
				if (_radio_own_window.Checked) Program.Logic.Settings.HandlerType = HandlerTypesEnum.OwnWindow;
				if (_radio_keyboard_buffer.Checked) Program.Logic.Settings.HandlerType = HandlerTypesEnum.Emulator;

				// Сохраняется только по OK; правки из Validating остаются в памяти до OK или отмены
				if (DialogResult == System.Windows.Forms.DialogResult.OK)
					Program.Logic.Settings.Save();
			}
			catch (Exception error)
			{
				Program.ShowErrorBaloone(error, 5000);
			}

		}

		private void PopulateCOMList()
		{
			_com_list.Items.Clear();
			_com_list.Items.AddRange(System.IO.Ports.SerialPort.GetPortNames());

			//Попытка конфигурировать COM-порт
			if (_com_list.Items.Cast<string>().Where(p => p.ToLower() == Program.Logic.Settings.PortName.ToLower()).Count() > 0)
			{
				_com_list.SelectedItem = Program.Logic.Settings.PortName;
			}
		}

		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			// OK writes the form into the settings and saves them; Cancel reloads from storage to
			// drop edits that Validating handlers have already written into the in-memory
			// settings.
			if (DialogResult == System.Windows.Forms.DialogResult.OK)
			{
				UpdateConfig();
			}

			if (DialogResult == System.Windows.Forms.DialogResult.Cancel)
			{
				try
				{
					Program.Logic.Settings.Load();
				}
				catch (Exception error)
				{
					Program.ShowErrorBaloone(error, 5000);
				}
			}
		}

		private void OnCOMList_DropDown(object sender, EventArgs e)
		{
			_errorProvider.SetError(sender as Control, null);
			PopulateCOMList();
		}

		private void OnButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		public void SetBarcodeData(String Data)
		{
			Action action = new Action(() =>
			{
				_test_box.Text = Data;
			});

			// Called from outside the UI thread, so the update is marshalled with BeginInvoke;
			// data arriving before the window handle exists is dropped.
			if (IsHandleCreated)
				this.BeginInvoke(action);
		}

		public void SetBarcodeData(byte[] Data)
		{
			Action action = new Action(() =>
			{
				// Decodes with the currently configured code page each time, so a change of
				// encoding applies to the next scan without reopening.
				Encoding encoding = Encoding.GetEncoding(Program.Logic.Settings.CodePage);
				_test_box.Text = encoding.GetString(Data);
			});

			if (IsHandleCreated)
				this.BeginInvoke(action);
		}

		private void OnButton_DeviceSettings_Click(object sender, EventArgs e)
		{
			//Сохранить набор и в случае нажатия отмены в диалоге - восстановить. глупо - но это единственный способ нормально отменить диалог.
			XElement devices = new XElement("BarcodeDeviceList",
				Program.Logic.Settings.Devices.Select(d => d.Save()).ToArray());

			frmScannerSettings diag = new frmScannerSettings();

			if (diag.ShowDialog() == DialogResult.Cancel)
			{
				// On Cancel the device list is rebuilt from the snapshot taken before the dialog,
				// because the dialog edits the shared list in place.
				XElementEx saved = (XElementEx)devices;
				Program.Logic.Settings.Devices.Clear();
				saved.ForEach("ScannerDevice", device =>
				{
					Program.Logic.Settings.Devices.Add(new ScannerDevice(device.ToString()));
				});
			}
			else
			{
				//сохранить все
				Program.Logic.Settings.Save();

				//обновить интерфейс
				UpdateUIConfig();

				//обновить список
				_devices.Items.Clear();
				_devices.Items.AddRange(Program.Logic.Settings.Devices.ToArray());

				//восстановить выбраный
				if ((_devices.Items.Count > 0) &&
					(Program.Logic.Settings.CurrentDeviceIndex <= _devices.Items.Count - 1) &&
					(Program.Logic.Settings.CurrentDeviceIndex >= 0))
					_devices.SelectedIndex = Program.Logic.Settings.CurrentDeviceIndex;
				else if ((Program.Logic.Settings.CurrentDeviceIndex >= 0) &&
					(Program.Logic.Settings.CurrentDeviceIndex >= _devices.Items.Count))
				{
					Program.Logic.Settings.CurrentDeviceIndex = 0;
				}
			}
			diag.Dispose();
		}

		private void OnComPort_TextChanged(object sender, EventArgs e)
		{
			// The port name must match an entry exactly; ValidateChildren runs first so other
			// controls commit before the error mark is set.
			if (!_com_list.Items.Contains(_com_list.Text))
			{
				this.ValidateChildren();
				_errorProvider.SetError(sender as Control, "Неверно задано имя порта");
				return;
			}

			_errorProvider.SetError(sender as Control, null);
		}

		private void OnComPort_Validating(object sender, CancelEventArgs e)
		{
			if (!_com_list.Items.Contains(_com_list.Text))
			{
				// An empty port name is allowed and clears the error, but disables Start and Stop
				// through the NOCOM state; a non-empty unknown name also keeps focus by cancelling
				// validation.
				if (String.IsNullOrEmpty(_com_list.Text))
				{
					_states.GoToState("NOCOM");

					_errorProvider.SetError(sender as Control, null);

				}
				else
				{
					_states.GoToState("NOCOM");
					e.Cancel = true;

					_errorProvider.SetError(sender as Control, "Неверно задано имя порта");
				}
			}
			else
			{
				// A valid port writes the whole form into the settings at once, then refreshes the
				// controls from them.
				UpdateConfig();
				_errorProvider.SetError(sender as Control, null);
				UpdateUIConfig();
			}
		}

		private void OnComPortSpeed_TextChanged(object sender, EventArgs e)
		{
			if (!_com_speed_list.Items.Contains(_com_speed_list.Text))
			{
				_errorProvider.SetError(sender as Control, "Неверно задана скорость порта");
				return;
			}

			_errorProvider.SetError(sender as Control, null);
		}

		private void OnComPortSpeed_Validating(object sender, CancelEventArgs e)
		{
			if (!_com_speed_list.Items.Contains(_com_speed_list.Text))
			{
				// An empty speed is accepted without saving; any text not in the fixed speed list
				// keeps focus until corrected.
				if (String.IsNullOrEmpty(_com_speed_list.Text))
				{
					_errorProvider.SetError(sender as Control, null);

				}
				else
				{
					e.Cancel = true;
					_errorProvider.SetError(sender as Control, "Неверно задана скорость порта");
				}
			}
			else
			{
				UpdateConfig();
				_errorProvider.SetError(sender as Control, null);
				UpdateUIConfig();
			}
		}

		public void OnButton_Start_Click(object sender, EventArgs e)
		{
			try
			{
				// Settings are saved before opening so the port opens with what the form shows;
				// any failure is shown as a balloon and the buttons keep their previous state.
				UpdateConfig();
				Program.Logic.Settings.Save();
				Program.Logic.OpenPort();
				UpdateUIConfig();
			}
			catch (Exception error)
			{
				Program.ShowErrorBaloone(error, 5000);
			}
		}

		public void OnButton_Stop_Click(object sender, EventArgs e)
		{
			try
			{
				Program.Logic.ClosePort();
				UpdateUIConfig();
			}
			catch (Exception error)
			{
				Program.ShowErrorBaloone(error, 5000);
			}
		}

		private void OnButton_EDSSettings_Click(object sender, EventArgs e)
		{
			//Сохранить набор и в случае нажатия отмены в диалоге - восстановить. глупо - но это единственный способ нормально отменить диалог.
			XElementEx certs = (XElementEx)
				new XElement(@"Certificates",
				Program.Logic.Settings.Certificates.Select(c => c.Save()).ToArray());

			frmEDS diag = new frmEDS();

			if (diag.ShowDialog(this) == System.Windows.Forms.DialogResult.Cancel)
			{
				Program.Logic.Settings.Certificates.Clear();
				certs.ForEach("BarcodeEDSCertificate", certificate =>
				{
					Program.Logic.Settings.Certificates.Add(new BarcodeEDSCertificate((XElementEx)certificate));
				});
			}
			else
			{
				Program.Logic.Settings.Save();
			}
			diag.Dispose();

		}

		private void OnCheckedChanged(object sender, EventArgs e)
		{
			// _locked suppresses validation while Load fills lists and sets initial values, which
			// would otherwise trigger saves mid-setup.
			if (_locked) return;
			this.ValidateChildren();
		}

		private void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			if (_locked) return;
			this.ValidateChildren();
		}
	}
}
