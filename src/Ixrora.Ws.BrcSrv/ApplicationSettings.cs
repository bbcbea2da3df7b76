/*
 * Keeps the service settings in memory, writes them to an XML file in a subfolder of the user's
 * application-data folder, and mirrors StartWithWindows into the current user's Run registry key.
 * The constructor reads an empty root, so a new instance holds the defaults even before Load is
 * called. Load then replaces every value from the file when the file exists. Save and Read use the
 * same element names, so a saved file reads back to the same values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Win32;

namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Настройки сервиса (XML-файл в каталоге данных приложений пользователя)
	/// </summary>
	public class ApplicationSettings
	{
		const string ROOT = "ApplicationSettings";
		const string RUN_KEY = @"Software\Microsoft\Windows\CurrentVersion\Run";
		const string RUN_VALUE = "Ixrora.Ws.BrcSrv";

		public ApplicationSettings()
		{
			// The lists are created before Read because Read clears and refills these same list
			// objects rather than replacing them.
			Devices = new List<ScannerDevice>();
			Certificates = new List<BarcodeEDSCertificate>();
			Read(new XElement(ROOT));
		}

		public bool EncodeAsHexString { get; set; }
		public bool StartWithWindows { get; set; }
		public bool AutoStartScanner { get; set; }
		public bool ShowInformationBaloone { get; set; }
		public bool VerifyEDS { get; set; }
		public string PortName { get; set; }
		public int PortSpeed { get; set; }

		/// <summary>
		/// Номер кодовой страницы
		/// </summary>
		public int CodePage { get; set; }
		public int CurrentDeviceIndex { get; set; }
		public HandlerTypesEnum HandlerType { get; set; }
		public List<ScannerDevice> Devices { get; private set; }
		public List<BarcodeEDSCertificate> Certificates { get; private set; }

		/// <summary>
		/// Файл настроек
		/// </summary>
		public static string FileName
		{
			get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Ixrora", "Ixrora.Ws.BrcSrv.xml"); }
		}

		public void Save()
		{
			// The folder is created first because saving the XML into a missing folder fails.
			Directory.CreateDirectory(Path.GetDirectoryName(FileName));
			new XElement(ROOT,
				new XElement("EncodeAsHexString", EncodeAsHexString),
				new XElement("StartWithWindows", StartWithWindows),
				new XElement("AutoStartScanner", AutoStartScanner),
				new XElement("ShowInformationBaloone", ShowInformationBaloone),
				new XElement("VerifyEDS", VerifyEDS),
				new XElement("PortName", PortName ?? ""),
				new XElement("PortSpeed", PortSpeed),
				new XElement("CodePage", CodePage),
				new XElement("CurrentDeviceIndex", CurrentDeviceIndex),
				new XElement("HandlerType", HandlerType),
				new XElement("Devices", Devices.Select(d => d.Save())),
				new XElement("Certificates", Certificates.Select(c => c.Save()))).Save(FileName);

			//Запуск вместе с Windows
			using (RegistryKey run = Registry.CurrentUser.CreateSubKey(RUN_KEY))
			{
				// The executable path is quoted so a path with spaces starts as one command;
				// DeleteValue with false does not throw when the value is already absent.
				if (StartWithWindows)
					run.SetValue(RUN_VALUE, "\"" + Application.ExecutablePath + "\"");
				else
					run.DeleteValue(RUN_VALUE, false);
			}
		}

		/// <summary>
		/// Загрузка сохранённых настроек; без файла - значения по умолчанию
		/// </summary>
		public void Load()
		{
			Read(File.Exists(FileName) ? XElement.Load(FileName) : new XElement(ROOT));
		}

		void Read(XElement root)
		{
			// A missing element casts to null and takes its default. A present but malformed
			// value, such as "fast" in PortSpeed, throws FormatException.
			EncodeAsHexString = (bool?)root.Element("EncodeAsHexString") ?? false;
			StartWithWindows = (bool?)root.Element("StartWithWindows") ?? false;
			AutoStartScanner = (bool?)root.Element("AutoStartScanner") ?? false;
			ShowInformationBaloone = (bool?)root.Element("ShowInformationBaloone") ?? false;
			VerifyEDS = (bool?)root.Element("VerifyEDS") ?? false;
			PortName = (string)root.Element("PortName") ?? "";
			PortSpeed = (int?)root.Element("PortSpeed") ?? 9600;
			CodePage = (int?)root.Element("CodePage") ?? 1251;
			CurrentDeviceIndex = (int?)root.Element("CurrentDeviceIndex") ?? -1;
			// Save stores HandlerType as the enum name; an unknown name makes Enum.Parse throw
			// ArgumentException.
			HandlerType = (HandlerTypesEnum)Enum.Parse(typeof(HandlerTypesEnum), (string)root.Element("HandlerType") ?? "Ws");

			Devices.Clear();
			// Descendants finds ScannerDevice elements at any depth, not only under Devices. Each
			// one is passed as its XML text and parsed again by ScannerDevice.
			foreach (XElement device in root.Descendants("ScannerDevice"))
				Devices.Add(new ScannerDevice(device.ToString()));

			Certificates.Clear();
			foreach (XElement certificate in root.Descendants("BarcodeEDSCertificate"))
				Certificates.Add(new BarcodeEDSCertificate((XElementEx)certificate));
		}
	}
}
