using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Связывание свойств объекта-источника со свойствами элементов интерфейса
	/// </summary>
	public class ObjectBinder
	{
		class BindingItem
		{
			public Type SourceType;
			public string SourceProperty;
			public string TargetProperty;
			public object Target;
			public IValueConverter Converter;
		}

		List<BindingItem> _items = new List<BindingItem>();

		/// <summary>
		/// Добавить связь свойства источника типа T со свойством цели
		/// </summary>
		public void AddItem<T>(string sourceProperty, string targetProperty, object target, IValueConverter converter = null)
		{
			_items.Add(new BindingItem
			{
				SourceType = typeof(T),
				SourceProperty = sourceProperty,
				TargetProperty = targetProperty,
				Target = target,
				Converter = converter
			});
		}

		/// <summary>
		/// Перенести значения из источника в цели
		/// </summary>
		public void UpdateTarget(object source)
		{
			foreach (BindingItem item in _items.Where(i => i.SourceType.IsInstanceOfType(source)))
			{
				object value = source.GetType().GetProperty(item.SourceProperty).GetValue(source, null);
				if (item.Converter != null) value = item.Converter.Convert(value);
				try
				{
					item.Target.GetType().GetProperty(item.TargetProperty).SetValue(item.Target, value, null);
				}
				catch (TargetInvocationException)
				{
					//Значение не принято элементом (например индекс за пределами списка) - элемент не меняется
				}
			}
		}

		/// <summary>
		/// Перенести значения из целей в источник
		/// </summary>
		public void UpdateSource(object source)
		{
			foreach (BindingItem item in _items.Where(i => i.SourceType.IsInstanceOfType(source)))
			{
				object value = item.Target.GetType().GetProperty(item.TargetProperty).GetValue(item.Target, null);
				if (item.Converter != null) value = item.Converter.ConvertBack(value);
				source.GetType().GetProperty(item.SourceProperty).SetValue(source, value, null);
			}
		}
	}
}
