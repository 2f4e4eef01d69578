/*
 * Tests the RMSTable control on a plain form. Each of its three spin fields raises its own change
 * event, its Graph button opens a table editor, and the editor checks each line before handing the
 * values back. The constructor sets the owner name, a maximum time constant of 500 and two values,
 * and adds the owner to the static dmRMSSTables list; Dispose removes it so the name does not
 * carry over into other tests.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using WeldeLin;
using WeldeLin.Compressor;
using Xunit;

namespace Tests.WeldeLin003.Curves
{
	[Collection("WeldeLin003Curves UI")]
	public class RmsTableTests : IDisposable
	{
		private Form form;
		private RMSTable rms;
		private ArrayList editable;

		public RmsTableTests()
		{
			form = new Form();
			rms = new RMSTable();
			form.Controls.Add(rms);
			form.Show();
			rms.OwnerName = "rms1";
			rms.MaxTimeConstant = 500;
			rms.Values = new double[] { 10, 20.5 };
			editable = (ArrayList)VSTable.parametermap["dmRMSSTables"];
			editable.Add("rms1");
		}

		public void Dispose()
		{
			editable.Remove("rms1");
			form.Dispose();
		}

		/// <summary>
		/// Returns whatever the control's editor field holds after the click, which is null when no
		/// editor opened.
		/// </summary>
		private TableEditorRMS OpenEditor()
		{
			UiDriver.Field<Button>(rms, "Graph").PerformClick();
			return UiDriver.Field<TableEditorRMS>(rms, "editor");
		}

		[Fact]
		public void SpinsRaiseTheirChanges_ButtonOpensTheTableEditor_EditedTableComesBack()
		{
			int tc = 0, hold = 0, decay = 0, curve = 0;
			rms.TCChanged += delegate { tc++; };
			rms.HoldChanged += delegate { hold++; };
			rms.DecayChanged += delegate { decay++; };
			rms.CurveChanged += delegate { curve++; };

			UiDriver.Field<MySpinText>(rms, "mySpinText1").Value = 5;
			UiDriver.Field<MySpinText>(rms, "mySpinText2").Value = 6;
			UiDriver.Field<MySpinText>(rms, "mySpinText3").Value = 7;
			Assert.Equal(new[] { 1, 1, 1 }, new[] { tc, hold, decay });

			TableEditorRMS editor = OpenEditor();
			Assert.NotNull(editor);
			TextBox text = UiDriver.Field<TextBox>(editor, "textBox1");
			// Values appear one per line with one decimal, and each line ends in CRLF.
			Assert.Equal("10.0\r\n20.5\r\n", text.Text);

			text.Text = "30\r\n40.25\r\n500\r\n";
			UiDriver.Field<Button>(editor, "OK").PerformClick();

			// 500 equals MaxTimeConstant and is accepted, so the upper bound is inclusive.
			Assert.Equal(new double[] { 30, 40.25, 500 }, rms.Values);
			Assert.Equal(1, curve);
			Assert.Null(UiDriver.Field<TableEditorRMS>(rms, "editor"));
			// After OK the editor field is cleared and the owner is taken off the list, so the
			// Remove in Dispose then finds nothing.
			Assert.False(editable.Contains("rms1"));
		}

		[Fact]
		public void EachSpinIsTheControlUnderItsButton()
		{
			foreach(string name in new[] { "mySpinText1", "mySpinText2", "mySpinText3" })
			{
				MySpinText spin = UiDriver.Field<MySpinText>(rms, name);
				// The button point lies half the spin's height in from its left edge, at its
				// vertical middle.
				System.Drawing.Point button = new System.Drawing.Point(spin.Left + spin.Height / 2, spin.Top + spin.Height / 2);
				Assert.True(rms.ClientRectangle.Contains(button));
				Assert.Same(spin, rms.GetChildAtPoint(button));
			}
		}

		[Fact]
		public void ValueOutOfRange_KeepsTheEditorOpenAndTheTable()
		{
			TableEditorRMS editor = OpenEditor();
			UiDriver.Field<TextBox>(editor, "textBox1").Text = "30\r\n501\r\n";
			UiDriver.Field<Button>(editor, "OK").PerformClick();

			Assert.Equal(new double[] { 10, 20.5 }, rms.Values);
			Assert.False(editor.IsDisposed);
			// 501 is over MaxTimeConstant; the error names the line and the allowed range, and no
			// value is stored.
			Assert.Equal("Line 2: not a number from 0 to 500", UiDriver.Field<Label>(editor, "errorLabel").Text);
			editor.Close();
		}

		[Fact]
		public void EditorOpensOnlyForAListedOwner_AndOnlyOnce()
		{
			TableEditorRMS first = OpenEditor();
			Assert.Same(first, OpenEditor());
			first.Close();

			// After the first editor is closed, a further click opens none.
			Assert.Null(OpenEditor());
		}
	}
}
