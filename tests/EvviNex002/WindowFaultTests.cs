using System.Collections.Generic;
using System.Windows.Forms;
using Analog.BaseLib.IC;
using EvviNex;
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
	}
}
