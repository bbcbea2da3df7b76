using System.Xml.Linq;

namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Устройство (сканер штрих-кода)
	/// </summary>
	public class ScannerDevice
	{
		/// <summary>
		/// Создание из XML-текста элемента ScannerDevice
		/// </summary>
		public ScannerDevice(string xml)
		{
			Name = (string)XElement.Parse(xml).Attribute("Name");
		}

		public string Name { get; private set; }

		public XElement Save()
		{
			return new XElement("ScannerDevice", new XAttribute("Name", Name));
		}

		public override string ToString()
		{
			return Name;
		}
	}
}
