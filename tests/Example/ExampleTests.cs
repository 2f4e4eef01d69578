/*
 * Places a peak compressor cell on a DSP1940 through ExampleForm's lists and checks the control it
 * shows and the log lines that Send produces. Choose selects list entries by text prefix; Log is
 * shared with ExampleFaultTests.
 */
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using Example;
using Xunit;

namespace Tests.Example
{
	public class ExampleTests
	{
		/// <summary>
		/// ListControl has no Items, so the list is cast to ListBox or ComboBox; any other list
		/// type throws InvalidCastException. The first item whose text starts with the given prefix
		/// is chosen, and no match gives -1.
		/// </summary>
		static void Choose(ListControl list, string text)
		{
			IList items = list is ListBox ? (IList)((ListBox)list).Items : ((ComboBox)list).Items;
			list.SelectedIndex = items.Cast<object>().Select(i => i.ToString()).ToList().FindIndex(i => i.StartsWith(text));
		}

		/// <summary>
		/// Each log item is cast to string, so a log holding any other object type would throw.
		/// </summary>
		internal static string[] Log(ExampleForm form) { return form.Log.Items.Cast<string>().ToArray(); }

		/// <summary>A user places a peak compressor on an AD1940 and sends its settings.</summary>
		[Fact]
		public void APlacedCompressorShowsItsControlAndItsSentPacketsAreLogged()
		{
			using (ExampleForm form = new ExampleForm())
			{
				form.Show();
				Choose(form.Cells, "Dynamics Processors / Compressor (CompressorPeak)");
				Choose(form.Chips, "DSP1940");
				Choose(form.Algorithms, "Stereo 1 Peak w / gain");
				form.Place.PerformClick();
				// The placed cell's control is the first child of CellControl.
				Assert.IsType<EvviNex.PeakingCompCtrl>(form.CellControl.Controls[0]);
				form.Send.PerformClick();
				string[] log = Log(form);
				Assert.Contains("ReserveResources(1) = False; Code: null", log);
				Assert.Contains("control packet SetCtrlVal 0Attack = 0", log);
				Assert.Contains(log, l => l.StartsWith("parameter packet CompressorPeakPacket: Bypass=False, Attack1=0"));
			}
		}
	}
}
