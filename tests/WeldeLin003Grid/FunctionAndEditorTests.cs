/*
 * Tests for the function-text parser, the function cell, the code editor and the SigmaDsp
 * outlining parser. They drive protected handlers through `GridTests.Call` and reach private
 * fields and handlers by reflection, so no real keyboard, mouse or focus is needed. Before a test
 * checks a result, it sets the variable list that verification and translation read. File dialogs
 * are accepted from a background thread that queues a button press onto the editor's UI thread
 * while the handler blocks in the modal dialog.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using Analog.BaseLib.IC;
using Xunit;
using WeldeLin;
using WeldeLin.CustomGrid;
using static Tests.WeldeLin003.Grid.GridTests;

namespace Tests.WeldeLin003.Grid
{
	public class FunctionAndEditorTests
	{
		/// <summary>
		/// The order matters to the tests: index 1 is the freq variable. Each display name (second
		/// argument) maps to an address (third) and a Uri (fourth).
		/// </summary>
		private static ArrayList Vars()
		{
			return new ArrayList { new Variable("g", "gain", "0x10", "dsp://gain"), new Variable("f", "freq", "0x20", "dsp://freq") };
		}

		// Job 2: display names become addresses, "://name" becomes the Uri, Enter asks for verification.
		[Fact]
		public void FunctionTextIsTranslatedAndEnterAsksForVerification()
		{
			// Each display name is swapped for its address while operators and literals stay, e.g.
			// gain→0x10 and freq→0x20, with "+1" kept.
			Assert.Equal("0x10*(0x20+1)", DumbFunctionParser.ParseEquation("gain*(freq+1)", Vars()));
			Assert.Equal("dsp://freq*2", DumbFunctionParser.ReplaceVariables("://freq*2", Vars()));

			using (DumbFunctionParser fp = new DumbFunctionParser())
			{
				int asked = 0;
				fp.VerifyRequested += delegate { asked++; };
				// `OnKeyDown` is protected, so it is invoked through reflection; this needs no
				// window or focus.
				Call(fp, "OnKeyDown", new KeyEventArgs(Keys.Enter));
				Assert.Equal(1, asked);
			}
		}

		[Fact]
		public void ReplaceVariablesStopsNamesAtCommasAndLeavesUnknownNames()
		{
			// A comma ends a name, so both "://gain" and "://freq" are replaced instead of one
			// name swallowing "gain,".
			Assert.Equal("max(dsp://gain,dsp://freq)", DumbFunctionParser.ReplaceVariables("max(://gain,://freq)", Vars()));
			// A name not in the list is left untouched, "://" prefix included.
			Assert.Equal("://other+1", DumbFunctionParser.ReplaceVariables("://other+1", Vars()));
		}

		[Fact]
		public void VerifyFunctionListsUsedVariablesAndFlagsUnknownNames()
		{
			using (DumbFunctionParser fp = new DumbFunctionParser())
			{
				fp.Variables = Vars();
				fp.Code = "freq*2.5+freq";
				fp.VerifyFunction();
				// Status 1 means every name is known; freq is used twice yet listed once, and
				// gain, which is unused, is not listed.
				Assert.Equal(1, fp.Status);
				// This compares against the same Variable instance held in the list, not a copy
				// built from equal strings.
				Assert.Equal(new object[] { fp.Variables[1] }, fp.VariableList.ToArray());

				fp.Code = "freq*bogus";
				fp.VerifyFunction();
				Assert.Equal(0, fp.Status);
			}
		}

		[Fact]
		public void FunctionCellVerifiesWithTheVariablesItIsGiven()
		{
			// With a null row, the cell still verifies against only the variables set on it.
			FunctionField cell = new FunctionField(null, 60, "gain*2", false);
			cell.Variables = Vars();
			cell.FinishEdit();
			Assert.Equal(1, cell.Status);
		}

		[Fact]
		public void RightMouseButtonOnFunctionTextRaisesRightClick()
		{
			using (DumbFunctionParser fp = new DumbFunctionParser())
			{
				int clicks = 0;
				fp.RightClick += delegate { clicks++; };
				Call(fp, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
				Call(fp, "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, 1, 1, 0));
				Assert.Equal(1, clicks);
			}
		}

		[Fact]
		public void FunctionCellEnterVerifiesAndStoresTheCode()
		{
			FunctionField cell = new FunctionField(null, 60, "gain", false);
			cell.StartEdit();
			// The cell's private parser is read after `StartEdit`, so the test types into the same
			// parser the cell edits with.
			DumbFunctionParser fp = (DumbFunctionParser)typeof(FunctionField).GetField("fp", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(cell);
			fp.Variables = Vars();
			fp.Code = "gain+freq";
			int verify = 0;
			cell.VerifyRequested += delegate { verify++; };
			Call(fp, "OnKeyDown", new KeyEventArgs(Keys.Enter));

			Assert.Equal(1, verify);
			Assert.True(cell.Verified);
			Assert.Equal("gain+freq", cell.Function);
			Assert.Equal(1, cell.Status);
			// Both variables set on the parser show up on the cell after Enter.
			Assert.Equal(2, cell.Variables.Count);
		}

		// Job 3: the code editor shows the code, OK hands the edited code back.
		[Fact]
		public void CodeEditorHandsBackEditedCodeOnOk()
		{
			// The editor is tied to this owner; the closing test below relies on the owner
			// disposing it.
			using (Control owner = new Control())
			using (CodeEditor editor = new CodeEditor(owner, "x = 1;"))
			{
				Assert.Equal("x = 1;", editor.Code);
				string handed = null;
				int verify = 0;
				editor.CodeChanged += delegate(object sender, string code) { handed = code; };
				editor.Verify += delegate { verify++; };
				// `Button.PerformClick` only clicks when the button can be selected, so the editor
				// must be shown first.
				editor.Show();
				// The text is edited after construction, so the handed-back value proves OK takes
				// the current editor text, not the initial code.
				editor.Editor.Text = "x = 2;";
				((Button)editor.AcceptButton).PerformClick();

				Assert.Equal("x = 2;", handed);
				Assert.Equal(1, verify);
			}
		}

		// Runs an open or save button handler and accepts its file dialog, given the file name.
		private static void ThroughDialog(CodeEditor editor, string dialog, string handler, string path)
		{
			BindingFlags f = BindingFlags.NonPublic | BindingFlags.Instance;
			((FileDialog)typeof(CodeEditor).GetField(dialog, f).GetValue(editor)).FileName = path;
			// The dialog runs modally; a user presses its OK button once it is up. Only a shown
			// form counts, so a hidden form still listed in OpenForms is never pressed instead.
			bool done = false;
			// The handler blocks the test thread inside the modal dialog, so the press has to come
			// from another thread. `BeginInvoke` queues it onto the UI thread, where the dialog's
			// modal loop runs it.
			System.Threading.Thread user = new System.Threading.Thread(delegate()
			{
				while (true)
				{
					System.Threading.Thread.Sleep(200);
					// `done` is checked here and again inside the queued delegate, since several
					// queued presses may run; only the first one that finds a form presses it.
					if (done) return;
					try
					{
						editor.BeginInvoke(new MethodInvoker(delegate
						{
							foreach (Form form in Application.OpenForms)
								if (!done && form != editor && form.Visible && form.AcceptButton != null)
								{
									done = true;
									((Button)form.AcceptButton).PerformClick();
									return;
								}
						}));
					}
					catch (InvalidOperationException)
					{
						// The editor is already gone: the test is over.
						return;
					}
				}
			});
			// A background thread cannot keep the test process alive if it never sees `done`.
			user.IsBackground = true;
			user.Start();
			// Button handlers take (sender, EventArgs); the sender is passed as null.
			typeof(CodeEditor).GetMethod(handler, f).Invoke(editor, new object[] { null, EventArgs.Empty });
			// Set once the handler returns, this stops the poller even when no press was needed.
			done = true;
		}

		[Fact]
		public void CodeEditorSavesAsUnicodeAndOpensTheFileAgain()
		{
			// A fresh Guid name keeps parallel or repeated runs apart; `finally` deletes the file
			// even when an assertion fails.
			string path = Path.Combine(Path.GetTempPath(), "code_" + Guid.NewGuid().ToString("N") + ".txt");
			try
			{
				using (Control owner = new Control())
				using (CodeEditor editor = new CodeEditor(owner, "x = 1;"))
				{
					editor.Show();
					ThroughDialog(editor, "saveFileDialog1", "button1_Click", path);
					// Reading with `Encoding.Unicode` checks the save wrote UTF-16 text.
					Assert.Equal("x = 1;", File.ReadAllText(path, Encoding.Unicode));

					// Clearing the code first means the next assertion can only pass if the text
					// came back from the file.
					editor.Code = "";
					ThroughDialog(editor, "openFileDialog1", "button2_Click", path);
					Assert.Equal("x = 1;", editor.Code);
				}
			}
			finally
			{
				File.Delete(path);
			}
		}

		[Fact]
		public void CodeEditorClosesWithItsOwner()
		{
			// There is no `using` here: only disposing the owner may dispose the editor.
			Control owner = new Control();
			CodeEditor editor = new CodeEditor(owner, "");
			editor.Show();
			owner.Dispose();
			Assert.True(editor.IsDisposed);
		}

		[Fact]
		public void SigmaDspParserFoldsBracesAndWrapsPairsInLanguageNodes()
		{
			using (SyntaxEditor editor = new SyntaxEditor())
			{
				// Setting `Text` after the language is attached makes the document parse and build
				// outlining nodes.
				editor.Document.Language = new SyntaxLanguage("SigmaDsp", new SigmaDspParser());
				editor.Text = "a { b { c } } d";

				List<OutliningNode> nodes = new List<OutliningNode>(editor.Document.OutliningNodes);
				List<string> keys = nodes.ConvertAll(n => n.Key + "@" + n.Range.StartOffset + "-" + n.Range.EndOffset);
				// Offsets in "a { b { c } } d": braces sit at 2, 6, 10 and 12, so the outer pair
				// covers 2 to 13 and the inner pair 6 to 11. The Language nodes are empty ranges
				// at offsets 1 and 12.
				Assert.Equal(new[] { "Language:SigmaDsp@1-1", "{}@2-13", "{}@6-11", "Language:SigmaDsp@12-12" }, keys.ToArray());
				Assert.Equal("Code Block...", nodes[0].CollapsedText);
				Assert.Equal("...", nodes[1].CollapsedText);
			}
		}
	}
}
