/*
 * Drives the Surround room control with simulated mouse input. The head and sources are dragged,
 * their positions are read as polar coordinates about the room centre, and the position window,
 * removal, clamping into the room and far-to-near sorting are checked. SurroundModelTests covers
 * PolarPoint conversions and a BinaryFormatter round trip of Dimensions without any UI.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using WeldeLin.SurroundSound;
using Xunit;

namespace Tests.WeldeLin003.Curves
{
	[Collection("WeldeLin003Curves UI")]
	public class SurroundTests : IDisposable
	{
		private Form form;
		private Surround room;

		// The room is 232 x 56: its centre is (116, 28) and sources stay inside x 34..197, y 10..56.
		public SurroundTests()
		{
			form = new Form();
			room = new Surround();
			form.Controls.Add(room);
			form.Show();
			room.Refresh();
		}

		public void Dispose()
		{
			form.Dispose();
		}

		private Source AddSourceAt(int x, int y)
		{
			// The new source is picked up at the room centre and dropped at (x, y); the last entry
			// of SourceList is returned as the one just added.
			room.AddSource();
			UiDriver.Drag(room, 116, 28, x, y);
			room.Refresh();
			return (Source)room.SourceList[room.SourceList.Count - 1];
		}

		[Fact]
		public void SourcesAndHeadDragInTheRoom_PositionWindowListsPolarPositionAndGain()
		{
			// Clicking the head selects it, then a drag moves it 20 to the left of the centre.
			UiDriver.Mouse(room, "Up", MouseButtons.Left, 116, 28);
			UiDriver.Drag(room, 116, 28, 96, 28);
			// A release away from every object, as at (200, 50), clears the selection; the removal
			// test relies on the same move.
			UiDriver.Mouse(room, "Up", MouseButtons.Left, 200, 50);
			room.Refresh();
			// The head now sits at (96, 28), 20 straight left of the centre, so its angle is 180.
			Assert.Equal(20, room.Head1.PolarLocation.Radius, 3);
			Assert.Equal(180, room.Head1.PolarLocation.Angle, 3);

			Source a = AddSourceAt(76, 28);
			Source b = AddSourceAt(146, 28);
			Assert.Equal(2, room.SourceList.Count);
			// Radii are measured from the room centre, not from the head: A at x 76 is 40 to the
			// left, and B at x 146 is 30 to the right at angle 0.
			Assert.Equal(40, a.PolarLocation.Radius, 3);
			Assert.Equal(180, a.PolarLocation.Angle, 3);
			Assert.Equal(30, b.PolarLocation.Radius, 3);
			Assert.Equal(0, b.PolarLocation.Angle, 3);
			// In line with the head, 40 out: 10 from a listener 50 from the centre.
			Assert.Equal(0.004 / 10, a.Gain, 9);

			room.ContextMenu.MenuItems[0].PerformClick();
			ListBox list = (ListBox)room.PW.Controls[0];
			// Each line gives the source letter, the angle in whole degrees, the radius with two
			// decimals and the gain with up to six.
			Assert.Equal(new object[] { "A: 180\u00b0, 40.00, gain 0.0004", "B: 0\u00b0, 30.00, gain " + b.Gain.ToString("0.######") },
				new System.Collections.ArrayList(list.Items).ToArray());

			// With nothing selected, the last source, B, is removed and the window's list drops to
			// one line.
			room.RemoveSource();
			Assert.Single(list.Items);
			room.PW.Dispose();
		}

		[Fact]
		public void RemoveSource_TakesTheSelectedSourceElseTheLast()
		{
			Source a = AddSourceAt(76, 28);
			Source b = AddSourceAt(146, 28);
			Source c = AddSourceAt(176, 40);

			UiDriver.Mouse(room, "Up", MouseButtons.Left, (int)a.Location.X, (int)a.Location.Y);
			Assert.True(a.Clicked);
			room.RemoveSource();
			Assert.False(room.SourceList.Contains(a));

			UiDriver.Mouse(room, "Up", MouseButtons.Left, 220, 5);
			room.RemoveSource();
			// The release at (220, 5) clears the selection, so the last source, C, is removed and
			// only B is left.
			Assert.Single(room.SourceList);
		}

		[Fact]
		public void DraggedSource_IsPulledBackIntoTheRoom_AndSourcesSortFarToNear()
		{
			Source far = AddSourceAt(230, 2);
			// The drop at (230, 2) is pulled back to the room limits x 197 and y 10.
			Assert.Equal(197, far.Location.X, 3);
			Assert.Equal(10, far.Location.Y, 3);
			Source near = AddSourceAt(126, 28);

			room.SourceList.Sort(new SourceComparer());
			// far ends up much further from the centre than near, which sits 10 to its right, so
			// far sorts first.
			Assert.Same(far, room.SourceList[0]);
			Assert.Same(near, room.SourceList[1]);
		}
	}

	public class SurroundModelTests
	{
		[Fact]
		public void PolarPoints_CoverAllQuadrants()
		{
			Assert.Equal(135, PolarPoint.GetPolarPoint(new System.Drawing.PointF(-1, 1)).Angle, 4);
			Assert.Equal(-135, PolarPoint.GetPolarPoint(new System.Drawing.PointF(-1, -1)).Angle, 4);
			Assert.Equal(180, PolarPoint.GetPolarPoint(new System.Drawing.PointF(-1, 0)).Angle, 4);
			PolarPoint p = PolarPoint.GetPolarPoint(new System.Drawing.PointF(3, 4));
			Assert.Equal(5, p.Radius, 6);
			System.Drawing.PointF back = p.GetActualPoint();
			Assert.Equal(3, back.X, 4);
			Assert.Equal(4, back.Y, 4);
			// ToString rounds the angle of about 53.13 degrees to whole degrees and gives the
			// radius with two decimals.
			Assert.Equal("53\u00b0, 5.00", p.ToString());
		}

		[Fact]
		public void Dimensions_SurviveSerialization()
		{
			BinaryFormatter f = new BinaryFormatter();
			MemoryStream s = new MemoryStream();
			f.Serialize(s, new Dimensions(3, 4.5, Units.Feet));
			s.Position = 0;
			Dimensions d = (Dimensions)f.Deserialize(s);
			Assert.Equal(3, d.Width);
			Assert.Equal(4.5, d.Length);
			Assert.Equal(Units.Feet, d.RoomUnits);
		}
	}
}
