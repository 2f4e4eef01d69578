/*
 * Drives MyDataGrid with synthesized mouse, key and window messages and checks editing, row
 * layout, scrolling, lookup by name and painting. Rows are MyDataGridItem objects whose
 * ChildFields hold the cells. A click goes to the grid at a cell's own location, and the grid
 * opens an edit box as a visible child control. The tests find that box, type into it, then commit
 * with Return, Tab or a click on another cell. Painting is checked by drawing into bitmaps and
 * sampling pixels, and each test disposes the form that hosts its grid.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using WeldeLin.CustomGrid;

namespace Tests.WeldeLin003.Grid
{
	public class GridTests
	{
		internal static void Call(Control c, string method, object arg)
		{
			// Looks up the protected method by the exact runtime type of arg, so a KeyEventArgs
			// selects OnKeyDown(KeyEventArgs); arg must not be null, because GetType is called on
			// it.
			typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { arg.GetType() }, null).Invoke(c, new object[] { arg });
		}

		private static void Click(MyDataGrid grid, Field cell)
		{
			// Clicks 2 px inside the cell's top left corner, so the point falls inside the cell.
			Point p = cell.GetFieldLocation(cell);
			Click(grid, p.X + 2, p.Y + 2);
		}

		private static void Click(MyDataGrid grid, int x, int y)
		{
			// The same args object is used for down and up, so the press and the release land on
			// one point.
			MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, x, y, 0);
			Call(grid, "OnMouseDown", e);
			Call(grid, "OnMouseUp", e);
		}

		private static bool Dark(Bitmap bmp, Rectangle r)
		{
			// Returns true at the first pixel in r with brightness below 0.2, which detects drawn
			// text or lines on a white background.
			for (int x = r.Left; x < r.Right; x++)
				for (int y = r.Top; y < r.Bottom; y++)
					if (bmp.GetPixel(x, y).GetBrightness() < 0.2f) return true;
			return false;
		}

		// the colour a button cell paints near its top left corner
		private static Color Corner(ButtonField button)
		{
			// Paints the button alone onto a white bitmap of its own size and returns pixel (3,3),
			// so pressed and released drawing can be compared.
			using (Bitmap bmp = new Bitmap(button.Width, button.Height))
			using (Graphics g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				button.Paint(new PaintEventArgs(g, new Rectangle(0, 0, bmp.Width, bmp.Height)));
				return bmp.GetPixel(3, 3);
			}
		}

		private static TextBox EditBox(MyDataGrid grid)
		{
			// Returns the first visible TextBox child; null means no text edit is open.
			foreach (Control c in grid.Controls)
				if (c is TextBox && c.Visible) return (TextBox)c;
			return null;
		}

		private static MyDataGridItem TextRow(MyDataGrid grid, string name, params string[] texts)
		{
			// Each text becomes a 50 px cell built with false as its last argument, like the
			// editable cell in the read-only test; the row takes the grid's item height and is
			// added at the end.
			MyDataGridItem row = new MyDataGridItem(grid, name, grid.ItemHeight);
			foreach (string text in texts)
				row.ChildFields.Add(new TextField(row, 50, text, false));
			grid.Add(row);
			return row;
		}

		private static MyDataGrid NewGrid(Form form)
		{
			// At 200x100, twelve rows overflow the grid and bring up the scroll bar. Showing the
			// form creates the handles that painting and message calls need.
			MyDataGrid grid = new MyDataGrid();
			grid.Size = new Size(200, 100);
			form.Controls.Add(grid);
			form.Show();
			return grid;
		}

		// Job 1: clicking a cell starts editing, typing and Enter commit the value.
		[Fact]
		public void ClickTypeEnterCommitsTextCell()
		{
			using (Form form = new Form())
			{
				MyDataGrid grid = NewGrid(form);
				int changes = 0;
				grid.ChangesMade += delegate { changes++; };
				MyDataGridItem row = TextRow(grid, "first", "a", "b");
				TextField cell = (TextField)row.ChildFields[1];

				// The click makes the second cell the active one and its row the selected item;
				// Return commits the typed text to that cell only and closes the edit.
				Click(grid, cell);
				TextBox box = EditBox(grid);
				Assert.Same(cell, grid.Active);
				Assert.Equal(grid.SelectedItem, row);
				box.Text = "typed";
				Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));

				Assert.Equal("typed", cell.Text);
				Assert.Null(EditBox(grid));
				Assert.Null(grid.Active);
				Assert.Equal("a", ((TextField)row.ChildFields[0]).Text);
				Assert.True(changes > 0);
			}
		}

		// Numeric, format, numeric control and function cells put their edit box over the cell in
		// the grid while editing; Enter commits what was typed.
		[Fact]
		public void EditBoxesOfNumberAndFunctionCellsShowInTheGridAndEnterCommits()
		{
			using (Form form = new Form())
			{
				MyDataGrid grid = NewGrid(form);
				// Widened to 300 px so all four cells, 200 px together, are in view.
				grid.Width = 300;
				MyDataGridItem row = new MyDataGridItem(grid, "row", grid.ItemHeight);
				NumericField numeric = new NumericField(row, 40, 1, false);
				FormatField format = new FormatField(row, 40, "0.00", false);
				NumericControlField control = new NumericControlField(row, 60, 1, false);
				control.Height = grid.ItemHeight;
				FunctionField function = new FunctionField(row, 60, "a", false);
				row.ChildFields.Add(numeric);
				row.ChildFields.Add(format);
				row.ChildFields.Add(control);
				row.ChildFields.Add(function);
				grid.Add(row);

				foreach (Field cell in new Field[] { numeric, format, control, function })
				{
					Click(grid, cell);
					Control box = null;
					// The last visible child that is not a scroll bar is taken as the open editor,
					// because these cells need not edit in a TextBox.
					foreach (Control c in grid.Controls)
						if (c.Visible && !(c is ScrollBar)) box = c;
					Assert.Equal(cell.GetFieldLocation(cell), box.Location);
					box.Text = "2.5";
					Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
					Assert.False(box.Visible);
					Assert.Null(grid.Active);
				}
				// Each cell keeps 2.5 in its own form: a number for the three numeric kinds and
				// the text "2.5" for the function cell.
				Assert.Equal(2.5, numeric.Value);
				Assert.Equal(2.5, format.Value);
				Assert.Equal(2.5, control.Value);
				Assert.Equal("2.5", function.Function);
			}
		}

		[Fact]
		public void TabCommitsAndMovesToNextRow()
		{
			using (Form form = new Form())
			{
				MyDataGrid grid = NewGrid(form);
				MyDataGridItem first = TextRow(grid, "first", "a");
				MyDataGridItem second = TextRow(grid, "second", "b");
				TextField cell = (TextField)first.ChildFields[0];

				Click(grid, cell);
				EditBox(grid).Text = "x";
				// ProcessTabKey is protected on ContainerControl and is called here as a forward
				// Tab; it commits x to the first row and selects the next row.
				typeof(ContainerControl).GetMethod("ProcessTabKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { true });

				Assert.Equal("x", cell.Text);
				Assert.Null(EditBox(grid));
				Assert.Same(second, grid.SelectedItem);

				// A second, empty grid on the same form: Tab with no rows selects nothing and must
				// not throw.
				MyDataGrid empty = NewGrid(form);
				typeof(ContainerControl).GetMethod("ProcessTabKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(empty, new object[] { true });
				Assert.Null(empty.SelectedItem);
			}
		}

		[Fact]
		public void ClickOnOtherCellFinishesFirstEditAndReadOnlyCellDoesNotEdit()
		{
			using (Form form = new Form())
			{
				MyDataGrid grid = NewGrid(form);
				MyDataGridItem row = new MyDataGridItem(grid, "row", grid.ItemHeight);
				TextField editable = new TextField(row, 50, "e", false);
				TextField readOnly = new TextField(row, 50, "r", true);
				row.ChildFields.Add(editable);
				row.ChildFields.Add(readOnly);
				grid.Add(row);

				Click(grid, editable);
				EditBox(grid).Text = "new";
				// Clicking the read-only cell ends the open edit, commits "new" and opens no box
				// of its own.
				Click(grid, readOnly);

				Assert.Equal("new", editable.Text);
				Assert.Null(EditBox(grid));
				editable.Text = "set";	// text set from code is what the next edit starts from
				// Opening the edit and leaving it without typing must keep the text set from code.
				Click(grid, editable);
				Click(grid, readOnly);
				Assert.Equal("set", editable.Text);
			}
		}

		[Fact]
		public void RowsStackOnAddInsertRemoveAndFollowScrolling()
		{
			using (Form form = new Form())
			{
				MyDataGrid grid = NewGrid(form);
				MyDataGridItem a = TextRow(grid, "a", "1");
				MyDataGridItem b = TextRow(grid, "b", "2");
				MyDataGridItem c = new MyDataGridItem(grid, "c", grid.ItemHeight);
				// Inserting at index 0 stacks c above a and b, each row one ItemHeight below the
				// one before.
				grid.Insert(c, 0);
				int h = grid.ItemHeight;
				Assert.Equal(new[] { 0, h, 2 * h }, new[] { c.Location.Y, a.Location.Y, b.Location.Y });

				grid.Remove(c);
				Assert.Equal(0, a.Location.Y);
				Assert.Equal(h, b.Location.Y);

				// Ten more rows make twelve, which overflows the 100 px grid. A scroll value of 10
				// moves every row up 10 px, so b goes from h to h - 10.
				for (int i = 0; i < 10; i++) TextRow(grid, "r" + i, "x");
				Assert.True(grid.vScrollBar1.Visible);
				grid.vScrollBar1.Value = 10;
				Assert.Equal(h - 10, b.Location.Y);

				// The edit box of a cell opens where the cell is drawn.
				TextField cell = (TextField)b.ChildFields[0];
				Click(grid, cell);
				Assert.Equal(h - 10, EditBox(grid).Location.Y);

				// A row scrolled partly out at the top still paints the part left in view.
				grid.vScrollBar1.Value = 3;
				using (Bitmap bmp = new Bitmap(grid.Width, grid.Height))
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.White);
					grid.PaintToThis(new PaintEventArgs(g, new Rectangle(0, 0, grid.Width, grid.Height)), 0, 0);
					bool ink = false;
					for (int x = 0; x < 50; x++)
						for (int y = 0; y < h - 3; y++)
							ink |= bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb();
					Assert.True(ink);
				}
			}
		}

		// Rows below a removed row answer clicks where they are drawn; a removed row answers none.
		[Fact]
		public void RemovedRowsNoLongerAnswerClicksAndRowsBelowMoveUp()
		{
			using (Form form = new Form())
			{
				MyDataGrid grid = NewGrid(form);
				Field[] cells = new Field[4];
				for (int i = 0; i < 4; i++) cells[i] = (Field)TextRow(grid, "r" + i, "x").ChildFields[0];
				int h = grid.ItemHeight;

				// The four rows sit at 0, h, 2h and 3h; after the last is removed, a click at its
				// old place finds no cell.
				grid.RemoveAt(3);
				Click(grid, 2, 3 * h + 2);
				Assert.Null(grid.Active);
				// Removing the first row moves row 1 up to y 0, so a click at the top now hits its
				// cell; removing r1 by name does the same for row 2.
				grid.RemoveAt(0);
				Click(grid, 2, 2);
				Assert.Same(cells[1], grid.Active);
				grid.RemoveAt("r1");
				Click(grid, 2, 2);
				Assert.Same(cells[2], grid.Active);
			}
		}

		[Fact]
		public void RowsAreFoundAndRemovedByName()
		{
			using (Form form = new Form())
			{
				MyDataGrid grid = NewGrid(form);
				TextRow(grid, "Alpha", "1");
				TextRow(grid, "Beta", "2");

				// Lookup and removal by name ignore letter case.
				Assert.True(grid.Contains("beta"));
				grid.RemoveAt("ALPHA");
				Assert.False(grid.Contains("alpha"));
				Assert.Single(grid.Items);
			}
		}

		[Fact]
		public void ButtonAndCheckBoxCellsReactToMouse()
		{
			using (Form form = new Form())
			{
				MyDataGrid grid = NewGrid(form);
				MyDataGridItem row = new MyDataGridItem(grid, "row", grid.ItemHeight);
				ButtonField button = new ButtonField(row, 40, "go");
				button.Height = grid.ItemHeight;
				CheckBoxField check = new CheckBoxField(row, 30, "");
				check.Height = grid.ItemHeight;
				row.ChildFields.Add(button);
				row.ChildFields.Add(check);
				grid.Add(row);
				int pressed = 0, checkedChanged = 0;
				button.ButtonPressed += delegate { pressed++; };
				check.CheckedChanged += delegate { checkedChanged++; };

				// Each click raises its own cell's event once.
				Click(grid, button);
				Click(grid, check);

				Assert.Equal(1, pressed);
				Assert.Equal(1, checkedChanged);

				// the button shows its colour, and the gradient turns round while it is pressed
				button.ButtonColor = Color.Red;
				Point at = button.GetFieldLocation(button);
				MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, at.X + 2, at.Y + 2, 0);
				// The corner is sampled between down and up so the pressed drawing is caught: with
				// a red button, the green channel is under 100 at rest and over 200 while pressed.
				Call(grid, "OnMouseDown", press);
				Color down = Corner(button);
				Call(grid, "OnMouseUp", press);
				Color up = Corner(button);
				Assert.True(up.G < 100 && down.G > 200, up + " " + down);
			}
		}

		// A numeric control cell edits on a click and a check box keeps its tick, also one set
		// from code; in a row drawn lower down, the number's value and the "42 %" label are painted inside their cells.
		[Fact]
		public void NumericControlCheckBoxAndPercentCellsWorkAndPaintInTheirCells()
		{
			using (Form form = new Form())
			{
				MyDataGrid grid = NewGrid(form);
				MyDataGridItem row = new MyDataGridItem(grid, "row", grid.ItemHeight);
				NumericControlField number = new NumericControlField(row, 60, 7, false);
				CheckBoxField check = new CheckBoxField(row, 30, "");
				PercentField percent = new PercentField(row, 60);
				percent.Percent = 42;
				row.ChildFields.Add(number);
				row.ChildFields.Add(check);
				row.ChildFields.Add(percent);
				grid.Add(row);

				// A click on the numeric control cell makes it active; the next click, on the
				// check box, ticks it.
				Click(grid, number);
				Assert.Same(number, grid.Active);
				Click(grid, check);
				Assert.True(check.Checked);
				check.Checked = false;
				Assert.False(check.Checked);
				using (Bitmap bmp = new Bitmap(200, 60))
				using (Graphics g = Graphics.FromImage(bmp))
				{
					g.Clear(Color.White);
					// The row is painted 30 px lower, and the dark checks look only in the band y
					// 30..60, within the number cell's width and the percent cell's span, so ink
					// there means each cell drew in its own place.
					g.TranslateTransform(0, 30);
					row.Paint(new PaintEventArgs(g, Rectangle.Empty));
					Assert.True(Dark(bmp, new Rectangle(0, 30, number.Width, 30)));
					Assert.True(Dark(bmp, new Rectangle(percent.Location.X, 30, percent.Width, 30)));
				}
			}
		}

		// The grid paints what is left to paint between keystrokes; a paint must not ask for
		// another one, as each takes what was typed into the numeric control cell's box.
		[Fact]
		public void NumericControlCellTakesTypedDigitsWhileTheGridPaints()
		{
			using (Form form = new Form())
			{
				MyDataGrid grid = NewGrid(form);
				MyDataGridItem row = new MyDataGridItem(grid, "row", grid.ItemHeight);
				NumericControlField number = new NumericControlField(row, 60, 7, false);
				row.ChildFields.Add(number);
				grid.Add(row);
				Click(grid, number);
				TextBox box = EditBox(grid);
				MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance);
				foreach (char c in "42")
				{
					// Three Update calls before each character paint whatever is pending, so each
					// keystroke arrives between paints.
					for (int i = 0; i < 3; i++) grid.Update();	// what is left to paint
					wndProc.Invoke(box, new object[] { Message.Create(box.Handle, 0x102, (IntPtr)c, IntPtr.Zero) });	// WM_CHAR
				}
				Call(box, "OnKeyDown", new KeyEventArgs(Keys.Return));
				// Both digits must survive the paints for Return to commit 42.
				Assert.Equal(42, number.Value);
			}
		}

		[Fact]
		public void LevelDetectorRowReadsAndWritesItsComboCell()
		{
			using (Form form = new Form())
			{
				MyDataGrid grid = NewGrid(form);
				// The asserted Frequency of 1000 comes from these constructor arguments.
				LevelDetectorGridItem row = new LevelDetectorGridItem(grid, "ld", 0, 500, 2, 3);
				Assert.Equal("ld", row.Name);
				Assert.Equal(1000, row.Frequency);

				ComboBoxField combo = new ComboBoxField(row, 40, "", new object[] { "band", "peak" });
				// The cell is named child0 and added before FilterType is set; FilterType 1
				// selects the second item, "peak", and reads back as 1.
				combo.Name = "child0";
				row.ChildFields.Add(combo);
				row.FilterType = 1;

				Assert.Equal(1, combo.SelectedIndex);
				Assert.Equal("peak", combo.SelectedText);
				Assert.Equal(1, row.FilterType);

				// A change the row reports is the grid's change.
				grid.Add(row);
				int changes = 0;
				grid.ChangesMade += delegate { changes++; };
				// The handler is attached after Add, so the one change counted comes from raising
				// the row's protected OnChangesMade through reflection.
				typeof(MyDataGridItem).GetMethod("OnChangesMade", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(row, null);
				Assert.Equal(1, changes);
			}
		}

		[Fact]
		public void GridPaintsRowsOfEveryCellKind()
		{
			using (Form form = new Form())
			{
				MyDataGrid grid = NewGrid(form);
				MyDataGridItem row = new MyDataGridItem(grid, "row", grid.ItemHeight);
				// Header builds a separate row with two title cells, added above the data row.
				MyDataGridItem header = row.Header(grid, Color.LightGray, grid.ItemHeight, "one", "two");
				row.ChildFields.Add(new TextField(row, 30, "t", false));
				row.ChildFields.Add(new TitleField(row, 30, "title", true));
				row.ChildFields.Add(new NumericField(row, 30, 1.5, false));
				row.ChildFields.Add(new NumericControlField(row, 30, 2, false));
				row.ChildFields.Add(new FormatField(row, 30, "0.00", false));
				row.ChildFields.Add(new FunctionField(row, 30, "a+b", false));
				row.ChildFields.Add(new CheckBoxField(row, 30, ""));
				row.ChildFields.Add(new ComboBoxField(row, 30, ""));
				row.ChildFields.Add(new ButtonField(row, 30, "b"));
				PercentField percent = new PercentField(row, 30);
				percent.Percent = 40;
				row.ChildFields.Add(percent);
				grid.Add(header);
				grid.Add(row);

				Assert.Equal(2, header.ChildFields.Count);
				Assert.Equal("two", ((TextField)header.ChildFields[1]).Text);
				// Paints the header and one row with every cell kind; the test passes if no paint
				// throws.
				using (Bitmap bmp = new Bitmap(grid.Width, grid.Height))
				using (Graphics g = Graphics.FromImage(bmp))
					grid.PaintToThis(new PaintEventArgs(g, new Rectangle(0, 0, grid.Width, grid.Height)), 0, 1);
			}
		}
	}
}
