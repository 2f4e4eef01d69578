/*
 * A Windows Forms harness that loads the Plugins assemblies, finds their cells, chips, drivers and
 * controls by reflection and attributes, and lets each be built and called from four tabs that the
 * constructor builds. Lists hold Item entries whose Value is a Type, which
 * Activator.CreateInstance or a chosen constructor turns into an instance on a selection or a
 * click. Every button handler is wrapped by Job, so anything thrown ends up as a line in Log
 * instead of stopping the program. The Blocks tab shares state through the cell, alg and chip
 * fields: choosing a chip sets chip, Place sets cell and alg, and Send does nothing until Place
 * has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.Channel;
using Analog.BaseLib.DspDataLib;
using Analog.BaseLib.IC;
using DrasaZa;
using EvviNex;

namespace Example
{
	/// <summary>
	/// The design tool's part on the stand-ins: places a cell's algorithm and sends its data
	/// (Blocks), reads a chip's memory map (Chips), writes and reads a board (Drivers), and
	/// opens the plug-ins' windows and panels (Windows). The log shows what reached the stand-in.
	/// </summary>
	public class ExampleForm : Form
	{
		/// <summary>The plug-in assemblies whose cells, chips, windows and panels are offered.</summary>
		public static readonly Assembly[] Plugins = { typeof(LinGain).Assembly, typeof(NewParameterGrid).Assembly, typeof(WeldeLin.MySlider).Assembly, typeof(DSP1953).Assembly };

		/// <summary>A list entry: its text and the thing it stands for.</summary>
		class Item
		{
			public readonly string Text;
			public readonly object Value;
			public Item(string text, object value) { Text = text; Value = value; }
			/// <summary>
			/// ListBox and ComboBox show an item through its ToString, so a list shows Text while
			/// Value keeps the type that a later selection instantiates.
			/// </summary>
			public override string ToString() { return Text; }
		}

		/// <summary>
		/// These are fields because Offer, PlaceCell and SendData read them after BlocksPage has
		/// placed them; every tab writes to Log through Write.
		/// </summary>
		public readonly ListBox Log = new ListBox(), Cells = new ListBox(), Algorithms = new ListBox();
		public readonly ComboBox Chips = new ComboBox();
		public readonly TextBox Values = new TextBox { Text = "0.5 0.25" };
		public readonly Button Place = new Button { Text = "Place" }, Send = new Button { Text = "Send" };
		public readonly Panel CellControl = new Panel { AutoScroll = true, BorderStyle = BorderStyle.FixedSingle };
		/// <summary>
		/// Set by PlaceCell; alg stays null when AddAlgorithm gives none, and SendData checks for
		/// that before each use of alg.
		/// </summary>
		BaseCell cell;
		BaseAlgorithm alg;
		/// <summary>
		/// Replaced by a new instance whenever another chip is selected; SendData reads its
		/// PacketHandler.
		/// </summary>
		BaseIC chip;

		/// <summary>
		/// Windows Forms needs the UI thread in a single-threaded apartment, for example for the
		/// OpenFileDialog on the Chips tab.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new ExampleForm());
		}

		public ExampleForm()
		{
			Text = "DSP design suite example";
			ClientSize = new Size(900, 640);
			TabControl tabs = new TabControl { Dock = DockStyle.Top, Height = 440 };
			tabs.TabPages.AddRange(new[] { BlocksPage(), ChipsPage(), DriversPage(), WindowsPage() });
			Log.Dock = DockStyle.Fill;
			Log.HorizontalScrollbar = true;
			// Log is added first because docking lays out the last-added control first, so the
			// tabs take their 440 pixels at the top and Log fills what is left.
			Controls.Add(Log);
			Controls.Add(tabs);
		}

		void Write(string line)
		{
			Log.Items.Add(line);
			// Scrolling to the last item keeps the newest line in view as the log grows.
			Log.TopIndex = Log.Items.Count - 1;
		}

		/// <summary>Runs a button's job; what it throws is logged.</summary>
		EventHandler Job(string name, Action job)
		{
			// The anonymous method has no parameter list, so it fits EventHandler. Reflection
			// calls such as Activator.CreateInstance and ConstructorInfo.Invoke wrap what a
			// constructor throws in a TargetInvocationException, so the inner exception is
			// reported when there is one. An ArgumentException thrown while opening a window is
			// logged as "Open: ArgumentException: " followed by its message.
			return delegate
			{
				try { job(); }
				catch (Exception e) { Write(name + ": " + (e.InnerException ?? e).GetType().Name + ": " + (e.InnerException ?? e).Message); }
			};
		}

		static T At<T>(Control parent, T c, int x, int y, int w, int h) where T : Control
		{
			c.SetBounds(x, y, w, h);
			parent.Controls.Add(c);
			return c;
		}

		static T Attr<T>(MemberInfo m) where T : Attribute
		{
			// Attributes inherited from base classes count too; an attribute that is absent gives
			// null.
			return (T)Attribute.GetCustomAttribute(m, typeof(T), true);
		}

		static IEnumerable<Type> Types(Func<Type, bool> which)
		{
			// Returns the public, non-abstract types of all plug-in assemblies that pass the
			// filter, ordered by name so each list comes out sorted.
			return Plugins.SelectMany(a => a.GetTypes()).Where(t => t.IsPublic && !t.IsAbstract && which(t)).OrderBy(t => t.Name);
		}

		static string Join(IEnumerable values)
		{
			// Nested collections are joined recursively inside brackets, while strings, though
			// enumerable, are printed whole; numbers use the invariant culture. An ArrayList
			// holding 0.5 and the int array {1, 2} gives "0.5 [1 2]", and a null collection gives
			// "null".
			return values == null ? "null" : string.Join(" ", values.Cast<object>().Select(v => v is IEnumerable && !(v is string) ? "[" + Join((IEnumerable)v) + "]" : Convert.ToString(v, CultureInfo.InvariantCulture)));
		}

		// ---- Blocks: the toolbox, a chip, the algorithms that fit; place and send ----

		TabPage BlocksPage()
		{
			TabPage p = new TabPage("Blocks");
			At(p, new Label { Text = "Cell (category / name)" }, 8, 8, 340, 18);
			// Each entry reads "category / friendly name (type name)", falling back to the
			// namespace and to the type name when those attributes are absent.
			foreach (Type t in Plugins.SelectMany(Toolbox.Cells))
			{
				CellFriendlyNameAttribute name = Attr<CellFriendlyNameAttribute>(t);
				CategoryAttribute cat = Attr<CategoryAttribute>(t);
				Cells.Items.Add(new Item((cat == null ? t.Namespace : cat.Category) + " / " + (name == null ? t.Name : name.Name) + " (" + t.Name + ")", t));
			}
			Cells.Sorted = true;
			At(p, Cells, 8, 28, 340, 370).SelectedIndexChanged += delegate { Offer(); };
			At(p, new Label { Text = "Chip" }, 360, 8, 200, 18);
			foreach (Type t in Types(t => typeof(BaseIC).IsAssignableFrom(t) && Attr<ICSupportAttribute>(t) != null))
				Chips.Items.Add(new Item(t.Name, t));
			Chips.DropDownStyle = ComboBoxStyle.DropDownList;
			// Every selection builds a fresh chip, so nothing carries over from the earlier chip,
			// and then refreshes the algorithms that fit.
			At(p, Chips, 360, 28, 200, 24).SelectedIndexChanged += delegate { chip = (BaseIC)Activator.CreateInstance((Type)((Item)Chips.SelectedItem).Value); Offer(); };
			At(p, new Label { Text = "Algorithms that fit" }, 360, 58, 200, 18);
			At(p, Algorithms, 360, 78, 200, 200);
			At(p, Place, 360, 284, 96, 26).Click += Job("Place", PlaceCell);
			At(p, new Label { Text = "Values sent (when the cell packs none)" }, 360, 316, 200, 30);
			At(p, Values, 360, 348, 200, 22);
			At(p, Send, 360, 374, 96, 26).Click += Job("Send", SendData);
			At(p, new Label { Text = "The cell's control (CreateAlgCtrl)" }, 570, 8, 310, 18);
			At(p, CellControl, 570, 28, 310, 370);
			// Selecting the first chip raises SelectedIndexChanged, so chip is set before any
			// Send; Offer returns early at that point because no cell is selected yet.
			if (Chips.Items.Count > 0)
				Chips.SelectedIndex = 0;
			return p;
		}

		/// <summary>The toolbox's offer: the algorithms of the plug-ins that fit the cell and the chip.</summary>
		void Offer()
		{
			// The list is cleared first so that changing the cell or the chip never leaves
			// algorithms from the earlier pair. Each entry shows the name the toolbox gives and
			// holds the algorithm's type.
			Algorithms.Items.Clear();
			if (Cells.SelectedItem == null || Chips.SelectedItem == null)
				return;
			foreach (Assembly a in Plugins)
				foreach (KeyValuePair<string, Type> alg in Toolbox.Algorithms((Type)((Item)Cells.SelectedItem).Value, (Type)((Item)Chips.SelectedItem).Value, a))
					Algorithms.Items.Add(new Item(alg.Key, alg.Value));
		}

		void PlaceCell()
		{
			if (Cells.SelectedItem == null || Algorithms.SelectedItem == null)
				return;
			// Each Place starts over: it removes the old cell's control and replaces the old cell,
			// together with its algorithm, by a new one.
			CellControl.Controls.Clear();
			cell = (BaseCell)Activator.CreateInstance((Type)((Item)Cells.SelectedItem).Value);
			// The algorithm is added under the name "IC 1"; a null result is kept in alg, so
			// SendData then skips the algorithm calls.
			alg = cell.AddAlgorithm((Type)((Item)Algorithms.SelectedItem).Value, "IC 1");
			if (alg == null)
			{
				Write(cell.Name + ": AddAlgorithm returned null (as written); the cell has no algorithm");
				return;
			}
			Write("placed " + cell.Name + " with " + Algorithms.SelectedItem + " (" + alg.GetType().Name + ") on " + Chips.SelectedItem
				+ ": " + alg.ainputs.Length + " inputs, " + alg.aoutputs.Length + " outputs, bound to " + alg.DspName);
			ControlSat sat = cell.CtrlSat as ControlSat;
			if (sat != null && sat.m_algCtrl != null)
				CellControl.Controls.Add(sat.m_algCtrl);
			else
				Write("CreateAlgCtrl gave no control");
		}

		/// <summary>The design surface's PackData, then the compiler's calls; logs what the stand-in kept.</summary>
		void SendData()
		{
			if (cell == null)
				return;
			// Control packets reach the algorithm through its AddPacket; the dynamics algorithms keep them in Packets.
			FieldInfo kept = alg == null ? null : alg.GetType().GetField("Packets");
			IList control = kept == null ? null : kept.GetValue(alg) as IList;
			// The size of every log is taken before PackData so that the loops below print only
			// what this send added. If Writes held 3 entries before, Skip(3) leaves just the new
			// ones.
			int controls = control == null ? 0 : control.Count, parms = alg == null ? 0 : alg.Params.TheList.Count;
			int regs = MainWindow.Axd.registers.Writes.Count, coefs = MainWindow.Axd.CoefUpdates.Count;
			int stored = chip.PacketHandler.Stored.Count, events = ModelLib.AD1940.Commands.Events.Count;
			EqSurface surface = new EqSurface();
			surface.Cells.Add(cell);
			cell.PackData(surface, EventArgs.Empty);
			Write(cell.Name + ": PackData done");
			if (alg == null)
				Write("no algorithm: ReceiveData, ReserveResources, Code and ReturnResources not called");
			else
			{
				// Data packed by the cell is used when there is any. Otherwise the Values text is
				// split on spaces and commas, empty pieces are dropped and each piece is parsed in
				// the invariant culture, so "0.5 0.25" gives an ArrayList of 0.5 and 0.25. A piece
				// that is not a number throws a FormatException, which Job logs.
				ArrayList data = cell.PackedData ?? new ArrayList(Values.Text.Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries)
					.Select(v => (object)double.Parse(v, CultureInfo.InvariantCulture)).ToArray());
				alg.ReceiveData(data, 0);
				Write("ReceiveData(" + Join(data) + ", 0); DoArray data: " + Join(alg.OutputData));
				Write("ReserveResources(1) = " + alg.ReserveResources(1) + "; Code: " + Join(alg.Code));
				alg.ReturnResources();
			}
			// Starts at the count taken before PackData; entries that are not ControlPackets are
			// printed with Convert.ToString.
			for (int i = controls; control != null && i < control.Count; i++)
			{
				ControlPacket c = control[i] as ControlPacket;
				Write("control packet " + (c == null ? Convert.ToString(control[i]) : c.Cmd + " " + c.Name + " = " + c.Value));
			}
			for (int i = parms; alg != null && i < alg.Params.TheList.Count; i++)
			{
				object pk = alg.Params.TheList[i];
				// A parameter packet is printed as each of its public fields with its value, read
				// by reflection.
				Write("parameter packet " + pk.GetType().Name + ": " + string.Join(", ", pk.GetType().GetFields().Select(f => f.Name + "=" + f.GetValue(pk))));
			}
			foreach (KeyValuePair<uint, uint> w in MainWindow.Axd.registers.Writes.Skip(regs))
				Write("register write " + w.Key + " <- " + w.Value);
			foreach (KeyValuePair<BaseAlgorithm, BaseCell> u in MainWindow.Axd.CoefUpdates.Skip(coefs))
				Write("coefficient update " + (u.Key == null ? "null" : u.Key.InstanceName) + " of " + u.Value.Name);
			foreach (KeyValuePair<uint, Data> s in chip.PacketHandler.Stored.Skip(stored))
				Write("stored packet at " + s.Key + ": " + string.Join(" ", Enumerable.Range(0, s.Value.Length).Select(i => s.Value[i].ToString("X2"))));
			foreach (string e in ModelLib.AD1940.Commands.Events.Skip(events))
				Write("model event: " + e);
		}

		// ---- Chips: the AD1940/AD1941 models' memory map, context menu and hardware ----

		TabPage ChipsPage()
		{
			TabPage p = new TabPage("Chips");
			ComboBox chips = At(p, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 8, 8, 200, 24);
			foreach (Type t in Types(t => typeof(DSP1940).IsAssignableFrom(t)))
				chips.Items.Add(new Item(t.Name, t));
			ListBox book = At(p, new ListBox(), 8, 70, 300, 330), hardware = At(p, new ListBox(), 320, 70, 300, 330);
			At(p, new Label { Text = "Address book (memory, address, name)" }, 8, 48, 300, 18);
			At(p, new Label { Text = "Hardware (HWInputs, HWOutputs, HWVolumeControls)" }, 320, 48, 300, 18);
			ComboBox status = At(p, new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList }, 630, 70, 150, 24);
			// Offers every BaseIC.Status value, with the first one preselected, to be set on the
			// model before its context menu is called.
			status.Items.AddRange(Enum.GetValues(typeof(BaseIC.Status)).Cast<object>().ToArray());
			status.SelectedIndex = 0;
			// Captured by the handlers below; null until a chip is selected, and the two buttons
			// return early while it is.
			DSP1940 model = null;
			chips.SelectedIndexChanged += Job("Chip", delegate
			{
				model = (DSP1940)Activator.CreateInstance((Type)((Item)chips.SelectedItem).Value);
				hardware.Items.Clear();
				hardware.Items.Add("HWInputs " + model.HWInputs + ", HWOutputs " + model.HWOutputs + ", HWVolumeControls " + model.HWVolumeControls);
				foreach (SpecificHardware h in model.Inputs().Concat(model.Outputs()).Concat(model.Volctrls()))
					hardware.Items.Add(h.key + ": " + h.name + " #" + h.number + (h.shared ? " (shared)" : ""));
			});
			At(p, new Button { Text = "Read memory map..." }, 220, 8, 150, 26).Click += Job("ReadMemoryAddresses", delegate
			{
				using (OpenFileDialog open = new OpenFileDialog { Title = "Data memory map (smem.map beside it)" })
				{
					// The model is checked first, so with no chip the dialog is never shown; the
					// using block disposes the dialog on every path.
					if (model == null || open.ShowDialog(this) != DialogResult.OK)
						return;
					// AddressBook is one shared instance; it is cleared before the read so the
					// list shows only this file's addresses.
					AddressBook.GetInstance().Clear();
					model.ReadMemoryAddresses(open.FileName.Replace('/', '\\'));
					book.Items.Clear();
					foreach (Address a in AddressBook.GetInstance().Regs)
						book.Items.Add(a.Memory + " " + a.Add + " " + a.Name);
					Write(model.GetType().Name + ": " + book.Items.Count + " addresses read from " + open.FileName);
				}
			});
			At(p, new Label { Text = "Compile status, then the context menu" }, 630, 48, 250, 18);
			At(p, new Button { Text = "OnContextClick" }, 630, 100, 150, 26).Click += Job("OnContextClick", delegate
			{
				if (model == null)
					return;
				// The compile status is set before OnContextClick, which gets null for both
				// arguments, and is logged again afterwards so that any change made by the menu
				// shows.
				model.CompilationStatus = (BaseIC.Status)status.SelectedItem;
				bool handled = model.OnContextClick(null, null);
				Write(model.GetType().Name + ": OnContextClick = " + handled + ", status now " + model.CompilationStatus);
			});
			if (chips.Items.Count > 0)
				chips.SelectedIndex = 0;
			return p;
		}

		// ---- Drivers: 001's board drivers by their attributes; write, read back; the flash board ----

		TabPage DriversPage()
		{
			TabPage p = new TabPage("Drivers");
			ListBox drivers = At(p, new ListBox(), 8, 28, 420, 260);
			At(p, new Label { Text = "Part, PC protocol, part protocol: driver" }, 8, 8, 420, 18);
			// Lists the concrete BaseHWdriver types of the assembly that holds
			// USBConverterBoard_Flash; an attribute a driver lacks shows as "?".
			foreach (Type t in typeof(USBConverterBoard_Flash).Assembly.GetTypes().Where(t => typeof(BaseHWdriver).IsAssignableFrom(t) && !t.IsAbstract).OrderBy(t => t.Name))
			{
				PartNumberAttribute part = Attr<PartNumberAttribute>(t);
				PCprotocolAttribute pc = Attr<PCprotocolAttribute>(t);
				PartProtocolAttribute bus = Attr<PartProtocolAttribute>(t);
				drivers.Items.Add(new Item((part == null ? "?" : part.PartNumber) + ", " + (pc == null ? "?" : pc.Protocol) + ", " + (bus == null ? "?" : bus.Protocol) + ": " + t.FullName, t));
			}
			At(p, new Label { Text = "Port (parallel) or chip select / I2C address (USB)" }, 440, 8, 300, 18);
			TextBox where = At(p, new TextBox { Text = "0" }, 440, 28, 100, 22);
			drivers.SelectedIndexChanged += delegate
			{
				Type t = (Type)((Item)drivers.SelectedItem).Value;
				PartAddressesAttribute addrs = Attr<PartAddressesAttribute>(t);
				where.Text = Attr<PCprotocolAttribute>(t).Protocol == "Parallel" ? "0x378" : addrs == null ? "0" : "0x" + addrs.Addresses[0].ToString("X");
			};
			BaseHWdriver driver = null;
			At(p, new Button { Text = "Initialise" }, 550, 26, 100, 26).Click += Job("Initialise", delegate
			{
				Type t = (Type)((Item)drivers.SelectedItem).Value;
				driver = (BaseHWdriver)Activator.CreateInstance(t);
				// Text starting with "0x" is read as hex, and Convert.ToInt32 accepts that prefix,
				// so "0x378" gives 888; any other text is read as decimal.
				int at = Convert.ToInt32(where.Text, where.Text.StartsWith("0x") ? 16 : 10);
				// Parallel drivers take the number as their port address; all other drivers take
				// it as their chip address.
				if (Attr<PCprotocolAttribute>(t).Protocol == "Parallel")
					driver.portAddress = at;
				else
					driver._chipAddress = at;
				Write(t.Name + ": DoCommunicationInit = " + driver.DoCommunicationInit() + ", ThreadInit = " + driver.ThreadInit());
			});
			At(p, new Label { Text = "Address" }, 440, 64, 100, 18);
			TextBox address = At(p, new TextBox { Text = "100" }, 440, 84, 100, 22);
			At(p, new Label { Text = "Bytes (hex)" }, 550, 64, 200, 18);
			TextBox bytes = At(p, new TextBox { Text = "00 80 00 00" }, 550, 84, 200, 22);
			At(p, new Button { Text = "Write, read back" }, 760, 82, 120, 26).Click += Job("Write", delegate
			{
				if (driver == null)
					return;
				// The address is decimal while each byte below is hex: "00 80 00 00" gives 0x00,
				// 0x80, 0x00, 0x00.
				uint at = uint.Parse(address.Text);
				Package pack = new Package(null, null, at);
				pack.values = bytes.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(b => Convert.ToByte(b, 16)).ToArray();
				bool written = driver.Write(pack);
				Package read = new Package(null, null, at);
				read.values = new byte[pack.values.Length];
				read.read = true;
				PackageReturn ret = driver.Read(read);
				byte[] back = ret == null ? read.values : ret.ReturnData as byte[];	// a null return leaves what was read in the pack
				Write(driver.GetType().Name + ": Write = " + written + ", read back at " + at + (ret == null ? " (into the pack)" : "") + ": " + (back == null ? "nothing"
					: string.Join(" ", back.Select(b => b.ToString("X2"))) + (back.Length == 4 ? " = " + new FixInt32Package(null, null, at, 5, 23) { Values = back }.TruncatedValue + " (5.23)" : "")));
			});
			At(p, new Label { Text = "Flash board (USB adapter): sector" }, 440, 300, 200, 18);
			NumericUpDown sector = At(p, new NumericUpDown { Minimum = 1, Maximum = 8, Value = 1 }, 640, 298, 50, 22);
			ProgressBar bar = At(p, new ProgressBar(), 440, 330, 440, 22);
			Button flash = At(p, new Button { Text = "Program" }, 700, 296, 100, 26);
			flash.Click += Job("Program", delegate
			{
				USBConverterBoard_Flash board = new USBConverterBoard_Flash();
				board.DoCommunicationInit();
				int s = (int)sector.Value;
				// image(n) gives n bytes counting up from the sector number and wrapping at 256
				// through the byte cast; for sector 2 and n = 3 it is {2, 3, 4}.
				Func<int, byte[]> image = n => Enumerable.Range(0, n).Select(i => (byte)(i + s)).ToArray();
				ProgressBar work = new ProgressBar();	// the programmer's bar, copied to the shown one
				// Programming runs on a worker thread so the window keeps responding; the worker
				// reports progress into the hidden bar work, never into the shown one.
				Thread t = new Thread(() => board.WriteToFlash2(image(0x1e00), image(0x1000), image(0x200), s, work));
				// A Windows Forms timer ticks on the UI thread, so the shown bar, the button and
				// the log are touched only there.
				System.Windows.Forms.Timer tick = new System.Windows.Forms.Timer { Interval = 100 };
				tick.Tick += delegate
				{
					bar.Value = work.Value;
					// Progress is copied every 100 ms. Once the worker has ended, the timer is
					// disposed so this tick is the last one, and the button is enabled again.
					if (t.IsAlive)
						return;
					tick.Dispose();
					flash.Enabled = true;
					Write("flash sector " + s + " programmed (program, parameter and target pages)");
				};
				// The button stays disabled until the worker ends, so a second programming run
				// cannot start while one is running.
				flash.Enabled = false;
				t.Start();
				tick.Start();
			});
			return p;
		}

		// ---- Windows: every public window and panel of the plug-ins that the example can construct: with no
		// arguments, or with a source count (6) and one-bit registers where those are all it asks for ----

		TabPage WindowsPage()
		{
			TabPage p = new TabPage("Windows");
			ListBox windows = At(p, new ListBox(), 8, 8, 500, 390);
			// Lists only controls that Maker can construct, leaving out open generic types, and
			// marks each one as a window or a panel.
			foreach (Type t in Types(t => typeof(Control).IsAssignableFrom(t) && Maker(t) != null && !t.ContainsGenericParameters))
				windows.Items.Add(new Item(t.FullName + (typeof(Form).IsAssignableFrom(t) ? " (window)" : " (panel)"), t));
			At(p, new Button { Text = "Open" }, 520, 8, 100, 26).Click += Job("Open", delegate
			{
				if (windows.SelectedItem == null)
					return;
				ConstructorInfo make = Maker((Type)((Item)windows.SelectedItem).Value);
				// Each int parameter gets 6, and each FixWord parameter gets a FixWord named after
				// the parameter that holds a single BoolField "bit0".
				Control c = (Control)make.Invoke(make.GetParameters().Select(a => a.ParameterType == typeof(int) ? (object)6 : new Analog.FixInt.FixWord(a.Name, new Analog.FixInt.BoolField("bit0"))).ToArray());
				Form f = c as Form;
				if (f == null)
				{
					// A panel is wrapped in a new form sized to it, but at least 200 by 100.
					f = new Form { Text = c.GetType().Name, ClientSize = new Size(Math.Max(c.Width, 200), Math.Max(c.Height, 100)) };
					f.Controls.Add(c);
				}
				f.Show();
				Write("opened " + windows.SelectedItem);
			});
			return p;
		}

		static ConstructorInfo Maker(Type t)
		{
			// Picks the constructor with the fewest parameters among those whose parameters are
			// all int or FixWord, so a parameterless constructor always wins when there is one.
			// Null means the type cannot be built here, and it is not listed.
			return t.GetConstructors().OrderBy(c => c.GetParameters().Length).FirstOrDefault(c => c.GetParameters().All(a => a.ParameterType == typeof(int) || a.ParameterType == typeof(Analog.FixInt.FixWord)));
		}
	}
}
