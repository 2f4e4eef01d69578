using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Analog.BaseLib;
using Analog.BaseLib.Cell;
using Analog.BaseLib.IC;
using Analog.BaseLib.ICGraph;
using EvviNex;
using Xunit;

namespace Tests.EvviNex005
{
	/// <summary>005's design cell, watch window and script editor.</summary>
	public class DesignTests
	{
		static Design_1940 Placed(out DesignAlg alg)
		{
			Design_1940 cell = new Design_1940();
			alg = (DesignAlg)cell.AddAlgorithm(Toolbox.Algorithms(typeof(Design_1940), typeof(DSP1940), typeof(Design_1940).Assembly).Single(a => a.Key == "Designer").Value, "IC 1");
			return cell;
		}

		static T RoundTrip<T>(T o)
		{
			BinaryFormatter f = new BinaryFormatter();
			MemoryStream s = new MemoryStream();
			f.Serialize(s, o);
			s.Position = 0;
			return (T)f.Deserialize(s);
		}

		/// <summary>Job 1: placed, its control is the designer window with the chip's settings; saved and loaded back in the new layout.</summary>
		[Fact]
		public void PlacedDesignerOpensItsWindowAndLoadsBack()
		{
			DesignAlg alg;
			Design_1940 cell = Placed(out alg);
			Assert.Same(cell.DesignWin, ((ControlSat)cell.CtrlSat).m_algCtrl);
			Assert.Equal("IC 1", cell.DesignWin.ChipName);
			cell.DesignWin.DesignerName = "room"; cell.DesignWin.Settings = "48k";
			Design_1940 back = RoundTrip(cell);
			Assert.Same(back.DesignWin, back.CreateAlgCtrl(0));
			NewDesignAlg designed = (NewDesignAlg)back.DesignWin.Algorithm;
			Assert.Equal(new[] { "room", "IC 1", "48k" }, new[] { designed.DesignerName, designed.Sigma1940.Chip_Name, designed.Sigma1940.Settings });
		}

		/// <summary>Job 1: a legacy stream (magic number, form set up) loads with all its keys into the window and algorithm.</summary>
		[Fact]
		public void LegacyLayoutLoads()
		{
			DesignAlg alg;
			SerializationInfo info = new SerializationInfo(typeof(Design_1940), new FormatterConverter());
			Placed(out alg).GetObjectData(info, new StreamingContext());
			SerializationInfo old = new SerializationInfo(typeof(Design_1940), new FormatterConverter());
			foreach (SerializationEntry e in info)
				if (e.Name.StartsWith("BaseCell"))
					old.AddValue(e.Name, e.Value);
			old.AddValue("Sigma1940~Form~prop1", 0x12345678);
			old.AddValue("Sigma1940~Form~prop16", true);
			old.AddValue("DspBitWidth", 28);
			old.AddValue("DspCode", new ArrayList { 1 });
			foreach (string k in new[] { "DesignerName", "ChipName", "Paragon", "Comments", "Settings", "InputDataCheckSum", "CounterSum", "DataSum", "CSInfo", "RCInfo", "CSType" })
				old.AddValue(k, k + "!");
			Design_1940 cell = new Design_1940(old, new StreamingContext());
			Assert.Null(cell.CreateAlgCtrl(0));
			Assert.Equal(28, cell.DesignWin.DspBitWidth);
			DesignAlg loaded = (DesignAlg)cell.DesignWin.Algorithm;
			Assert.Equal(new[] { "DesignerName!", "ChipName!", "CSType!" }, new[] { loaded.DesignerName, loaded.Sigma1940.Chip_Name, loaded.Sigma1940.CSType });
			SerializationInfo again = new SerializationInfo(typeof(Design_1940), new FormatterConverter());
			cell.GetObjectData(again, new StreamingContext());
			Assert.Equal(0x12345678, again.GetInt32("Sigma1940~Form~prop1"));
			Assert.Equal("Comments!", again.GetString("Comments"));
		}

