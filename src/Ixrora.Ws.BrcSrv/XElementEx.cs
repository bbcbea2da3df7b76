using System;
using System.Xml.Linq;

namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Обёртка XElement с обходом дочерних элементов
	/// </summary>
	public class XElementEx
	{
		public XElementEx(XElement element)
		{
			Element = element;
		}

		public XElement Element { get; private set; }

		public static explicit operator XElementEx(XElement element)
		{
			return new XElementEx(element);
		}

		/// <summary>
		/// Действие для каждого дочернего элемента с именем name
		/// </summary>
		public void ForEach(string name, Action<XElement> action)
		{
			foreach (XElement child in Element.Elements(name))
			{
				action(child);
			}
		}
	}
}
