/*
 * Opens the 002 windows and panels on real forms and drives them through their properties, through
 * private fields read by name, and through button clicks and mouse calls. The outcome is checked
 * in control counts, field values, raised events and sampled pixels. Show stacks the controls on
 * one form, Field reaches named instance fields, and Pixel renders a control off-screen to read
 * one colour. Each test disposes what it opens, so no window outlives its test. The named
 * collection keeps these tests from running in parallel with one another.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Analog.BaseLib.IC;
using Analog.ComplexN;
using Analog.FixInt;
using EvviNex;
using WeldeLin;
using WeldeLin.Compressor;
using WeldeLin.Graphing;
using Xunit;

namespace Tests.EvviNex002
{
	/// <summary>002's windows and panels as they are opened: shown on a form and driven.</summary>
	[Collection("EvviNex002 windows")]
	public class WindowTests
	{
		/// <summary>
		/// Each control's Top is the sum of the heights placed before it, so heights 100 and 50
		/// give tops 0 and 100 with no overlap. DoEvents lets the show and load handlers run before
		/// the caller asserts anything. The caller owns and disposes the returned form.
		/// </summary>
		static Form Show(params Control[] controls)
		{
			Form f = new Form();
			f.Size = new Size(900, 700);
			int y = 0;
			foreach (Control c in controls)
			{
				c.Top = y;
				y += c.Height;
				f.Controls.Add(c);
			}
			f.Show();
			Application.DoEvents();
			return f;
		}

		/// <summary>
		/// Looks the field up on the runtime type. A private field declared only on a base class is
		/// not found, and GetField then returns null, so GetValue throws NullReferenceException; a
		/// wrong T throws InvalidCastException.
		/// </summary>
		internal static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
		}

		/// <summary>
		/// Draws the whole control into a new bitmap of its own size. The point is truncated to
		/// whole pixels, and a point outside the control makes GetPixel throw.
		/// </summary>
		static Color Pixel(Control c, PointF p)
		{
			using (Bitmap b = new Bitmap(c.Width, c.Height))
			{
				c.DrawToBitmap(b, new Rectangle(0, 0, c.Width, c.Height));
				return b.GetPixel((int)p.X, (int)p.Y);
			}
		}

		/// <summary>Job 1.</summary>
		[Fact]
		public void SourceWindowShowsTheRowsAskedAndATypedPositionReachesTheSurroundPanel()
		{
			// Only visible rows are counted, so a window built for 3 sources must hide its other
			// rows. The distance1 change below shows that a value can change with no owner
			// attached.
			using (floatingwindow w = new floatingwindow(3))
			{
				w.Show();
				Assert.Equal(3, w.Controls.OfType<Label>().Count(l => l.Visible && l.Text.StartsWith("Source")));
				Assert.Equal(3, w.Controls.OfType<NumericUpDown>().Count(n => n.Visible && n.Name.StartsWith("distance")));
				w.distance1.Value = 5;	// nobody listens yet
			}
			// The SurroundCtrl builds its own source window, and that window also shows two angle
			// spinners per row, six in all.
			SurroundCtrl ctrl = new SurroundCtrl();
			using (Form f = Show(ctrl))
			using (floatingwindow w = Field<floatingwindow>(ctrl, "sourceWindow"))
			{
				w.Show();
				Assert.Equal(6, w.Controls.OfType<NumericUpDown>().Count(n => n.Visible && n.Name.StartsWith("angle")));
				w.distance3.Value = 7;
				w.angle3.Value = 90;
				// Row 3 drives the third entry of sources. The distance 7 arrives as radius 0.7,
				// so the spinner counts tenths of the radius, while the angle passes through
				// unchanged.
				SoundSource s = (SoundSource)Field<ArrayList>(ctrl, "sources")[2];
				Assert.Equal(0.7, s.lastradius, 6);
				Assert.Equal(90, s.lastangle);
			}
		}

		/// <summary>Rules: a source sits at its radius (1 = the panel's edge) and angle (0 = ahead,
		/// clockwise) around the panel's centre; the curve graph runs from XMinimum dB to 0 dB both ways.</summary>
		[Fact]
		public void SourcesArePlacedByRadiusAndAngleAndCurveLevelsSpanTheGraph()
		{
			// The rectangle is 200x100 with its centre at (100, 50). Radius 1 at 90 degrees,
			// clockwise from ahead, lands on the right edge at x 100 + 100 = 200. Radius 0.5 at
			// 180 degrees points straight down: y = 50 + 0.5 * 50 = 75. Half-width and half-height
			// scale the radius separately.
			SoundSource s = new SoundSource(1, 90, new Rectangle(0, 0, 200, 100), null, 0);
			Assert.Equal(new Point(200, 50), new Point(s.xpos, s.ypos));
			s.UpdatePosition(0.5, 180, new Rectangle(0, 0, 200, 100));
			Assert.Equal(new Point(100, 75), new Point(s.xpos, s.ypos));
			// On a 91x46 graph, x -90 dB maps to column 0 and 0 dB to column 90. In y, -90 dB maps
			// to row 45 and 0 dB to row 0, so the screen y runs downward as the level falls.
			CurveGraph g = new CurveGraph { Size = new Size(91, 46) };
			Assert.Equal(new PointF(0, 45), g.ToScreen(-90, -90));
			Assert.Equal(new PointF(90, 0), g.ToScreen(0, 0));
		}

		/// <summary>Job 2.</summary>
		[Fact]
		public void RegisterWindowsOpenWithTheirFieldsAndDiagramsAndTheReadWriteWindowPassesItsTablesPackages()
		{
			// r2 gets a value through its indexer, so its DataString can be compared with the text
			// the 1953 window shows for the second word.
			FixWord r1 = new FixWord("R1", new BoolField("A")), r2 = new FixWord("R2", new BoolField("B"));
			r2[0] = 1;
			// The 4x0 window takes nine words, filled here with r2. Only lower bounds are checked
			// on the drawn pipes, triangles and grouped check boxes, and each window must be
			// disposed once its using block ends.
			foreach (Form w in new Form[] { new Win1953Reg(r1, r2), new Win4x0Reg(r1, r2, r2, r2, r2, r2, r2, r2, r2) })
			{
				using (w)
				{
					w.Show();
					Application.DoEvents();
					Assert.True(w.Controls.OfType<Pipe3D>().Count() > 10);
					Assert.True(w.Controls.OfType<ControlTest.Trianlge3D>().Count() > 2);
					Assert.True(w.Controls.OfType<GroupBox>().Sum(g => g.Controls.OfType<CheckBox>().Count()) > 3);
				}
				Assert.True(w.IsDisposed);
			}
			// txtValue2 holds the second word's DataString as soon as the window is constructed;
			// it does not need to be shown.
			Assert.Equal(r2.DataString, Field<TextBox>(new Win1953Reg(r1, r2), "txtValue2").Text);
			Assert.Equal(new Size(24, 24), Field<PictureBox>(new Win4x0Reg(), "picture12").Image.Size);

			// The keys are uint. A boxed int 0x20 is not equal to a boxed uint 0x20, so reading
			// the table with an int key would miss. The entries go in out of order to show that
			// writes follow ascending address.
			Hashtable table = new Hashtable { { 0x20u, new byte[] { 3 } }, { 0x10u, new byte[] { 1, 2 } } };
			Win4x0ReadWrite rw = new Win4x0ReadWrite(table);
			using (rw)
			{
				rw.Show();
				List<Package> written = new List<Package>();
				// WritingData records each outgoing package. ReadingData answers every read with
				// address + 1, so a read of 0x20 returns 0x21.
				rw.WritingData += delegate { written.Add(rw.WriteData); };
				rw.ReadingData += delegate { rw.ReadData.values = new byte[] { (byte)(rw.ReadData.address + 1) }; };
				// One press writes every table entry, address 0x10 first with its two bytes.
				Field<Button>(rw, "btnSetRegister").PerformClick();
				Assert.Equal(new uint[] { 0x10, 0x20 }, written.Select(p => p.address));
				Assert.Equal(new byte[] { 1, 2 }, written[0].values);
				// After btnGo, each read is stored back into the table. The list shows the address
				// as four hex digits and the value in hex: 0x10 + 1 becomes "0x0010: 11".
				Field<Button>(rw, "btnGo").PerformClick();
				Assert.Equal(new byte[] { 0x21 }, (byte[])rw.Table[0x20u]);
				Assert.Equal("0x0010: 11", Field<ListBox>(rw, "ValueList").Items[0]);
			}
			Assert.True(rw.IsDisposed);
		}

		/// <summary>Job 3.</summary>
		[Fact]
		public void StateVariablePanelsOpenAndTheLevelGraphShowsOnOffAndLevelOnItsSwitchAndMeter()
		{
			// The two state filter panels are only checked to open. The level graph mirrors OnOff
			// onto switch1 and Level onto levelIndicator1.
			SingleBandGraphG g = new SingleBandGraphG();
			using (Form f = Show(new StateFilterCTRL(), new StateFilterCTRLwQ(), g))
			{
				int flips = 0;
				g.OnOffChanged += delegate { flips++; };
				g.OnOff = true;
				g.Level = 40;
				Assert.True(g.switch1.On);
				Assert.Equal(40, g.levelIndicator1.IndicatorValue);
				// OnMouseDown is protected, so it is invoked through reflection. The press turns
				// the switch off, and that change reaches the graph's OnOff. The property set and
				// the press each raise OnOffChanged once, which gives 2 flips.
				typeof(Control).GetMethod("OnMouseDown", BindingFlags.Instance | BindingFlags.NonPublic)
					.Invoke(g.switch1, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
				Assert.False(g.OnOff);
				Assert.Equal(2, flips);
			}
		}

		/// <summary>Job 4.</summary>
		[Fact]
		public void CompressorCurvePanelsCarryKneeTimeConstantAndBreakPointsAndDrawTheTransferFunctions()
		{
			// button4 turns SoftKnee from on to off and raises SoftKneeChanged once. TimeConstant
			// keeps a negative value as given.
			RMSMixerG g = new RMSMixerG();
			RMSMixerGSingle s = new RMSMixerGSingle();
			using (Form f = Show(g, s))
			{
				int knee = 0;
				g.SoftKneeChanged += delegate { knee++; };
				Field<Button>(g, "button4").PerformClick();
				Assert.False(g.SoftKnee);
				Assert.Equal(1, knee);
				s.TimeConstant = -2.5;
				Assert.Equal(-2.5, s.TimeConstant);

				CurveGraph graph = Field<CurveGraph>(g, "Graph1");
				// Break points go in as DataPoint arrays and come back as PointF arrays.
				// SetBreakPointsCurve2 replaces what BreakPoints2 set. Curve 1 is drawn gold and
				// curve 2 green, which is checked by sampling at each point's ToScreen position.
				g.BreakPoints1 = new[] { new DataPoint(-90, -90), new DataPoint(-30, -30) };
				g.BreakPoints2 = new[] { new DataPoint(-60, -45) };
				g.SetBreakPointsCurve2(new[] { new PointF(-60, -50) });
				Assert.Equal(new PointF(-30, -30), g.GetBreakPointsCurve1()[1]);
				Assert.Equal(new PointF(-60, -50), g.GetBreakPointsCurve2()[0]);
				Assert.Equal(Color.Gold.ToArgb(), Pixel(graph, graph.ToScreen(-30, -30)).ToArgb());
				Assert.Equal(Color.Green.ToArgb(), Pixel(graph, graph.ToScreen(-60, -50)).ToArgb());
				s.BreakPoints1 = new[] { new DataPoint(-40, -20) };
				Assert.Equal(new PointF(-40, -20), s.GetBreakPointsCurve1()[0]);

				// flat 0 dB and -20 dB: rows 1/4 and 1/2 down the -60..+20 dB plot
				ComplexArr tf1 = new ComplexArr(), tf2 = new ComplexArr();
				// Only the real parts are set: 1.0 is 0 dB and 0.1 is -20 dB. The first function
				// received is drawn gold and the second green, so s, given the two functions
				// swapped, has its gold line on the -20 dB row.
				tf1.Re = Enumerable.Repeat(1.0, tf1.Size).ToArray();
				tf2.Re = Enumerable.Repeat(0.1, tf2.Size).ToArray();
				g.ReceiveTransferFunctions(tf1, tf2);
				s.ReceiveTransferFunctions(tf2, tf1);
				Assert.Equal(Color.Gold.ToArgb(), Pixel(g.simsgraph, new PointF(100, 50)).ToArgb());
				Assert.Equal(Color.Green.ToArgb(), Pixel(g.simsgraph, new PointF(100, 100)).ToArgb());
				Assert.Equal(Color.Gold.ToArgb(), Pixel(s.simsgraph, new PointF(100, 100)).ToArgb());
			}
		}

		/// <summary>Job 5.</summary>
		[Fact]
		public void DesignDebugAndFlashWindowsAndTheEncoderOpen()
		{
			// Close on a form shown modelessly also disposes it, which the IsDisposed check relies
			// on.
			foreach (Form w in new Form[] { new LevelDetectorDesignWnd(), new DebugWnd(), new FlashDownloader() })
			{
				w.Show();
				Application.DoEvents();
				Assert.True(w.Visible);
				w.Close();
				Assert.True(w.IsDisposed);
			}
			// The encoder returns null for an empty list.
			Assert.Null(new EvviNex.Encoder().EncodeArray(new ArrayList()));
		}
	}
}
