/*
 * Negates a bool in both directions, so a control can show the opposite of a setting.
 */
namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Инверсия логического значения
	/// </summary>
	public class InversBooleanConverter : IValueConverter
	{
		public object Convert(object value)
		{
			return !(bool)value;
		}

		public object ConvertBack(object value)
		{
			return !(bool)value;
		}
	}
}
