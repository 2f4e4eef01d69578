using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace App.Ui
{
	/// <summary>
	/// A control of tabs, each holding its own list of items. An item click reports the item's
	/// index and its tab's index; a tab change reports the newly selected tab.
	/// </summary>
	public class TabHost : UserControl
	{
		public delegate void ItemClickHandler(int path, int tabIndex);
		public delegate void TabChangedHandler(int path);
		public delegate void TabIndexHandler(int tabIndex);

		/// <summary>
		/// One tab and the list of its items.
		/// </summary>
		public class Page : TabPage
		{
			private ListView list;

			public Page(string caption, ListView list) : base(caption)
			{
				this.list = list;
				Controls.Add(list);
			}

			public ListView GetList()
			{
				return list;
			}
		}

		private TabControl tabs;
		private ArrayList pages = new ArrayList();
		private ItemClickHandler itemClick;
		private TabChangedHandler tabChanged;
		private TabIndexHandler tabIndexChanged;

		public TabHost(Size size, int tabHeight)
		{
			this.Size = size;
			tabs = new TabControl();
			tabs.Dock = DockStyle.Fill;
			tabs.ItemSize = new Size(tabs.ItemSize.Width, tabHeight);
			tabs.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
			Controls.Add(tabs);
		}

		public void AddHandler(ItemClickHandler handler)
		{
			itemClick += handler;
		}

		public void AddHandler(TabChangedHandler handler)
		{
			tabChanged += handler;
		}

		public void AddHandler(TabIndexHandler handler)
		{
			tabIndexChanged += handler;
		}

		/// <summary>
		/// Adds a tab; imageIndex picks its image from images (-1: none).
		/// </summary>
		public void AddTab(string caption, int imageIndex, ImageList images)
		{
			ListView list = new ListView();
			list.Dock = DockStyle.Fill;
			list.View = View.List;
			list.SmallImageList = images;
			list.MultiSelect = false;
			list.MouseClick += new MouseEventHandler(OnListMouseClick);
			Page page = new Page(caption, list);
			page.ImageIndex = imageIndex;
			tabs.ImageList = images;
			pages.Add(page);
			tabs.TabPages.Add(page);
		}

		/// <summary>
		/// Adds an item to the list of the tab at tabIndex.
		/// </summary>
		public void AddItem(TabEntry entry, int tabIndex)
		{
			GetPage(tabIndex).GetList().Items.Add(entry);
		}

		public Page GetPage(int tabIndex)
		{
			return (Page)pages[tabIndex];
		}

		private void OnListMouseClick(object sender, MouseEventArgs e)
		{
			ListView list = (ListView)sender;
			ListViewItem item = list.GetItemAt(e.X, e.Y);
			if (item != null && itemClick != null)
			{
				itemClick(item.Index, pages.IndexOf(list.Parent));
			}
		}

		private void OnSelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabChanged != null)
			{
				tabChanged(tabs.SelectedIndex);
			}
			if (tabIndexChanged != null)
			{
				tabIndexChanged(tabs.SelectedIndex);
			}
		}
	}

	/// <summary>
	/// An item of a TabHost list: its text and its image index (-1: none).
	/// </summary>
	public class TabEntry : ListViewItem
	{
		public void SetText(string text)
		{
			Text = text;
		}

		public void SetImageIndex(int imageIndex)
		{
			ImageIndex = imageIndex;
		}
	}
}
