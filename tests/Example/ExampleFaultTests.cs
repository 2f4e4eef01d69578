using System.Linq;
using System.Windows.Forms;
using Example;
using Xunit;
using static Tests.Example.ExampleTests;

namespace Tests.Example
{
	public class ExampleFaultTests
	{
		/// <summary>The sweep cell (no algorithm, as written) pushes a coefficient update for a null algorithm.</summary>
		[Fact]
		public void ASweepWithoutAlgorithmSendsAndLogsItsNullCoefficientUpdate()
		{
			using (ExampleForm form = new ExampleForm())
			{
				form.Show();
				form.Cells.SelectedIndex = form.Cells.Items.Cast<object>().ToList().FindIndex(i => i.ToString().EndsWith("(sweep_look)"));
				form.Algorithms.SelectedIndex = 0;
				form.Place.PerformClick();
				form.Send.PerformClick();
				Assert.Equal("coefficient update null of Sweep", Log(form).Last());
			}
		}

		/// <summary>A driver whose Read returns null leaves what it read in the pack.</summary>
		[Fact]
		public void AParallelAd1953ReadsBackIntoThePack()
		{
			using (ExampleForm form = new ExampleForm())
			{
				form.Show();
				TabPage drivers = form.Controls.OfType<TabControl>().Single().TabPages[2];
				((TabControl)drivers.Parent).SelectedTab = drivers;
				ListBox list = drivers.Controls.OfType<ListBox>().Single();
				list.SelectedIndex = list.Items.Cast<object>().ToList().FindIndex(i => i.ToString().EndsWith(".AD1953EB_Parallel"));
				foreach (string b in new[] { "Initialise", "Write, read back" })
					drivers.Controls.OfType<Button>().Single(c => c.Text == b).PerformClick();
				Assert.Equal("AD1953EB_Parallel: Write = True, read back at 100 (into the pack): 00 80 00 00 = 1 (5.23)", Log(form).Last());
			}
		}
	}
}
