using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Analog.Data
	{
	/// <summary>
	/// Writes the nodes of a NavigatorBase tree by their addresses: for every node that holds
	/// serializable data (a UIData, or a control with one in its Data field) the members it gives
	/// to GetObjectData (or to a surrogate), passed through a PersistorFilter list. Reading gives
	/// back a navigator of the same type whose nodes are new objects built from those members.
	/// </summary>
	public class LogicalFormatter : IFormatter
		{
		string[] _filter;
		ISurrogateSelector _selector;
		StreamingContext _context;
		SerializationBinder _binder;

		public LogicalFormatter(string[] persistorFilter, ISurrogateSelector selector, StreamingContext context)
			{
			_filter = persistorFilter;
			_selector = selector;
			_context = context;
			}

		public LogicalFormatter(ISurrogateSelector selector, StreamingContext context)
			: this(null, selector, context)
			{
			}

		/// <summary>
		/// The data object a node stands for: the node itself if it is serializable data, or
		/// the IUIData a control holds in its Data field.
		/// </summary>
		internal static object DataOf(object node)
			{
			if (node is IUIData || node is ISerializable)
				return node;
			if (node is Control)
				{
				object target = BindingDataSingle.FindBindableField((Control)node, "Data", node.GetType());
				if (target is IUIData)
					return target;
				}
			return null;
			}

		/// <summary>
		/// A member passes when the list names it, or when no entry "-name" or "-*" excludes it.
		/// Entries are compared without case.
		/// </summary>
		internal static bool Pass(string[] filter, string name)
			{
			if (filter==null)
				return true;
			bool pass = true;
			foreach (string entry in filter)
				{
				if (string.Compare(entry, name, true)==0)
					return true;
				if (entry=="-*" || string.Compare(entry, "-" + name, true)==0)
					pass = false;
				}
			return pass;
			}

		public void Serialize(Stream serializationStream, object graph)
			{
			NavigatorBase navigator = graph as NavigatorBase;
			if (navigator==null)
				throw new SerializationException("LogicalFormatter writes NavigatorBase trees only");
			BinaryWriter writer = new BinaryWriter(serializationStream);
			BinaryFormatter values = new BinaryFormatter(null, _context);
			writer.Write(navigator.GetType().AssemblyQualifiedName);
			writer.Write(UIDataNavigator.AbsoluteAddress(navigator.TopKey));
			ArrayList nodes = new ArrayList();
			foreach (object key in navigator)
				{
				NodeInfo info = navigator[key];
				object data = info==null ? null : DataOf(info.Node);
				if (data is ISerializable)
					nodes.Add(new object[] { UIDataNavigator.AbsoluteAddress(key), data });
				}
			writer.Write(nodes.Count);
			foreach (object[] node in nodes)
				{
				object data = node[1];
				SerializationInfo info = new SerializationInfo(data.GetType(), new FormatterConverter());
				ISurrogateSelector selector;
				ISerializationSurrogate surrogate = _selector==null ? null :
					_selector.GetSurrogate(data.GetType(), _context, out selector);
				if (surrogate!=null)
					surrogate.GetObjectData(data, info, _context);
				else
					((ISerializable)data).GetObjectData(info, _context);
				ArrayList members = new ArrayList();
				foreach (SerializationEntry entry in info)
					if (Pass(_filter, entry.Name) && (entry.Value==null || entry.Value.GetType().IsSerializable))
						members.Add(entry);
				writer.Write((string)node[0]);
				writer.Write(data.GetType().AssemblyQualifiedName);
				writer.Write(members.Count);
				foreach (SerializationEntry entry in members)
					{
					writer.Write(entry.Name);
					writer.Write(entry.Value!=null);
					if (entry.Value!=null)
						values.Serialize(serializationStream, entry.Value);
					}
				}
			writer.Flush();
			}

		public object Deserialize(Stream serializationStream)
			{
			BinaryReader reader = new BinaryReader(serializationStream);
			BinaryFormatter values = new BinaryFormatter(null, _context);
			Type navigatorType = Type.GetType(reader.ReadString(), true);
			NavigatorBase navigator = (NavigatorBase)Activator.CreateInstance(navigatorType, true);
			string topKey = reader.ReadString();
			navigator._topKey = topKey;
			int count = reader.ReadInt32();
			for (int n=0; n<count; n++)
				{
				string key = reader.ReadString();
				Type type = Type.GetType(reader.ReadString(), true);
				SerializationInfo info = new SerializationInfo(type, new FormatterConverter());
				int members = reader.ReadInt32();
				for (int m=0; m<members; m++)
					{
					string name = reader.ReadString();
					object val = reader.ReadBoolean() ? values.Deserialize(serializationStream) : null;
					info.AddValue(name, val);
					}
				object node = null;
				ISurrogateSelector selector;
				ISerializationSurrogate surrogate = _selector==null ? null : _selector.GetSurrogate(type, _context, out selector);
				if (surrogate!=null)
					node = surrogate.SetObjectData(FormatterServices.GetUninitializedObject(type), info, _context, _selector);
				else
					node = Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
						null, new object[] { info, _context }, null);
				navigator.SetNodeInfo(key, new NodeInfo(key, topKey, node, null));
				}
			return navigator;
			}

		public ISurrogateSelector SurrogateSelector
			{
			get { return _selector; }
			set { _selector = value; }
			}

		public SerializationBinder Binder
			{
			get { return _binder; }
			set { _binder = value; }
			}

		public StreamingContext Context
			{
			get { return _context; }
			set { _context = value; }
			}
		}
	}
