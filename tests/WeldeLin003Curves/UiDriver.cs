using System;
using System.Reflection;
using System.Windows.Forms;
using WeldeLin.Graphing;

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

		/// <summary>The pixel column of graph value x on g, and the pixel row of graph value y.</summary>
		public static int Px(Graph g, double x)
		{
			double a = g.ScreenToGraphX(0), b = g.ScreenToGraphX(1) - a;
			return (int)Math.Round((x - a) / b);
		}

		public static int Py(Graph g, double y)
		{
			double a = g.ScreenToGraphY(0), b = g.ScreenToGraphY(1) - a;
			return (int)Math.Round((y - a) / b);
		}

		public static T Field<T>(object o, string name)
		{
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
		}
	}
}
