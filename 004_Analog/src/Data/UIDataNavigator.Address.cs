using System;
using System.Windows.Forms;

namespace Analog.Data
	{
	public partial class UIDataNavigator
		{
		/// <summary>
		/// Separates the names of an address.
		/// </summary>
		public static string AddressDelimiter = "/";

		/// <summary>
		/// Name of a child within its parent: the name of a control, UI data or group, else its
		/// index.
		/// </summary>
		static string NodeName(object node, int index)
			{
			string name = null;
			if (node is Control)
				name = ((Control)node).Name;
			else if (node is IUIData)
				name = ((IUIData)node).GetName();
			else if (node is IUIGroup)
				name = ((IUIGroup)node).GetName();
			return name==null || name.Length==0 ? index.ToString() : name;
			}

		/// <summary>
		/// Absolute address of a node: the names of a control and of its parents from the top,
		/// the name of a UI data or group, or the text of a key.
		/// </summary>
		public static string AbsoluteAddress(object node)
			{
			return AbsoluteAddress(node, AddressDelimiter);
			}

		public static string AbsoluteAddress(object key, string delimiter)
			{
			if (key==null)
				return "";
			if (key is string)
				return (string)key;
			if (key is Control)
				{
				Control ctrl = (Control)key;
				if (ctrl.Parent==null)
					return ctrl.Name;
				return AbsoluteAddress(ctrl.Parent, delimiter) + delimiter + ctrl.Name;
				}
			if (key is IUIData)
				return ((IUIData)key).GetName();
			if (key is IUIGroup)
				return ((IUIGroup)key).GetName();
			return key.ToString();
			}
		}
	}
