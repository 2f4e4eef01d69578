using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Analog.BaseLib.IC;
using EvviNex;
using WeldeLin.CustomGrid;
using Xunit;

namespace Tests.EvviNex005
{
	public class GridAndEditorTests
	{
		internal static Form Show(params Control[] controls)
		{
			Form f = new Form();
			f.Size = new Size(600, 400);
			foreach (Control c in controls)
				f.Controls.Add(c);
			f.Show();
			Application.DoEvents();
			return f;
		}

		private static void Call(object o, Type t, string method, params object[] args)
		{
			foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic))
				if (m.Name == method && m.GetParameters().Length == args.Length && m.GetParameters()[args.Length - 1].ParameterType.IsInstanceOfType(args[args.Length - 1]))
				{
					m.Invoke(o, args);
					return;
				}
			throw new MissingMethodException(method);
		}

		private static bool Pump(Func<bool> done, int ms)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			return done();
		}

		// Clicks sub item i of a row on the shown grid; gives the editor that opened over it.
		private static Control Open(MyDataGrid grid, MyDataGridItem row, int i)
		{
			Point at = row.GetFieldLocation(row);
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, at.X + i * (row.Width / row.SubItems.Length) + 2, at.Y + 2, 0);
			Call(grid, typeof(Control), "OnMouseDown", e);
			Call(grid, typeof(Control), "OnMouseUp", e);
			foreach (Control c in grid.Controls)
				if (c.Visible && c.Tag == row.SubItems[i])
					return c;
			return null;
		}

		// Clicks the button in the right half of sub item i.
		private static void Press(MyDataGrid grid, MyDataGridItem row, int i)
		{
			Point at = row.GetFieldLocation(row);
			((Button)grid.GetChildAtPoint(new Point(at.X + (4 * i + 3) * (row.Width / row.SubItems.Length) / 4, at.Y + 2))).PerformClick();
		}

		private static void Type(MyDataGrid grid, MyDataGridItem row, int i, string text)
		{
			Control ed = Open(grid, row, i);
			Pump(delegate { return false; }, 50);
			ed.Text = text;
			Call(ed, typeof(Control), "OnLeave", EventArgs.Empty);
		}

		private static Variable Var(string name, object value)
		{
			Variable v = new Variable();
			v.Name = name;
			v.Value = value;
			return v;
		}

		// Job 1: rows from the variables, an expression over them, verify; a parameter row added,
		// its format, gain, function and code edited, its rename reported by the grid.
		[Fact]
		public void ParameterGridTakesVariablesEditsVerifiesAndRenames()
		{
			NewParameterGrid grid = new NewParameterGrid();
			using (Form f = Show(grid))
			{
				grid.SetVariables(new ArrayList { Var("out", "k * V"), Var("k", 3.0) });
				Assert.Equal(2, grid.Grid.Rows.Count);
				// The variables' rows show their name, value and unit.
				using (Bitmap b = new Bitmap(grid.Width, 2 * ((MyDataGridItem)grid.Grid.Rows[0]).Height))
				using (Graphics g = Graphics.FromImage(b))
				{
					grid.PaintToThis(new PaintEventArgs(g, new Rectangle(Point.Empty, b.Size)), 0, 1);
					int ink = 0;
					for (int x = 0; x < b.Width; x++)
						for (int y = 0; y < b.Height; y++)
							if (b.GetPixel(x, y) != b.GetPixel(b.Width - 1, 0)) ink++;
					Assert.True(ink > 0);
				}
				Assert.Equal("k", ((MyDataGridItem)grid.Grid.Rows[1]).ParameterName);
				Assert.Equal(6.0, grid.Evaluate(new double[] { 2.0 }, 0));
				Assert.False(grid.VerifyAll());
				((MyDataGridItem)grid.Grid.Rows[0]).Value = "1.5";
				Assert.True(grid.VerifyAll());

				NewParameterGridItem p = new NewParameterGridItem(grid, "vol", "control_out()", true, 12, 5, 1);
				Assert.Equal(3, grid.Add(p));
				Control format = p.GetColumnByTag("Format").Editor;
				format.Text = "1.15";
				Call(format, typeof(Control), "OnLeave", EventArgs.Empty);
				Assert.Equal(15, p.FormatFractional);
				p[2] = "#0.5#";
				Assert.Equal(0.5, p["Gain"]);
				Assert.Equal("Volume Control", p["Function"]);
				p.Code = "vol = 2*k;";
				Assert.Equal("vol = 2*k;", p.Code);

				string renamed = null;
				grid.NameChanged += delegate (object s, string o, string n) { renamed = o + ">" + n; };
				Type(grid, p, 0, "volume");
				Assert.Equal("vol>volume", renamed);
				CompilerResults cr = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateInMemory = true },
					"namespace Gen { public class volume { public double Evaluate(object[] a) { return (double)a[0] * 2; } } }");
				Assert.Equal(3.0, p.Evaluate(new double[] { 1.5 }, cr, "Gen"));
			}
		}

		// Done criterion: the rows show on the grid and are edited there: control and variable
		// values and names, a parameter row's format, function, name and code, a table row's name
		// and points.
		[Fact]
		public void RowsAreEditedOnTheShownGrid()
		{
			NewParameterGrid grid = new NewParameterGrid();
			grid.Size = new Size(580, 120);
			using (Form f = Show(grid))
			{
				NewParameterGridItem p = new NewParameterGridItem(grid, "vol", "x()", true, 12, 5, 1);
				NewMultiParameterGridItem t = new NewMultiParameterGridItem(grid, "Table", "curve", 2, 12);
				NewControlGridItem c = new NewControlGridItem(grid, "lvl", 0, 1, 0.1, 0.5);
				NewVariableGridItem v = new NewVariableGridItem(grid, "x", 2.5);
				foreach (MyDataGridItem row in new MyDataGridItem[] { p, t, c, v })
					grid.Add(row);
				Application.DoEvents();
				int w = p.Width / 11, dark = 0;
				using (Bitmap b = new Bitmap(w, p.Height))
				{
					grid.DrawToBitmap(b, grid.ClientRectangle);
					for (int x = 0; x < w; x++)
						for (int y = 0; y < p.Height; y++)
							if (b.GetPixel(x, y).GetBrightness() < 0.3f) dark++;
				}
				Assert.True(dark > 0);
				int values = 0;
				c.ValueChanged += delegate { values++; };
				v.ValueChanged += delegate { values++; };
				Type(grid, c, 4, "0.4");
				Type(grid, c, 1, "0.1");
				c.ParameterName = "lv";
				Type(grid, c, 0, "level");
				Type(grid, v, 1, "0.75");
				Type(grid, v, 0, "y");
				Assert.Equal(0.4, c.Value);
				Assert.Equal(0.1, c.Minimum);
				Assert.Equal(0.75, v.Value, 3);
				Assert.Equal(2, values);
				Assert.Equal("level y", c.ParameterName + " " + v.ParameterName);

				string names = "";
				grid.NameChanged += delegate (object s, string o, string n) { names += o + ">" + n + " "; };
				grid.TableNameChanged += delegate (object s, string o, string n) { names += o + ">" + n + " "; };
				// A wrong format gives one box, the editor gone under it, and the default; the
				// format typed next is taken. A table's format is typed the same way.
				Button other = new Button();
				f.Controls.Add(other);
				Control format = Open(grid, p, 1);
				format.Text = "abc";
				int boxes = 0;
				bool shown = false, done = false;
				System.Threading.Thread user = new System.Threading.Thread(delegate()
				{
					while (!done)
					{
						System.Threading.Thread.Sleep(100);
						f.BeginInvoke(new MethodInvoker(delegate
						{
							foreach (Form b in Application.OpenForms)
								if (b.GetType().Name.Contains("MessageBox") && b.Tag == null)
								{
									boxes++;
									shown |= format.Visible;
									// A second box: the next leave is let through, so the test ends.
									if (boxes > 1) format.Text = "1.23";
									b.Tag = b;
									b.DialogResult = DialogResult.OK;
									return;
								}
						}));
					}
				});
				user.Start();
				other.Focus();
				Pump(delegate { return false; }, 300);
				done = true;
				user.Join();
				Assert.Equal("1 False X01.XX", boxes + " " + (shown || format.Visible) + " " + p.Format);
				Type(grid, p, 1, "12.3");
				Type(grid, t, 1, "1.23");
				Assert.Equal("12 3 1 23", p.FormatInt + " " + p.FormatFractional + " " + t.FormatInt + " " + t.FormatFractional);
				ComboBox fn = (ComboBox)Open(grid, p, 6);
				fn.SelectedIndex = 1;
				Call(fn, typeof(Control), "OnLeave", EventArgs.Empty);
				Assert.Equal("Control Amplifier", p.Function);
				p.ParameterName = "gain";
				t.ParameterName = "points";
				Type(grid, p, 0, "level");
				Type(grid, t, 0, "table");
				Assert.Equal("gain>level points>table ", names);
				ContextMenu menu = (ContextMenu)typeof(NewParameterGridItem).GetField("ctxt_menu", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(p);
				new System.Threading.Thread(delegate() { System.Threading.Thread.Sleep(500); f.BeginInvoke(new MethodInvoker(delegate { typeof(ContextMenu).GetMethod("Hide", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(menu, null); })); }).Start();
				Point at = p.GetFieldLocation(p);
				Call(grid, typeof(Control), "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, at.X + 2, at.Y + 2, 0));
				Assert.Equal("Properties", menu.MenuItems[0].Text);

				p.Code = "a = 1;";
				Press(grid, p, 6);
				WeldeLin.CodeEditor ed = (WeldeLin.CodeEditor)typeof(NewParameterGridItem).GetField("code", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(p);
				Assert.Equal("Code Editor: a = 1;", ed.Text + ": " + ed.Code);
				ed.Code = "a = 2;";
				((Button)ed.Controls["button4"]).PerformClick();
				Assert.Equal("a = 2;", p.Code);

				Press(grid, t, 3);
				WeldeLin.TableEditor te = (WeldeLin.TableEditor)typeof(NewMultiParameterGridItem).GetField("table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(t);
				te.Controls["textBox1"].Text = "1\r\n2.5";
				((Button)te.Controls["OK"]).PerformClick();
				Assert.Equal(new double[] { 1, 2.5 }, t.TableValues);
			}
		}

		// A new parameter row reads its flags unset, and its comment cell's editor takes text.
		[Fact]
		public void NewParameterRowReadsItsFlagsAndTakesAComment()
		{
			using (Form f = Show())
			{
				NewParameterGridItem p = new NewParameterGridItem(f, "vol", "x()", true, 12, 5, 1);
				Assert.False(p.CodeMode || p.IsVolumeControl);
				p.SubItems[4].Edit(f, Rectangle.Empty, p.GetColumnByTag("Comment"));
				p.GetColumnByTag("Comment").EditorComponent.Text = "note";
			}
		}

		// Job 2: a table row's values exist from the start; its table editor checks one number
		// per line and hands them back. 005's own table editor checks its text with the tokenizer.
		[Fact]
		public void TableRowsTakeTheirNumbersBackFromTheTableEditor()
		{
			NewParameterGrid grid = new NewParameterGrid();
			using (Form f = Show(grid))
			{
				NewMultiParameterGridItem t = new NewMultiParameterGridItem(grid, "Table", "curve", 3, 12);
				grid.Add(t);
				Assert.Equal(new double[3], t.TableValues);
				Call(t, typeof(NewMultiParameterGridItem), "ShowTableEditor", t, EventArgs.Empty);
				WeldeLin.TableEditor ed = (WeldeLin.TableEditor)typeof(NewMultiParameterGridItem).GetField("table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(t);
				Control box = ed.Controls["textBox1"];
				box.Text = "1\r\nx\r\n3";
				((Button)ed.Controls["OK"]).PerformClick();
				Assert.False(ed.IsDisposed);
				box.Text = "1\r\n2.5\r\n3";
				((Button)ed.Controls["OK"]).PerformClick();
				Assert.True(ed.IsDisposed);
				Assert.Equal(new double[] { 1, 2.5, 3 }, t.TableValues);

				double[] back = null;
				EvviNex.TableEditor own = new EvviNex.TableEditor(grid, new double[] { 4, 0.5 });
				own.TableChanged += delegate (object s, double[] v) { back = v; };
				own.Show();
				((Button)own.Controls["OK"]).PerformClick();
				Assert.Equal(new double[] { 4, 0.5 }, back);
			}
		}

		// Job 3: control and variable rows read their cells; the classic grid reports value and
		// run-time flag changes, and a painted row asks for no further paint.
		[Fact]
		public void ControlAndVariableRowsAndTheClassicGridRaiseTheirEvents()
		{
			NewControlGridItem c = new NewControlGridItem(null, "vol", 0, 1, 0.1, 0.5);
			Assert.Equal(0.5, c.Value);
			Assert.Equal(1.0, c.Maximum);
			NewVariableGridItem v = new NewVariableGridItem(null, "x", 2.5);
			int flips = 0;
			v.RuntimeControlChanged += delegate { flips++; };
			v.RuntimeControl = true;
			Assert.Equal(1, flips);
			Assert.Equal(2.5, v.Value, 3);

			VariableGrid vg = new VariableGrid();
			VariableGridItem item = new VariableGridItem("a", 1), other = new VariableGridItem("b", 2);
			vg.Add(item);
			vg.Add(other);
			using (Form f = Show(vg))
			{
				// a name typed into one row is kept when its box loses focus; the other row keeps its own
				item.textBox1.Focus();
				item.textBox1.Text = "c";
				other.textBox1.Focus();
				Application.DoEvents();
				Assert.Equal(new[] { "c", "b" }, new[] { item.ParameterName, other.ParameterName });
				int values = 0, runtime = 0, paints = 0;
				vg.ValueChanged += delegate { values++; };
				vg.RuntimeControlChanged += delegate { runtime++; };
				item.Value = 2;
				item.RuntimeControl = true;
				Assert.True(values > 0);
				Assert.Equal(1, runtime);
				item.Invalidated += delegate { paints++; };
				using (Graphics g = item.CreateGraphics())
					Call(item, typeof(Control), "OnPaint", new PaintEventArgs(g, item.ClientRectangle));
				Assert.Equal(0, paints);
				vg.Clear();	// a cleared row leaves the grid and reports nothing more
				Assert.False(vg.Controls.Contains(item));
				int reported = values;
				item.Value = 3;
				Assert.Equal(reported, values);
			}
		}

		// Job 4: the function of r, s and n works out for the values given; Verify tells whether
		// the text is a function.
		[Fact]
		public void FunctionParserEvaluatesAndVerifies()
		{
			FunctionParser fp = new FunctionParser();
			using (Form f = Show(fp))
			{
				fp.FunctionString = "2*r^2 + s/n - sqrt(4)";
				Assert.Equal(18.0, fp.Evaluate(new double[] { 3, 4, 2 }), 9);
				Assert.True(fp.Verify());
				fp.FunctionString = "r +* )";
				Assert.False(fp.Verify());
			}
		}

		// Rules: powers become Math.Pow over numbers, names, calls and bracketed groups; the table
		// check works out one expression per line and refuses a line that is none.
		[Fact]
		public void PowersAreTranslatedAndTableLinesAreWorkedOut()
		{
			Assert.Equal("System.Math.Pow((r+1),2)*System.Math.Pow(s,-n)", FunctionParser.FixComplexPowers("(r+1)^2*s^-n"));
			Assert.Equal(new double[] { 7, 4 }, new CustomControls.SilLExpression("1+2*3\r\n\r\n(1-3)^2").EvalExpression());
			Assert.Throws<FormatException>(delegate { new CustomControls.SilLExpression("1\n2 3").EvalExpression(); });
		}

		// Job 5: a held spin arrow steps again and again until let go, a press on the right arrow
		// (the right quarter) raises the value, an initial value with decimals is taken by the
		// empty box; the format box keeps the widths it is given.
		[Fact]
		public void SpinRepeatsWhileHeldAndFormatBoxKeepsItsWidths()
		{
			MySpinText b = new MySpinText();
			using (Form f = Show(b))
			{
				b.SetMin = 0;
				b.SetMax = 10;
				b.Increment = 1;
				b.CurrentValue = 8;
				MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0);
				Cursor.Position = b.PointToScreen(new Point(2, 2));
				Call(b, typeof(Control), "OnMouseDown", e);
				Assert.Equal(7, b.CurrentValue);
				Assert.True(Pump(delegate { return b.CurrentValue <= 5; }, 3000));
				Call(b, typeof(Control), "OnMouseUp", e);
				double held = b.CurrentValue;
				Pump(delegate { return false; }, 200);
				Assert.Equal(held, b.CurrentValue);
				e = new MouseEventArgs(MouseButtons.Left, 1, b.Width - 5, 2, 0);
				Cursor.Position = b.PointToScreen(e.Location);
				Call(b, typeof(Control), "OnMouseDown", e);
				Call(b, typeof(Control), "OnMouseUp", e);
				Assert.Equal(held + 1, b.CurrentValue);
				// held in the middle, one tick steps once
				e = new MouseEventArgs(MouseButtons.Left, 1, b.Width / 2, 2, 0);
				Cursor.Position = b.PointToScreen(e.Location);
				Call(b, typeof(Control), "OnMouseDown", e);
				Call(typeof(MySpinText).GetField("Button_timer", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null), typeof(Timer), "OnTick", EventArgs.Empty);
				Call(b, typeof(Control), "OnMouseUp", e);
				Assert.Equal(held + 2, b.CurrentValue);
			}
			MySpinText d = new MySpinText();
			d.Decimals = 2;
			d.SetInitialValue = 1.25;	// into the empty box it starts with
			Assert.Equal(1.25, d.SetInitialValue);
			TextBox typedBox = (TextBox)typeof(MySpinText).GetField("larry", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(d);
			Call(typedBox, typeof(Control), "OnKeyDown", new KeyEventArgs(Keys.A));	// a key unlocks the box
			typedBox.Text = "abc";
			Assert.Equal(0, d.SetInitialValue);

			EvviNex.FormatTextBox box = new EvviNex.FormatTextBox(2, 14);
			Assert.Equal("2.14", box.Format);
			box.Format = "1.23";
			Assert.Equal(23, box.FractionalWidth);
		}
	}
}
