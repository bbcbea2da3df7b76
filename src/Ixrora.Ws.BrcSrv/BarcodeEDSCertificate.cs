using System;
using System.Xml.Linq;

namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Сертификат для проверки ЭЦП штрих-кода
	/// </summary>
	public class BarcodeEDSCertificate
	{
		public BarcodeEDSCertificate(string name, byte[] data)
		{
			Name = name;
			Data = data;
		}

		/// <summary>
		/// Создание из элемента BarcodeEDSCertificate (файл сертификата в base64)
		/// </summary>
		public BarcodeEDSCertificate(XElementEx element)
			: this((string)element.Element.Attribute("Name"), Convert.FromBase64String(element.Element.Value))
		{
		}

		public string Name { get; private set; }

		/// <summary>
		/// Содержимое файла сертификата
		/// </summary>
		public byte[] Data { get; private set; }

		public XElement Save()
		{
			return new XElement("BarcodeEDSCertificate", new XAttribute("Name", Name), Convert.ToBase64String(Data));
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
