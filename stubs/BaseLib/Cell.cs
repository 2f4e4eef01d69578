// Stand-in for the host design tool's cell framework (Analog.BaseLib.Cell): BaseCell, the base of
// every toolbox block, its attributes (CellFriendlyName, RequiredAlgIntf, Stacking), CellUndo,
// CoroutineHandler, the control satellites ControlSat and ViewCtrl, the stored settings (Persistence,
// ControlSetInfo, Repeater), MainWindow and RALDARENControl, through which
// blocks reach the chip's registers and coefficients. Only the members the 002 cells override,
// call or read. Not the real host code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Pin;
using Northwoods.Go;

namespace Analog.BaseLib.Cell
{
	/// <summary>Name of a cell in the design tool's toolbox.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class CellFriendlyNameAttribute : Attribute
	{
		private string name;

		public CellFriendlyNameAttribute(string name)
		{
			this.name = name;
		}

		public string Name { get { return name; } }
	}

	/// <summary>Interfaces an algorithm must implement to be placed in the cell.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class RequiredAlgIntfAttribute : Attribute
	{
		private Type[] interfaces;

		public RequiredAlgIntfAttribute(params Type[] interfaces)
		{
			this.interfaces = interfaces;
		}

		public Type[] Interfaces { get { return interfaces; } }
	}

	/// <summary>How repeated cells are stacked on the diagram.</summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class StackingAttribute : Attribute
	{
		public enum StackDir
		{
			Vertical, Horizontal, Down, Right, AcrossHorBot, Vert, VERTh, Any, V, Up_Down, None, VERT, ROW, H,
			Horiz, DownSingle, DownMultiple, Bi
		}

		private StackDir dir;

		public StackingAttribute(StackDir dir)
		{
			this.dir = dir;
		}

		public StackDir Dir { get { return dir; } }
	}

	/// <summary>A step the user can undo.</summary>
	public class CellUndo
	{
		public enum UndoCode { ChangingAlg }

		private BaseCell cell;
		private UndoCode code;

		public CellUndo(BaseCell cell, UndoCode code)
		{
			this.cell = cell;
			this.code = code;
		}

		public BaseCell Cell { get { return cell; } }
		public UndoCode Code { get { return code; } }
	}

	public delegate void CoroutineHandler(object sender);

	/// <summary>The control panel of a cell: the control its CreateAlgCtrl made.</summary>
	public class ControlSat
	{
		public Control m_algCtrl;
		public Control m_viewSat;
	}

	/// <summary>A group that repeats the cells in it; Index is the place of a repetition.</summary>
	public class Repeater
	{
		public int Index;
	}

	/// <summary>Cells that need a timer to finish their set-up after loading.</summary>
	public interface IUsesTimerInit { }

	/// <summary>A cell's stored control settings: m_sData1 names the set, m_arrDat holds its ControlProps.</summary>
	public class CellDataType
	{
		public string m_sData1;
		public ArrayList m_arrDat = new ArrayList();
	}

	/// <summary>One stored control value: its name and its text.</summary>
	public class ControlProps
	{
		public string m_sName;
		public StringBuilder m_sb = new StringBuilder();
	}

	/// <summary>A set of control values loaded from a CellDataType.</summary>
	public class ControlSetInfo
	{
		public ArrayList m_arrCtrlProps = new ArrayList();

		public ControlSetInfo(StringBuilder name, StringBuilder data)
		{
		}

		public void load(ArrayList dat)
		{
			m_arrCtrlProps = new ArrayList(dat);
		}
	}

	/// <summary>The design's store of cell settings, by repetition index and cell name.</summary>
	public class Persistence
	{
		public static readonly Persistence Instance = new Persistence();
		private readonly Dictionary<string, ArrayList> store = new Dictionary<string, ArrayList>();

		public void Store(int repeater, string cellName, CellDataType data)
		{
			string key = repeater + "/" + cellName;
			if (!store.ContainsKey(key))
				store[key] = new ArrayList();
			store[key].Add(data);
		}

		/// <summary>The CellDataType entries stored for the cell.</summary>
		public ArrayList FetchControlSetInfoName(int repeater, string cellName)
		{
			ArrayList found;
			return store.TryGetValue(repeater + "/" + cellName, out found) ? found : new ArrayList();
		}
	}

