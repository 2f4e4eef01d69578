/*
 * Drives ExampleForm through its lists and buttons and reads the outcome from the form's log
 * lines, using the Log helper from ExampleTests. One test places four cells and sends; the other
 * runs a parallel AD1953 driver from the drivers tab and reads a value back. The log order
 * matters, because the checks look at the last line or filter by prefix.
 */
using System.Linq;
using System.Windows.Forms;
using Example;
using Xunit;
using static Tests.Example.ExampleTests;

namespace Tests.Example
{
	public class ExampleFaultTests
	{
		/// <summary>The IO, sine and sweep cells place their algorithm, whose pins Place shows; the sweep sends its coefficients.</summary>
		[Fact]
		public void TheIoAndSourceCellsPlaceTheirAlgorithmAndTheSweepSendsItsCoefficients()
		{
			using (ExampleForm form = new ExampleForm())
			{
				form.Show();
				foreach (string cell in new[] { "ICInput", "OutputCell", "sin_look", "sweep_look" })
				{
					// Cells are matched by the "(name)" suffix of their display text. If no cell
					// matches, FindIndex gives -1 and the selection is cleared. Algorithm 0 is
					// chosen for every cell.
					form.Cells.SelectedIndex = form.Cells.Items.Cast<object>().ToList().FindIndex(i => i.ToString().EndsWith("(" + cell + ")"));
					form.Algorithms.SelectedIndex = 0;
					form.Place.PerformClick();
				}
				form.Send.PerformClick();
				string[] pins = { "0 inputs, 1 outputs", "1 inputs, 0 outputs", "0 inputs, 1 outputs", "0 inputs, 1 outputs" };
				// Every "placed" line carries the pin summary after its first ": ", in the order
				// the cells were placed, and each is bound to IC 1. After Send, the last log line
				// is the sweep's coefficient update.
				Assert.Equal(pins.Select(p => p + ", bound to IC 1"), Log(form).Where(l => l.StartsWith("placed")).Select(l => l.Substring(l.IndexOf(": ") + 2)));
				Assert.Equal("coefficient update Sweep_0 of Sweep", Log(form).Last());
			}
		}

		/// <summary>A driver whose Read returns null leaves what it read in the pack.</summary>
		[Fact]
		public void AParallelAd1953ReadsBackIntoThePack()
		{
			using (ExampleForm form = new ExampleForm())
			{
				form.Show();
				// The third tab holds the drivers. It is brought to the front before its list and
				// buttons are used.
				TabPage drivers = form.Controls.OfType<TabControl>().Single().TabPages[2];
				((TabControl)drivers.Parent).SelectedTab = drivers;
				ListBox list = drivers.Controls.OfType<ListBox>().Single();
				list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString().EndsWith(".AD1953EB_Parallel"));
				// The buttons are found by exact caption and pressed in order: Initialise, then
				// the write and read back.
				foreach (string b in new[] { "Initialise", "Write, read back" })
					drivers.Controls.OfType<Button>().Single(c => c.Text == b).PerformClick();
				Assert.Equal("AD1953EB_Parallel: Write = True, read back at 100 (into the pack): 00 80 00 00 = 1 (5.23)", Log(form).Last());
			}
		}
	}
}
