namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Преобразование значения при связывании свойств (ObjectBinder)
	/// </summary>
	public interface IValueConverter
	{
		/// <summary>
		/// Из источника в цель
		/// </summary>
		object Convert(object value);

		/// <summary>
		/// Из цели в источник
		/// </summary>
		object ConvertBack(object value);
	}
}
