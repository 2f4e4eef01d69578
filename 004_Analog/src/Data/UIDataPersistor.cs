using System;
using System.Collections;
using System.IO;
using System.Runtime.Serialization;


namespace Analog.Data
	{
	public class PersistorFilter
		{
		public enum Pick
			{
			Default, Values, Names, NamesValues, NoNameNoId, List
			}
		public PersistorFilter.Pick Mode;
		public static string[] DefaultList =	new string[] { "-decision", "-list", "alarmlist", "displayalarm" };
		public static string[] ValuesList =		new string[] { "-*", "value" };
		public static string[] NamesList =		new string[] { "name" };
		public static string[] NamesValuesList = new string[] { "name", "value" };
		public static string[] NoNameNoId =		new string[] { "-name", "-parent", "-data", "id" };
		string[] _list;
		public PersistorFilter(PersistorFilter.Pick mode)
			{
			Mode = mode;
			}
		public PersistorFilter(string[] list)
			{
			Mode = PersistorFilter.Pick.List;
			_list = list;
			}
		public virtual string[] List
			{
			get
				{
				string[] result;
				// Named modes return the shared static array itself, not a copy. List, and any
				// mode not named, returns the caller's list.
				switch (Mode)
					{
					case PersistorFilter.Pick.Default:
						result = PersistorFilter.DefaultList;
						break;
					case PersistorFilter.Pick.Names:
						result = PersistorFilter.NamesList;
						break;
					case PersistorFilter.Pick.NamesValues:
						result = PersistorFilter.NamesValuesList;
						break;
					case PersistorFilter.Pick.NoNameNoId:
						result = PersistorFilter.NoNameNoId;
						break;
					case PersistorFilter.Pick.Values:
						result = PersistorFilter.ValuesList;
						break;
					default:
						result = _list;
						break;
					}
				return result;
				}
			set
				{
				// Only a filter built in List mode takes a custom list.
				if (Mode!=PersistorFilter.Pick.List)
					throw new Exception("Use new Filter(PersistorFilter.Pick.List, listitems) before");
				else
					_list = value;
				}
			}

		public virtual bool SaveList
			{
			get
				{
				// False for Default, Names and NamesValues; true for Values, NoNameNoId and List.
				switch (Mode)
					{
					case PersistorFilter.Pick.Default:
					case PersistorFilter.Pick.Names:
					case PersistorFilter.Pick.NamesValues:
						return false;
					default:
						return true;
					}
				}
			}
		}
	public class PersistorBase
		{
		/// <summary>
		/// Starts as the same navigator as target. Recalling from a stream replaces it with the
		/// recalled tree, which later saves then serialize.
		/// </summary>
		NavigatorBase navigator;
		/// <summary>
		/// The tree given at Init; recalled values are put into its nodes.
		/// </summary>
		NavigatorBase target;
		string extension = ".xml";
		public PersistorBase()
			{}
		public PersistorBase(NavigatorBase navig)
			{
			Init(navig);
			}
		protected internal void Init(NavigatorBase navig)
			{
			if (navig==null)
				throw new ArgumentNullException("argument navig must not be null");
			navigator = navig;
			target = navig;
			}
		public virtual bool SaveBinary(string fileName, string[] persistorfilter)
			{
			if (fileName==null)
				throw new ArgumentNullException("Argument fileName must not be null");
			// Create makes or truncates the file first. A failure while opening throws, but any
			// failure in serializing, an uninitialized navigator included, returns false; the
			// stream is closed in every case.
			FileStream stream = File.Open(fileName, FileMode.Create);
			try
				{
				SaveBinary(stream, persistorfilter);
				return true;
				}
			catch
				{
				return false;
				}
			finally
				{
				stream.Close();
				}
			}
		public virtual bool SaveBinary(FileStream filestream, string[] persistorfilter)
			{
			if (navigator==null)
				throw new ApplicationException("Navigator is not initialized");
			if (filestream==null)
				throw new ArgumentNullException("Argument filestream must not be null");
			IFormatter form = new LogicalFormatter(persistorfilter, new SurrogateSelector(),
				new StreamingContext(StreamingContextStates.Persistence, null));
			form.Serialize(filestream, navigator);
			return true;
			}
		public virtual bool RecallBinary(Stream stream, string[] persistorfilter)
			{
			if (navigator==null)
				throw new ApplicationException("Navigator is not initialized");
			if (stream==null)
				throw new ArgumentNullException("Argument stream must not be null");
			// No filter is given to the formatter here; the filter only decides afterwards whether
			// data is copied.
			IFormatter form = new LogicalFormatter(new SurrogateSelector(),
				new StreamingContext(StreamingContextStates.Persistence, null));
			// If the stream does not hold a NavigatorBase, navigator becomes null and putting its
			// values into the tree throws "not initialized".
			navigator = form.Deserialize(stream) as NavigatorBase;
			return RecallBinary(persistorfilter);
			}
		public virtual bool RecallBinary(string[] persistorfilter)
			{
			// Puts the data of the recalled tree into the nodes of the tree given at Init that have
			// the same address, if the filter lets "data" pass. Data left out when saving (null)
			// is not put.
			if (navigator==null)
				throw new ApplicationException("Navigator is not initialized");
			if (!LogicalFormatter.Pass(persistorfilter, "data"))
				return true;
			// Recalled nodes are indexed by absolute address so they can be found from the live
			// tree's keys.
			Hashtable recalled = new Hashtable();
			foreach (object key in navigator)
				recalled[UIDataNavigator.AbsoluteAddress(key)] = navigator[key];
			foreach (object key in target)
				{
				NodeInfo from = recalled[UIDataNavigator.AbsoluteAddress(key)] as NodeInfo;
				NodeInfo to = target[key];
				IDataSource source = from==null ? null : LogicalFormatter.DataOf(from.Node) as IDataSource;
				IDataSource data = to==null ? null : LogicalFormatter.DataOf(to.Node) as IDataSource;
				// A node is skipped when either side lacks a data source, when both sides are one
				// object (as when no stream was recalled and navigator still equals target), or
				// when the recalled value is null. Without force, only differing values raise
				// DataChanged, and CheckSet can still refuse them.
				if (source!=null && data!=null && data!=source && source.Data!=null)
					data.PerformChange(source.Data, false, false);
				}
			return true;
			}
		}

		}