		/// <summary>Job 1: the bit width comes from a code-making source, else from the sink; packages go on unless a code-making source other than a knob or room file sends.</summary>
		[Fact]
		public void BitWidthFollowsSourceAndSinkAndPackagesAreHandedOn()
		{
			DesignAlg alg;
			Design_1940 cell = Placed(out alg);
			alg.SSink = new Package(null, null, 1u) { SourceClass = new RoomCellFile(), BitWidth = 16 };
			cell.DesignWin.CellAdapter.Receive(this, new Package(null, null, 2u));
			Assert.Equal(16, cell.DesignWin.DspBitWidth);
			alg.SSource = new Package(null, null, 3u) { Source = new DoubleKnob_NEW(), BitWidth = 24 };
			cell.DesignWin.CellAdapter.ObservedParam = "gain";
			alg.Sigma1940.DspCode = new ArrayList();
			Package p = new Package(null, null, 4u), q = new Package(null, null, 5u);
			cell.DesignWin.CellAdapter.Receive(this, p);
			Assert.Equal(24, cell.DesignWin.DspBitWidth);
			alg.SSource.Source = new CodeMaker();
			cell.DesignWin.CellAdapter.Receive(this, q);
			Assert.Contains(p, PackageHost.Sent);
			Assert.DoesNotContain(q, PackageHost.Sent);
		}

		class CodeMaker : IAutoCodeGen { }

		/// <summary>Rules: the Designer is offered for the design cell on the chips of every family, and for no other cell.</summary>
		[Fact]
		public void DesignerIsOfferedOnEveryChipFamilyOnlyForTheDesignCell()
		{
			foreach (Type chip in new[] { typeof(DSP1940), typeof(DSP1941), typeof(DSP1953), typeof(DSPSigma100) })
				Assert.Equal(typeof(DesignAlg), Toolbox.Algorithms(typeof(Design_1940), chip, typeof(Design_1940).Assembly).Single().Value);
			Assert.Empty(Toolbox.Algorithms(typeof(LinGain), typeof(DSP1940), typeof(Design_1940).Assembly));
		}

		/// <summary>Job 2.</summary>
		[Fact]
		public void WatchWindowShowsEachPackageWithItsFields()
		{
			using (WatchWindow w = new WatchWindow())
			{
				w.ShowPackages(new[] { new Package(null, null, "gain") { values = new byte[] { 0, 0x80 } }, new Package(null, null, 12u) { name = "mute" } });
				TreeView tree = (TreeView)w.Controls[0];
				Assert.Equal(new[] { "gain", "mute" }, tree.Nodes.Cast<TreeNode>().Select(n => n.Text));
				string[] fields = tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
				Assert.Contains("values = 00-80", fields);
				Assert.Contains("address = 12", tree.Nodes[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
			}
		}

		/// <summary>Job 3: keywords, macro names and package names are coloured as the text changes.</summary>
		[Fact]
		public void ScriptEditorColoursKeywordsMacrosAndPackages()
		{
			BaseLib.EDIFParser.MacroCells.Add(new MacroClass { name = "opamp" });
			Database.CurrentDatabase.Packages.Add(new Package(null, null, 0u) { name = "vout" });
			TextEditor ed = new TextEditor();
			using (GridAndEditorTests.Show(ed))
			{
				ed.Text = "clear void x opamp(y) vout; rg";
				Assert.Equal(new[] { 0xFF0000, 0x00EAEA, 0x0000FF, 0x0000FF, 0x00FF00, 0 }, Colours(ed, "clear", "void", "opamp", "vout", "rg", "x"));
				// Rules: red and blue words stand alone, print is coloured only before '('.
				ed.Text = "print( unclear opamps print x";
				Assert.Equal(new[] { 0x00EAEA, 0, 0, 0 }, Colours(ed, "print", "clear", "opamp", "print x"));
			}
		}

		/// <summary>The colour (RGB) the script editor gives the first occurrence of each word.</summary>
		internal static int[] Colours(TextEditor ed, params string[] words)
		{
			return words.Select(k => { ed.Select(ed.Text.IndexOf(k), k.Length); return ed.SelectionColor.ToArgb() & 0xFFFFFF; }).ToArray();
		}
	}
}
