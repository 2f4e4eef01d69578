using System.Collections.Generic;
using System.Windows.Forms;
using Analog.BaseLib.IC;
using Analog.ComplexN;
using EvviNex;
using WeldeLin.Compressor;
using Xunit;

namespace Tests.EvviNex002
{
	/// <summary>002's windows opened as the example opens them, driven further.</summary>
	[Collection("EvviNex002 windows")]
	public class WindowFaultTests
	{
		/// <summary>The read/write window made without a table starts with an empty one: its buttons send and read nothing.</summary>
		[Fact]
		public void ReadWriteWindowWithoutATableWritesAndReadsNothing()
		{
			using (Win4x0ReadWrite rw = new Win4x0ReadWrite())
			{
				rw.Show();
				List<Package> sent = new List<Package>();
				rw.WritingData += delegate { sent.Add(rw.WriteData); };
				rw.ReadingData += delegate { sent.Add(rw.ReadData); };
				foreach (string b in new[] { "btnSetRegister", "btnGo" })
					WindowTests.Field<Button>(rw, b).PerformClick();
				Assert.Empty(sent);
				Assert.Empty(rw.Table);
			}
		}

		/// <summary>The compressor curve panels: a time constant typed with Enter, fraction and all, raises TCChanged, and received transfer functions are drawn.</summary>
		[Fact]
		public void CompressorPanelsReportTypedTimeConstantsAndDrawReceivedTransferFunctions()
		{
			RMSMixerG g = new RMSMixerG();
			RMSMixerGSingle s = new RMSMixerGSingle();
			using (Form f = new Form())
			{
				f.Controls.Add(g);
				f.Controls.Add(s);
				f.Show();
				List<object> raised = new List<object>();
				g.TCChanged += delegate { raised.Add(g); };
				s.TCChanged += delegate { raised.Add(s); };
				// Typed with Enter, a fraction is taken; so is a value set from code, on Enter.
				WeldeLin.NumericTextBox[] boxes = { g.numericTextBox1, s.numericTextBox2 };
				foreach (WeldeLin.NumericTextBox box in boxes)
					Tests.WeldeLin003.Ui.Enter(box, "2.5");
				Assert.Equal(new object[] { g, s }, raised);
				Assert.Equal("2.5 2.5", g.TimeConstant + " " + s.TimeConstant);
				g.TimeConstant = s.TimeConstant = 1.23;
				foreach (WeldeLin.NumericTextBox box in boxes)
					Tests.WeldeLin003.Ui.Key(box, Keys.Enter);
				Assert.Equal("1.23 1.23", g.TimeConstant + " " + s.TimeConstant);

				Application.DoEvents();
				raised.Clear();
				g.simsgraph.Paint += delegate { raised.Add(g); };
				s.simsgraph.Paint += delegate { raised.Add(s); };
				g.ReceiveTransferFunctions(new ComplexArr(), new ComplexArr());
				s.ReceiveTransferFunctions(new ComplexArr(), new ComplexArr());
				Application.DoEvents();
				Assert.Equal(new object[] { g, s }, raised);
			}
		}
	}
}
