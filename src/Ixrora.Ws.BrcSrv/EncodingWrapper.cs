using System.Text;

namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Элемент списка кодировок
	/// </summary>
	public class EncodingWrapper
	{
		Encoding _encoding;

		public EncodingWrapper(Encoding encoding)
		{
			_encoding = encoding;
		}

		/// <summary>
		/// Кодовая страница и название, например "1251 Cyrillic (Windows)"
		/// </summary>
		public override string ToString()
		{
			return _encoding.CodePage + " " + _encoding.EncodingName;
		}
	}
}
