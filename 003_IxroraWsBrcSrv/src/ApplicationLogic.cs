using System;
using System.IO.Ports;

namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Логика сервиса: настройки и порт сканера
	/// </summary>
	public class ApplicationLogic
	{
		SerialPort _port;

		public ApplicationLogic()
		{
			Settings = new ApplicationSettings();
			Settings.Load();
		}

		public ApplicationSettings Settings { get; private set; }

		/// <summary>
		/// Порт сканера открыт
		/// </summary>
		public bool IsOpen
		{
			get { return _port != null && _port.IsOpen; }
		}

		public void OpenPort()
		{
			if (String.IsNullOrEmpty(Settings.PortName))
				throw new InvalidOperationException("Не задан COM-порт сканера");

			ClosePort();
			_port = new SerialPort(Settings.PortName, Settings.PortSpeed);
			_port.Open();
		}

		public void ClosePort()
		{
			if (_port == null) return;
			_port.Close();
			_port = null;
		}
	}
}
