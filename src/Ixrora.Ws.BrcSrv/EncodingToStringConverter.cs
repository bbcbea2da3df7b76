using System.Text;

namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Номер кодовой страницы в текст элемента списка кодировок (EncodingWrapper) и обратно
	/// </summary>
	public class EncodingToStringConverter : IValueConverter
	{
		public object Convert(object value)
		{
			return new EncodingWrapper(Encoding.GetEncoding((int)value)).ToString();
		}

		public object ConvertBack(object value)
		{
			//Номер страницы стоит в начале текста
			return int.Parse(((string)value).Split(' ')[0]);
		}
	}
}
