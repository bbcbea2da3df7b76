/*
 * Stores named lists of property values for groups of controls and applies them by reflection.
 * Items apply in the order they were added, so a later item wins for the same property. An unknown
 * state name throws KeyNotFoundException.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ixrora.Ws.BrcSrv
{
	/// <summary>
	/// Именованные состояния интерфейса: значения свойств набора элементов
	/// </summary>
	public class UIStateController
	{
		class StateItem
		{
			public string Property;
			public object Value;
			public Control[] Controls;
		}

		Dictionary<string, List<StateItem>> _states = new Dictionary<string, List<StateItem>>();

		public void AddState(string name, string property, object value, params Control[] controls)
		{
			if (!_states.ContainsKey(name)) _states[name] = new List<StateItem>();
			_states[name].Add(new StateItem { Property = property, Value = value, Controls = controls });
		}

		public void GoToState(string name)
		{
			foreach (StateItem item in _states[name])
			{
				foreach (Control control in item.Controls)
				{
					// A missing property name, or a value of the wrong type, makes this throw.
					control.GetType().GetProperty(item.Property).SetValue(control, item.Value, null);
				}
			}
		}
	}
}