	/// <summary>The cell's view on the diagram, with its mute box.</summary>
	public class ViewCtrl : UserControl
	{
		public CheckBox m_mute = new CheckBox();
	}

	/// <summary>
	/// Base of every toolbox block. The design tool creates it, offers it the algorithms that fit
	/// (see Toolbox), adds one with AddAlgorithm, and calls PackData when its controls change.
	/// </summary>
	[Serializable]
	public abstract class BaseCell : ISerializable, IDeserializationCallback
	{
		protected string m_sName;
		protected BaseAlgorithm m_alg;
		protected ArrayList algs = new ArrayList();
		protected object m_ctrlSat = new ControlSat();
		protected object m_viewSat;
		protected int _cellVersion;
		protected bool debug;
		/// <summary>The cell's main control, to which its algorithm's values are bound.</summary>
		public object mainctrl;
		/// <summary>The group the cell sits in on the diagram (a Repeater, or null).</summary>
		public object Parent;
		protected Persistence m_persistence = Persistence.Instance;
		private ArrayList packedData;
		private ArrayList touchInformation = new ArrayList();

		protected BaseCell()
		{
			CellFriendlyNameAttribute name = (CellFriendlyNameAttribute)Attribute.GetCustomAttribute(GetType(), typeof(CellFriendlyNameAttribute));
			m_sName = name == null ? GetType().Name : name.Name;
		}

		protected BaseCell(SerializationInfo info, StreamingContext context) : this()
		{
			m_sName = info.GetString("BaseCell.Name");
			algs = (ArrayList)info.GetValue("BaseCell.Algs", typeof(ArrayList));
			m_alg = (BaseAlgorithm)info.GetValue("BaseCell.Alg", typeof(BaseAlgorithm));
		}

		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("BaseCell.Name", m_sName);
			info.AddValue("BaseCell.Algs", algs);
			info.AddValue("BaseCell.Alg", m_alg, typeof(BaseAlgorithm));
		}

		/// <summary>Runs after loading, once the loaded algorithms are bound: the cell's own step.</summary>
		public virtual void FinishDeserialize()
		{
		}

		/// <summary>Loading binds the loaded algorithms and their new pins to the cell, whatever its FinishDeserialize does.</summary>
		void IDeserializationCallback.OnDeserialization(object sender)
		{
			for (int i = 0; i < algs.Count; i++)
			{
				BaseAlgorithm alg = (BaseAlgorithm)algs[i];
				alg.MakePins();
				alg.Initialize(this, alg.DspName, i);
			}
		}

		public string Name
		{
			get { return m_sName; }
			set { m_sName = value; }
		}

		public BaseAlgorithm MyAlg()
		{
			return m_alg;
		}

		public BaseAlgorithm DspAlg { get { return m_alg; } }

		/// <summary>The cell's pins: [0] its inputs, [1] its outputs (those of its algorithm).</summary>
		public BasePin[][] Pin
		{
			get { return m_alg == null ? new BasePin[2][] { new BasePin[0], new BasePin[0] } : new BasePin[2][] { m_alg.ainputs, m_alg.aoutputs }; }
		}

		public virtual int DspAlgCount { get { return algs.Count; } }

		/// <summary>The cell's control panel (a ControlSat) and its view (a ViewCtrl).</summary>
		public object CtrlSat { get { return m_ctrlSat; } }
		public object ViewSat { get { return m_viewSat; } }

		/// <summary>Creates the algorithm, makes its pins, binds it to the cell and makes its control.</summary>
		public virtual BaseAlgorithm AddAlgorithm(Type tAlg, string sDspName)
		{
			BaseAlgorithm alg = (BaseAlgorithm)Activator.CreateInstance(tAlg);
			int idx = algs.Count;
			alg.InstanceName = m_sName + "_" + idx;
			alg.DspName = sDspName;
			alg.MakePins();
			alg.Initialize(this, sDspName, idx);
			algs.Add(alg);
			m_alg = alg;
			if (m_viewSat == null)
				m_viewSat = new ViewCtrl();
			ControlSat sat = m_ctrlSat as ControlSat;
			if (sat != null)
				sat.m_algCtrl = CreateAlgCtrl(idx);
			PostCreateCtrl(idx, false);
			return alg;
		}

