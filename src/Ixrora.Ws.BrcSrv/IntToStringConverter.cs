namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Целое число в текст и обратно
	/// </summary>
	public class IntToStringConverter : IValueConverter
	{
		public object Convert(object value)
		{
			return value.ToString();
		}

		public object ConvertBack(object value)
		{
			return int.Parse((string)value);
		}
	}
}
