/*
 * Edits the device list in place: each add or remove changes Settings.Devices at once.
 */
using System;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Список устройств (сканеров); изменяет Program.Logic.Settings.Devices на месте
	/// </summary>
	public partial class frmScannerSettings : Form
	{
		public frmScannerSettings()
		{
			InitializeComponent();
			_list.Items.AddRange(Program.Logic.Settings.Devices.ToArray());
		}

		private void OnButton_Add_Click(object sender, EventArgs e)
		{
			if (String.IsNullOrEmpty(_name.Text)) return;

			// The name goes through XElement and back, so characters such as & or < are escaped
			// and read back unchanged. An empty name is ignored above, but a name of only spaces
			// is accepted.
			ScannerDevice device = new ScannerDevice(new XElement("ScannerDevice", new XAttribute("Name", _name.Text)).ToString());
			Program.Logic.Settings.Devices.Add(device);
			_list.Items.Add(device);
			_name.Text = "";
		}

		private void OnButton_Remove_Click(object sender, EventArgs e)
		{
			ScannerDevice device = _list.SelectedItem as ScannerDevice;
			if (device == null) return;

			Program.Logic.Settings.Devices.Remove(device);
			_list.Items.Remove(device);
		}
	}
}
