using Analog.BaseLib;
using Analog.BaseLib.IC;
using EvviNex;
using Xunit;

namespace Tests.EvviNex005
{
	/// <summary>005's editors given text over several lines and formulas with plain numbers.</summary>
	public class EditorFaultTests
	{
		/// <summary>Keywords that start the second or a later line are coloured like those of the first,
		/// and keywords and package names that end a line typed with Enter ('\n') are coloured.</summary>
		[Fact]
		public void ScriptEditorColoursKeywordsAtTheStartAndEndOfEveryLine()
		{
			Database.CurrentDatabase.Packages.Add(new Package(null, null, 0u) { name = "vin" });
			TextEditor ed = new TextEditor();
			using (GridAndEditorTests.Show(ed))
			{
				ed.Text = "x\r\nclear\r\nvoid y\r\nprint(y)\r\nvin";
				Assert.Equal(new[] { 0xFF0000, 0x00EAEA, 0x00EAEA, 0x0000FF }, DesignTests.Colours(ed, "clear", "void", "print", "vin"));
				ed.Text = "x\nclear\nvin\n";
				Assert.Equal(new[] { 0xFF0000, 0x0000FF }, DesignTests.Colours(ed, "clear", "vin"));
			}
		}

		/// <summary>A formula's numbers divide as numbers: 1/2 is a half.</summary>
		[Fact]
		public void FunctionParserDividesWholeNumbersExactly()
		{
			FunctionParser fp = new FunctionParser();
			using (GridAndEditorTests.Show(fp))
			{
				fp.FunctionString = "1/2*r + 3^-1*s + 1e-1";
				Assert.True(fp.Verify());
				Assert.Equal(2.0 + 1.0 + 0.1, fp.Evaluate(new double[] { 4, 3, 0 }), 9);
			}
		}
	}
}
