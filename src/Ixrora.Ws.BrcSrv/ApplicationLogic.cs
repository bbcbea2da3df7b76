using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Ixrora.Shared.Security.Services;
using Ixrora.Shared.Utils.Collections;
using Ixrora.Shared.Utils.Extensions;

namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Логика сервиса: настройки, чтение порта сканера и передача штрих-кодов
	/// </summary>
	public class ApplicationLogic
	{
		/// <summary>
		/// Пауза в поступлении данных (мс), после которой штрих-код считается прочитанным
		/// </summary>
		const int BARCODE_PAUSE = 100;

		/// <summary>
		/// Длина ЭЦП ГОСТ Р 34.10-2001 в конце штрих-кода полиса ОМС
		/// </summary>
		const int SIGNATURE_LENGTH = 64;

		SerialPort _port;
		Thread _reader;
		volatile bool _reading;

		/// <summary>
		/// Элемент потока интерфейса, через который штрих-коды передаются обработчику
		/// </summary>
		Control _invoker;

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

		/// <summary>
		/// Открыть порт сканера (вызывается из потока интерфейса)
		/// </summary>
		public void OpenPort()
		{
			if (String.IsNullOrEmpty(Settings.PortName))
				throw new InvalidOperationException("Не задан COM-порт сканера");

			ClosePort();
			_invoker = new Control();
			_invoker.CreateControl();

			_port = new SerialPort(Settings.PortName, Settings.PortSpeed);
			_port.ReadTimeout = BARCODE_PAUSE;
			_port.Open();

			//SerialPort под Mono не вызывает DataReceived - порт читается в отдельном потоке
			_reading = true;
			_reader = new Thread(ReadPort);
			_reader.IsBackground = true;
			_reader.Start();
		}

		public void ClosePort()
		{
			if (_port == null) return;
			_reading = false;
			_reader.Join();
			_port.Close();
			_port = null;
		}

		void ReadPort()
		{
			List<byte> barcode = new List<byte>();
			byte[] buffer = new byte[1024];
			while (_reading)
			{
				try
				{
					int count = _port.Read(buffer, 0, buffer.Length);
					barcode.AddRange(buffer.Take(count));
				}
				catch (TimeoutException)
				{
					//Сканер замолчал - штрих-код прочитан целиком
					if (barcode.Count == 0) continue;
					byte[] data = barcode.ToArray();
					barcode.Clear();
					_invoker.BeginInvoke(new Action(() => OnBarcode(data)));
				}
				catch (Exception error)
				{
					_invoker.BeginInvoke(new Action(() => Program.ShowErrorBaloone(error, 5000)));
					break;
				}
			}
		}

		/// <summary>
		/// Передача прочитанного штрих-кода выбранным способом
		/// </summary>
		void OnBarcode(byte[] data)
		{
			try
			{
				//В режиме HEX-STRING проверка ЭЦП недоступна (группа "Полис ОМС" отключена)
				if (Settings.VerifyEDS && !Settings.EncodeAsHexString)
					VerifyEDS(data);

				string text = Settings.EncodeAsHexString ?
					new CByte(data).ToString() :
					Encoding.GetEncoding(Settings.CodePage).GetString(data);

				switch (Settings.HandlerType)
				{
					case HandlerTypesEnum.Ws:
						SendKeys.SendWait(EscapeKeys(text));
						break;
					case HandlerTypesEnum.Emulator:
						//Посимвольно, как клавиатура
						foreach (char key in text)
							SendKeys.SendWait(EscapeKeys(key.ToString()));
						break;
					case HandlerTypesEnum.Clipboard:
						Clipboard.SetText(text);
						break;
					case HandlerTypesEnum.OwnWindow:
						MessageBox.Show(text, "Содержимое штрих-кода");
						break;
				}

				Program.ShowBarcode(data, text);
			}
			catch (Exception error)
			{
				Program.ShowErrorBaloone(error, 5000);
			}
		}

		/// <summary>
		/// Проверка ЭЦП полиса ОМС: последние 64 байта - подпись предшествующих данных,
		/// её должен подтвердить один из сохранённых сертификатов
		/// </summary>
		void VerifyEDS(byte[] data)
		{
			if (data.Length > SIGNATURE_LENGTH)
			{
				byte[] signed = data.GetRange(0, data.Length - SIGNATURE_LENGTH);
				byte[] signature = data.GetRange(data.Length - SIGNATURE_LENGTH, SIGNATURE_LENGTH);
				foreach (BarcodeEDSCertificate certificate in Settings.Certificates)
				{
					try
					{
						GOST3410SignatureVerifier.Verify(certificate.Data, signed, signature);
						return;
					}
					catch (GOST3410SignatureException)
					{
						//Проверить следующим сертификатом
					}
				}
			}
			throw new GOST3410SignatureException("ЭЦП штрих-кода не подтверждена ни одним сертификатом");
		}

		/// <summary>
		/// Экранирование специальных символов SendKeys
		/// </summary>
		static string EscapeKeys(string text)
		{
			return Regex.Replace(text, @"[+^%~(){}\[\]]", "{$0}");
		}
	}
}
