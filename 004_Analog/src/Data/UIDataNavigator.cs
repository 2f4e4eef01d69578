using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace Analog.Data
	{
	/// <summary>
	/// This class is to be used for UIData traversing but is to simple to support extraordinary 
	/// requirements.
	/// </summary>
	public partial class UIDataNavigator : NavigatorBase, ISerializationSurrogate
		{
		public UIDataNavigator() : base(false, null)
			{
			}
		public UIDataNavigator(bool project, object topNode) : base(project, topNode)
			{
			}

		protected override ICollection GetItemsOfNode(object node)
			{
			// A list is treated as its own collection of child items.
			if (node is IList)
				return node as ICollection;
			if (node is Control || node is UIForm)
				{
				Hashtable tmp = new Hashtable();
				Control[] ctrls;
				// Child controls are copied under a lock on the node, so the scan works on a
				// snapshot.
				lock(node)
				{
				ctrls = new Control[((Control)node).Controls.Count];
				((Control)node).Controls.CopyTo(ctrls, 0);
				}
				foreach (Control ctrl in ctrls)
					{
					if (ctrl is IUIData)  // someone specificaly implemented IUIData (for speeding decision)
						tmp.Add(ctrl, ctrl);
					else
						{
						object target = ctrl;
						target = BindingDataSingle.FindBindableField(ctrl, "Data", ctrl.GetType());
						if (target is IUIData)
							tmp.Add(ctrl, ctrl);
						}
					}
				// Hashtable keys come back in hash order, not in Controls order, so the index
				// given to GetKey is not the control's position.
				return tmp.Keys;
				}
			return null;
			}

		protected override object GetKey(object key, object node, int index)
			{
			if (index<0)
				{
				// A negative index yields the node's own absolute address. Otherwise the key is
				// built from the parent key plus AddressDelimiter and the child's name (or index).
				return UIDataNavigator.AbsoluteAddress(node);
				} 
			else
				return UIDataNavigator.AbsoluteAddress(key, AddressDelimiter) + AddressDelimiter + NodeName(node, index);
			}

		internal bool IsStack(object node)
			{
			return false;
			}
		internal bool IsRepeat(object node)
			{
			return false;
			}
		internal bool IsCell(object node)
			{
			return false;
			}
		protected override string GetName(object node)
			{
			return "";
			}

		public virtual void GetObjectData(object obj, SerializationInfo info, 
			StreamingContext context)
			{
			}

		public virtual object SetObjectData(object obj, SerializationInfo info, 
			StreamingContext context, ISurrogateSelector selector)
			{
			return null;
			}
		}
	/// <summary>
	/// This class is for persisting UIData tree
	/// </summary>
	public class UIDataPersistor : PersistorBase
		{
		/// <summary>
		/// Builds its own navigator, which scans the tree under topNode at construction time.
		/// </summary>
		public UIDataPersistor(object topNode) : base(new UIDataNavigator(false, topNode))
			{}
		public UIDataPersistor(UIDataNavigator navig) : base(navig)
			{
			}
		public bool SaveBinary(string fileName)
			{
			// The convenience overloads always use DefaultList.
			return SaveBinary(fileName, PersistorFilter.DefaultList);
			}
		public bool SaveBinary(FileStream stream)
			{
			return SaveBinary(stream, PersistorFilter.DefaultList);
			}
		public bool RecallBinary()
			{
			return RecallBinary(PersistorFilter.DefaultList);
			}
		public bool RecallBinary(string fileName)
			{
			// The file is closed when the recall returns or throws.
			using (FileStream stream = File.OpenRead(fileName))
				return RecallBinary(stream, PersistorFilter.DefaultList);
			}
		public bool RecallBinary(Stream stream)
			{
			return RecallBinary(stream, PersistorFilter.DefaultList);
			}
		}


	}
