/*
 * Drives App.Ui forms and animation helpers without a user. Call invokes any method, private ones
 * included, by reflection, so handlers and protected overrides can be fired directly. Click sends
 * a left click two pixels in from an item's left edge at its vertical middle, and MenuOf reads the
 * form's private context menu. Each fact steps the animation by hand and checks positions after
 * known step counts.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using App.Ui;
using Xunit;

namespace Tests.AppUi007
{
	public class AppUiTests
	{
		static object Call(object target, string method, params object[] args)
		{
			return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				.Invoke(target, args);
		}

		static void Click(ListView list, ListViewItem item)
		{
			Rectangle r = item.Bounds;
			Call(list, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, r.X + 2, r.Y + r.Height / 2, 0));
		}

		static ContextMenu MenuOf(TabDemoForm form)
		{
			return (ContextMenu)typeof(TabDemoForm).GetField("contextMenu1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
		}

		[Fact]
		public void TabDemoClickOnItemOpensAlgorithmMenuForThatItemAndTab()
		{
			using (TabDemoForm form = new TabDemoForm())
			{
				form.Show();
				TabHost host = null;
				foreach (Control c in form.Controls)
					if (c is TabHost) host = (TabHost)c;
				int clickedItem = -1, clickedTab = -1;
				host.AddHandler(new TabHost.ItemClickHandler(delegate(int path, int tab) { clickedItem = path; clickedTab = tab; }));
				for (int t = 0; t < 3; t++)
					Assert.Equal(4, host.GetPage(t).GetList().Items.Count);
				Assert.Equal(Color.YellowGreen, host.GetPage(2).GetList().Items[2].BackColor);
				Assert.Equal("Item 2", host.GetPage(2).GetList().Items[1].Text);

				ListView list = host.GetPage(1).GetList();
				// The menu tracks the mouse until it is dismissed; dismiss it from outside as a user would.
				new System.Threading.Thread(delegate()
				{
					System.Threading.Thread.Sleep(500);
					form.BeginInvoke(new MethodInvoker(delegate { Call(MenuOf(form), "Hide"); }));
				}).Start();
				// The click reports item 3 of tab 1 to the handler; the menu then offers six
				// entries with the first one disabled.
				Click(list, list.Items[3]);
				Assert.Equal(3, clickedItem);
				Assert.Equal(1, clickedTab);
				ContextMenu menu = MenuOf(form);
				Assert.Equal(6, menu.MenuItems.Count);
				Assert.False(menu.MenuItems[0].Enabled);
			}
		}
	
		[Fact]
		public void SlidingFormDropsFiveHundredPixelsThenComesBackAndLaterClickHidesIt()
		{
			using (SlidingForm form = new SlidingForm())
			{
				Point start = form.Location;
				form.Show();
				Call(form, "LinkLabel1_LinkClicked", form, null);
				Assert.Equal(FormBorderStyle.None, form.FormBorderStyle);
				// The timer is stopped so that every tick is driven by hand and counted exactly.
				Timer timer = (Timer)typeof(SlidingForm).GetField("Timer1", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
				Assert.True(timer.Enabled);
				timer.Enabled = false;
				for (int i = 0; i < 25; i++)
					Call(form, "Timer1_Tick", form, EventArgs.Empty);
				// The slow first quarter: 25 steps of 5/3 px, each truncated to 1 px.
				Assert.Equal(start.Y + 25, form.Location.Y);
				for (int i = 25; i < 100; i++)
					Call(form, "Timer1_Tick", form, EventArgs.Empty);
				Assert.Equal(start.Y + 500, form.Location.Y);
				// The pass after the drop still heads for location2, where the form already is;
				// the one after it brings the form back.
				for (int i = 0; i < 200; i++)
					Call(form, "Timer1_Tick", form, EventArgs.Empty);
				Assert.Equal(start.Y, form.Location.Y);
				Call(form, "LinkLabel1_LinkClicked", form, null);
				Assert.False(form.Visible);
			}
		}

		[Fact]
		public void ControlMoverEasesThroughItsQuartersAndSnapsToTheEnd()
		{
			Panel panel = new Panel();
			panel.Location = new Point(10, 0);
			// Moves Y from 0 to 83 over 8 steps with growing, then shrinking, increments, and the
			// last step lands exactly on 83. X stays at 10.
			ControlMover mover = new ControlMover(panel, 0, 8, new Point(0, 83), 2, false);
			int[] expected = { 5, 10, 20, 30, 45, 60, 71, 83 };
			for (int i = 0; i < 8; i++)
			{
				mover.Advance();
				Assert.Equal(expected[i], panel.Location.Y);
			}
			Assert.Equal(10, panel.Location.X);
		}

		[Fact]
		public void ControlTransitionShrinksAndMovesThenSnapsOrHidesAndResets()
		{
			Panel panel = new Panel();
			panel.Bounds = new Rectangle(0, 0, 50, 100);
			// Shrinking from height 100 to 60 while moving the top from 0 to 40 over 4 steps
			// changes each by 10 per step: after one step the top is 10 and the height 90.
			ControlTransition shrink = new ControlTransition(panel, 0, 4, new Size(50, 60), new Point(0, 40), true, 1, false);
			shrink.Advance();
			Assert.Equal(new Rectangle(0, 10, 50, 90), panel.Bounds);
			for (int i = 1; i < 4; i++)
				shrink.Advance();
			Assert.Equal(new Rectangle(0, 40, 50, 60), panel.Bounds);

			// The hide transition moves the top 10 px per step. Its last step hides the panel and
			// restores the bounds it had when the transition was built.
			ControlTransition hide = new ControlTransition(panel, 0, 4, new Size(50, 20), new Point(0, 80), false, 1, false);
			panel.Show();
			for (int i = 0; i < 3; i++)
				hide.Advance();
			Assert.Equal(70, panel.Top);
			hide.Advance();
			Assert.False(panel.Visible);
			Assert.Equal(new Rectangle(0, 40, 50, 60), panel.Bounds);
		}
	}
}
