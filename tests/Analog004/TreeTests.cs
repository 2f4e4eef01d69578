/*
 * xUnit tests of the Analog.Data tree: UIGroup holding UIData and nested groups, lookup by index,
 * name and path, the flattened leaf list, change events that climb to parent groups and flags that
 * a group hands down. A navigator and a persistor walk a form's controls to save their data to a
 * binary file and recall it.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Analog.Data;
using Xunit;

namespace Tests.Analog004
{
	public class TreeTests
	{
		// A control that carries its UI data in a Data field, as the navigator looks for.
		class DataBox : TextBox
		{
			public UIData Data;
		}

		static DataBox Box(Control parent, string name, object value)
		{
			DataBox box = new DataBox();
			box.Name = name;
			// The UIData takes the parent control as its owner and the box's name as its own.
			box.Data = new UIData(parent, name, value);
			parent.Controls.Add(box);
			return box;
		}

		// Job 4: UIGroup tree
		[Fact]
		public void GroupTreeAddsFindsFlattensAndTellsParentsOfChildChange()
		{
			UIGroup root = new UIGroup(this, "root");
			UIGroup sub = new UIGroup(this, "sub");
			UIData a = new UIData(this, "a", 1);
			UIData b = new UIData(this, "b", 2);
			root.Add(a);
			sub.Add(b);
			root.Add(sub);

			// Only leaf data counts: a and b give 2, and the group sub is not counted itself.
			Assert.Equal(2, root.FlatCount);
			Assert.Same(a, root[0]);
			Assert.Same(sub, root["sub"]);
			Assert.Same(b, root["sub", "b"]);
			Assert.Equal(new IUIData[] { a, b }, root.GetFlatList());

			object changedBy = null;
			ListEventArgs told = null;
			root.DataChanged += delegate(object s, EventArgs e) { changedBy = s; };
			root.NotifyParents += delegate(object s, ListEventArgs e) { told = e; };
			b.Data = 5;
			Assert.Same(b, changedBy);
			Assert.Equal("Change", told.Action);
			// The index arrives as a string; "1" is sub's position in root, with a at 0.
			Assert.Equal("1", told.Index);
			Assert.Same(b, told.OriginalSender);

			root.Remove("a");
			Assert.Equal(1, root.FlatCount);
			Assert.Equal("Remove", told.Action);
			a.Data = 9;
			// Once a is removed, its changes no longer reach root, so changedBy is still b.
			Assert.Same(b, changedBy);
		}

		[Fact]
		public void AddingBelowUpdatesFlatCountOfParentsAndMissingPathGivesNull()
		{
			UIGroup root = new UIGroup("root");
			UIGroup sub = new UIGroup("sub");
			root.Add(sub);
			sub.Add(new UIData(this, "x", 0));
			Assert.Equal(1, root.FlatCount);
			// A path segment that is not found gives null instead of throwing.
			Assert.Null(root["sub", "nope"]);
			Assert.Null(root["nope", "x"]);
		}

		[Fact]
		public void GroupFlagsReachEveryItemAndSuspendedGroupIsSilent()
		{
			UIGroup root = new UIGroup("root");
			UIData a = new UIData(this, "a", 1);
			root.Add(a);
			root.Freeze = true;
			Assert.True(a.Freeze);
			Assert.True(root.Freeze);
			root.Freeze = false;

			int changed = 0;
			root.DataChanged += delegate { changed++; };
			root.SuspendEvents = true;
			a.Data = 2;
			Assert.Equal(0, changed);
			root.SuspendEvents = false;
			// With the second argument false the group reports no change and raises nothing; with
			// it true, the change is raised.
			Assert.False(root.PerformChange(true, false, false));
			Assert.Equal(0, changed);
			root.PerformChange(true, true, false);
			Assert.True(changed > 0);
		}

		// Job 5: navigate, save, recall
		[Fact]
		public void SavesTreeToFileAndRecallsItsValues()
		{
			string file = Path.GetTempFileName();
			try
			{
				using (UIForm form = new UIForm())
				{
					form.Name = "form";
					DataBox gain = Box(form, "gain", 3);
					DataBox mute = Box(form, "mute", true);
					// A plain Button has no Data field, so saving must pass over a control that
					// carries no data.
					form.Controls.Add(new Button());
					UIDataPersistor persistor = new UIDataPersistor(form);

					Assert.True(persistor.SaveBinary(file));
					gain.Data.Data = 7;
					mute.Data.Data = false;
					// Recall puts back the saved 3 and true over the values set after saving.
					Assert.True(persistor.RecallBinary(file));

					Assert.Equal(3, gain.Data.Data);
					Assert.Equal(true, mute.Data.Data);
				}
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void NavigatorKeysEachChildByAddressAndScansNestedGroups()
		{
			UIGroup root = new UIGroup("root");
			UIGroup sub = new UIGroup("sub");
			UIData x = new UIData(this, "x", 1);
			root.Add(new UIData(this, "a", 0));
			root.Add(sub);
			sub.Add(x);
			UIDataNavigator navigator = new UIDataNavigator(false, root);

			// Every node is keyed by its slash path: root, root/a, root/sub and root/sub/x give 4.
			Assert.Equal(4, navigator.Count);
			NodeInfo info = navigator["root/sub/x"];
			Assert.Same(x, info.Node);
			Assert.Equal(new object[] { null, sub }, info.Parents);
			Assert.NotNull(navigator["root/a"]);
		}

		[Fact]
		public void FilteredDataIsNotRecalled()
		{
			string file = Path.GetTempFileName();
			try
			{
				using (UIForm form = new UIForm())
				{
					form.Name = "form";
					DataBox gain = Box(form, "gain", 3);
					UIDataPersistor persistor = new UIDataPersistor(form);
					// Saving with the filter "-data", then recalling with the default list, leaves
					// the value set after saving untouched.
					Assert.True(persistor.SaveBinary(file, new string[] { "-data" }));
					gain.Data.Data = 7;
					using (FileStream stream = File.OpenRead(file))
						persistor.RecallBinary(stream, PersistorFilter.DefaultList);
					Assert.Equal(7, gain.Data.Data);
				}
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void PersistorWithoutNavigatorFails()
		{
			Assert.Throws<ArgumentNullException>(() => new UIDataPersistor((UIDataNavigator)null));
			// A PersistorBase that has no navigator throws ApplicationException on recall.
			Assert.Throws<ApplicationException>(() => new PersistorBase().RecallBinary(new MemoryStream(), null));
		}
	}
}