		public virtual void AddAlgorithmDefault()
		{
		}

		public virtual CellUndo RemoveAlgorithm()
		{
			if (m_alg != null)
			{
				m_alg.ReturnResources();
				algs.Remove(m_alg);
				m_alg = null;
			}
			return new CellUndo(this, CellUndo.UndoCode.ChangingAlg);
		}

		public virtual Control CreateAlgCtrl(int a)
		{
			return null;
		}

		public virtual void PostCreateCtrl(int index, bool recall)
		{
		}

		public virtual void PostRemoveCtrl(int index)
		{
		}

		public virtual void PackData(object sender, EventArgs evt)
		{
		}

		public virtual void CloseChildForms()
		{
		}

		public virtual void OnSetSamplingRate(object sender, EventArgs e)
		{
		}

		public virtual void LayoutLabel()
		{
		}

		public virtual void LayoutChildren(GoObject childchanged)
		{
		}

		protected virtual int LayoutAlgPins2(BaseAlgorithm algCalc, BasePin.PinDirection dirCalc, PointF ptSrc, int pinn, int inpinn, int outpinn)
		{
			return 0;
		}

		public virtual bool OnContextClick(GoInputEventArgs evt, GoView view)
		{
			return false;
		}

		public virtual void ModifyRepeater(bool add, string name)
		{
		}

		protected void BaseConstruct()
		{
		}

		protected void StringWriterU(string s)
		{
		}

		/// <summary>Data the cell hands to its algorithm.</summary>
		public ArrayList PackedData
		{
			get { return packedData; }
			set { packedData = value; }
		}

		/// <summary>What the user touched on the cell's controls.</summary>
		public ArrayList ArrayListTouchInformation
		{
			get { return touchInformation; }
		}

		public void CalculateTF()
		{
			foreach (BaseAlgorithm alg in algs)
				alg.CalculateTF();
		}

		/// <summary>Runs the handler (here at once, on the calling thread).</summary>
		protected void StartCoroutine(CoroutineHandler handler)
		{
			handler(this);
		}

		protected virtual void ViewCtrl_SingleClick(object sender, EventArgs evt)
		{
		}

		protected virtual void ViewCtrl_DoubleClick(object sender, EventArgs evt)
		{
		}
	}

	/// <summary>
	/// The design tool's main window as blocks reach it: Axd writes the chip's registers and
	/// coefficients, Actctx runs the simulation. Every call is kept, so a caller can read it.
	/// </summary>
	public static class MainWindow
	{
		private static readonly Designer axd = new Designer();
		private static readonly Simulation actctx = new Simulation();

		public static Designer Axd { get { return axd; } }
		public static Simulation Actctx { get { return actctx; } }

		public class Designer
		{
			public readonly Registers registers = new Registers();
			/// <summary>(algorithm, cell) of each coefficient update, oldest first.</summary>
			public readonly List<KeyValuePair<BaseAlgorithm, BaseCell>> CoefUpdates = new List<KeyValuePair<BaseAlgorithm, BaseCell>>();

			public void UpdateAlgCoef(BaseAlgorithm alg, BaseCell cell)
			{
				CoefUpdates.Add(new KeyValuePair<BaseAlgorithm, BaseCell>(alg, cell));
			}
		}

		public class Registers
		{
			/// <summary>(address, value) of each register write, oldest first.</summary>
			public readonly List<KeyValuePair<uint, uint>> Writes = new List<KeyValuePair<uint, uint>>();

			public void SetValue(uint address, uint value)
			{
				Writes.Add(new KeyValuePair<uint, uint>(address, value));
			}
		}

		public class Simulation
		{
			public int Updates;

			public void UpdateSimulation()
			{
				Updates++;
			}
		}
	}

	/// <summary>The RALDAREN board's control service: the same coefficient updates as MainWindow.Axd.</summary>
	public static class RALDARENControl
	{
		public static MainWindow.Designer Instance { get { return MainWindow.Axd; } }
	}
}
