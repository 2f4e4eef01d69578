/*
 * Error raised by a binding that cannot find or move a value, with a message naming the binding,
 * the control and source types and the direction of the transfer.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace Analog.Data 
{
	public class UIBindException : Exception 
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		static protected string UIMessage(bool init, UIBinding uiBinding, string property, bool ctrlToSource, string dataMember)
		{
			string name = uiBinding==null || uiBinding.Name==null ? "" : " " + uiBinding.Name;
			string ctrl = uiBinding==null || uiBinding.Ctrl==null ? "?" : uiBinding.Ctrl.GetType().Name;
			string source = uiBinding==null || uiBinding.DataSource==null ? "?" : uiBinding.DataSource.GetType().Name;
			// For example, a binding named Level from a TextBox's Text to a Tank's Volume gives
			// "Can't bind Level: TextBox.Text -> Tank.Volume"; the second constructor puts the
			// caught message and "Can't transfer" in front instead.
			return (init ? "Can't bind" : "Can't transfer") + name + ": " +
				(ctrlToSource ? ctrl + "." + property + " -> " + source + "." + dataMember
					: source + "." + dataMember + " -> " + ctrl + "." + property);
		}
        
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindException(UIBinding uiBinding, string property, bool ctrlToSource, string dataMember) : base(UIMessage(true, uiBinding, property, ctrlToSource, dataMember))
		{
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		public UIBindException(string header, UIBinding uiBinding, string property, bool ctrlToSource, string dataMember) : base(header + ": " + UIMessage(false, uiBinding, property, ctrlToSource, dataMember))
		{
		}
		

	}
}
