using System.Reflection;
using System.Windows.Forms;

namespace Tests.WeldeLin003.Curves
{
	/// <summary>
	/// Sends mouse and key input to controls through their protected On* methods, and reads
	/// private fields.
	/// </summary>
	internal static class UiDriver
	{
		public static void Mouse(Control c, string what, MouseButtons button, int x, int y)
		{
			typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(c, new object[] { new MouseEventArgs(button, 1, x, y, 0) });
		}

		public static void Drag(Control c, int x1, int y1, int x2, int y2)
		{
			Mouse(c, "Down", MouseButtons.Left, x1, y1);
			Mouse(c, "Move", MouseButtons.Left, x2, y2);
			Mouse(c, "Up", MouseButtons.Left, x2, y2);
		}

		public static void Key(Control c, Keys keys)
		{
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(c, new object[] { new KeyEventArgs(keys) });
		}

		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
		}
	}
}
