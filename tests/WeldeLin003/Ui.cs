using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Tests.WeldeLin003
{
	/// <summary>
	/// Puts controls on a shown form and sends them mouse and key input the way WinForms does, by
	/// calling the protected On... methods.
	/// </summary>
	static class Ui
	{
		public static Form Show(params Control[] controls)
		{
			Form f = new Form();
			f.Size = new Size(800, 700);
			foreach (Control c in controls)
				f.Controls.Add(c);
			f.Show();
			Application.DoEvents();
			return f;
		}

		public static void Call(Control c, string method, EventArgs e)
		{
			MethodInfo m = typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic);
			m.Invoke(c, new object[] { e });
		}

		public static void Down(Control c, int x, int y, MouseButtons b = MouseButtons.Left)
		{
			Call(c, "OnMouseDown", new MouseEventArgs(b, 1, x, y, 0));
		}

		public static void Move(Control c, int x, int y, MouseButtons b = MouseButtons.Left)
		{
			Call(c, "OnMouseMove", new MouseEventArgs(b, 0, x, y, 0));
		}

		public static void Up(Control c, int x, int y, MouseButtons b = MouseButtons.Left)
		{
			Call(c, "OnMouseUp", new MouseEventArgs(b, 1, x, y, 0));
		}

		public static void Click(Control c, int x, int y, MouseButtons b = MouseButtons.Left)
		{
			Down(c, x, y, b);
			Up(c, x, y, b);
		}

		public static void Key(Control c, Keys k)
		{
			Call(c, "OnKeyDown", new KeyEventArgs(k));
		}

		/// <summary>
		/// Types text into a text box and presses Enter.
		/// </summary>
		public static void Enter(TextBox t, string text)
		{
			t.Text = text;
			Key(t, Keys.Enter);
		}

		public static T Field<T>(object o, string name)
		{
			Type t = o.GetType();
			while (t != null)
			{
				FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null)
					return (T)f.GetValue(o);
				t = t.BaseType;
			}
			throw new ArgumentException(name);
		}

		/// <summary>
		/// Waits, pumping messages, until done() holds or the time is up.
		/// </summary>
		public static bool Pump(Func<bool> done, int ms)
		{
			DateTime end = DateTime.Now.AddMilliseconds(ms);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				System.Threading.Thread.Sleep(10);
			}
			return done();
		}
	}
}
