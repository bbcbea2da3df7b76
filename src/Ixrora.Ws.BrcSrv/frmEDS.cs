/*
 * Lists the stored certificates and adds or removes them directly in Settings.Certificates. Each
 * change is visible to barcode checks at once, and the dialog itself does not undo changes on
 * Cancel.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Сертификаты проверки ЭЦП; изменяет Program.Logic.Settings.Certificates на месте
	/// </summary>
	public partial class frmEDS : Form
	{
		public frmEDS()
		{
			InitializeComponent();
			_list.Items.AddRange(Program.Logic.Settings.Certificates.ToArray());
		}

		private void OnButton_Add_Click(object sender, EventArgs e)
		{
			try
			{
				using (OpenFileDialog dialog = new OpenFileDialog())
				{
					dialog.Filter = "Сертификаты (*.cer;*.crt;*.der)|*.cer;*.crt;*.der|Все файлы (*.*)|*.*";
					if (dialog.ShowDialog(this) != DialogResult.OK) return;

					byte[] data = File.ReadAllBytes(dialog.FileName);
					// The whole file is kept and its subject becomes the name. A file that
					// X509Certificate cannot parse throws, ends in the error balloon and adds
					// nothing.
					BarcodeEDSCertificate certificate = new BarcodeEDSCertificate(new X509Certificate(data).Subject, data);
					Program.Logic.Settings.Certificates.Add(certificate);
					_list.Items.Add(certificate);
				}
			}
			catch (Exception error)
			{
				Program.ShowErrorBaloone(error, 5000);
			}
		}

		private void OnButton_Remove_Click(object sender, EventArgs e)
		{
			// Removal is by reference, so only the selected entry goes even if the same file was
			// added twice.
			BarcodeEDSCertificate certificate = _list.SelectedItem as BarcodeEDSCertificate;
			if (certificate == null) return;

			Program.Logic.Settings.Certificates.Remove(certificate);
			_list.Items.Remove(certificate);
		}
	}
}
