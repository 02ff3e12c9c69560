/*
 * Sets one public instance property of any object by reflection and puts back the previous value
 * on undo.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using ICommand = FendaTor.MindPad.Gui.Commands.ICommand;

using FendaTor.MindPad.DataModel.Core;

namespace FendaTor.MindPad.Gui.Commands
{
	public class GenericObjectEditCommand: BaseCommand
	{
		private object _PropObject;
		private object _OldValue;
		private PropertyInfo _PropInfo;
		private string _PropName;
		private object _NewValue;

		/// <summary>
		/// The old value is read here, not in Do, so Undo restores the value from when the command
		/// was built; an unknown property name fails immediately with ApplicationException.
		/// </summary>
		public GenericObjectEditCommand(object obj, string propName, object propValue)
		{
			_PropObject=obj;
			_PropInfo=obj.GetType().GetProperty(propName, BindingFlags.Public | BindingFlags.Instance);
			if (_PropInfo==null) throw new ApplicationException("Property does not exist: "+obj.GetType().Name+"."+propName);
			_OldValue=_PropInfo.GetValue(_PropObject, null);
			_PropName=propName;
			_NewValue=propValue;
		}

		/// <summary>
		/// Always reports success; Do and Undo can be repeated because each only writes its stored
		/// value.
		/// </summary>
		public override bool Do(Project prj)
		{
			_PropInfo.SetValue(_PropObject, _NewValue, null);
			return true;
		}

		public override void Undo(Project prj)
		{
			_PropInfo.SetValue(_PropObject, _OldValue, null);
		}

		[Browsable(false)]
		public object NewValue
		{
			get	{ return _NewValue;	}
		}

		[Browsable(false)]
		public object OldValue
		{
			get	{ return _OldValue;	}
		}

		[Browsable(false)]
		public string PropertyName
		{
			get	{ return _PropName;	}
		}
	}
}
