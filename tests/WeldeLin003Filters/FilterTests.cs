/*
 * Holds Biquad, the shared helpers of the filter tests, and FilterDesignTests. Biquad gives the
 * magnitude of a biquad in dB, raises protected mouse and key handlers and reads private fields by
 * reflection, and hosts a control on a shown form. It also closes dialogs from a watcher thread
 * and saves a filter with BinaryFormatter before handing the file to a loader. FilterDesignTests
 * checks FDesigns coefficients against expected levels at chosen frequencies.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Xunit;
using WeldeLin;

namespace Tests.WeldeLin003.Filters
{
	/// <summary>
	/// Magnitude of a biquad, input helpers and filter-file helpers.
	/// </summary>
	internal static class Biquad
	{
		/// <summary>
		/// Evaluates H(z) = (b0 + b1 z^-1 + b2 z^-2) / (1 + a1 z^-1 + a2 z^-2) at z = e^jw, with w
		/// = 2 pi f / fs; 10 log10 of the squared-magnitude ratio equals 20 log10 |H|. At f = 0 the
		/// sines vanish, and the result reduces to 20 log10 |(b0 + b1 + b2) / (1 + a1 + a2)|.
		/// </summary>
		public static double Db(double b0, double b1, double b2, double a1, double a2, double f, double fs)
		{
			double w = 2 * Math.PI * f / fs;
			double nr = b0 + b1 * Math.Cos(w) + b2 * Math.Cos(2 * w), ni = -b1 * Math.Sin(w) - b2 * Math.Sin(2 * w);
			double dr = 1 + a1 * Math.Cos(w) + a2 * Math.Cos(2 * w), di = -a1 * Math.Sin(w) - a2 * Math.Sin(2 * w);
			return 10 * Math.Log10((nr * nr + ni * ni) / (dr * dr + di * di));
		}

		public static double Db(FilterBase f, double hz, double fs)
		{
			return Db(f.B0, f.B1, f.B2, f.A1, f.A2, hz, fs);
		}

		public static void Mouse(Control c, string what, int x, int y)
		{
			// The handler runs directly on the calling thread with the left button, one click and
			// no wheel delta, without any window message.
			typeof(Control).GetMethod("OnMouse" + what, BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
		}

		public static void Key(Control c, Keys keys)
		{
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(c, new object[] { new KeyEventArgs(keys) });
		}

		public static T Field<T>(object o, string name)
		{
			// GetType().GetField finds public fields and the private ones declared on the runtime
			// type itself; a wrong name gives null, and GetValue then throws.
			return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(o);
		}

		public static Form Host(Control c)
		{
			Form f = new Form();
			f.Controls.Add(c);
			f.Show();
			// DoEvents lets the new form's pending messages run before the caller goes on; the
			// caller owns and disposes the form.
			Application.DoEvents();
			return f;
		}

		/// <summary>
		/// Runs a, closing from a background thread the forms it shows whose type name holds name
		/// (message boxes by default); true when there was one.
		/// </summary>
		public static bool Dismissed(Action a, string name = "MessageBox")
		{
			bool shown = false, done = false;
			using (Form owner = new Form())
			{
				IntPtr handle = owner.Handle;	// BeginInvoke needs the handle made on this thread
				System.Threading.Thread t = new System.Threading.Thread(delegate()
				{
					while (!done)
					{
						System.Threading.Thread.Sleep(100);
						// Every 100 ms a scan of Application.OpenForms is posted to the owner's
						// thread; while a() sits in a modal loop there, that loop runs the scan
						// and closes the first matching form.
						owner.BeginInvoke(new MethodInvoker(delegate
						{
							foreach (Form f in Application.OpenForms)
								if (f.GetType().Name.Contains(name)) { shown = true; f.Close(); break; }
						}));
					}
				});
				t.Start();
				a();
				// Once a() returns, the watcher leaves its loop at the next check, and Join waits
				// for it.
				done = true;
				t.Join();
			}
			return shown;
		}

		/// <summary>
		/// Saves filter to a file and hands the file to load.
		/// </summary>
		public static T Reload<T>(object filter, Func<FileStream, T> load)
		{
			string path = Path.GetTempFileName();
			try
			{
				using (FileStream fs = File.Create(path))
					new BinaryFormatter().Serialize(fs, filter);
				using (FileStream fs = File.OpenRead(path))
					return load(fs);
			}
			finally
			{
				// The temp file is deleted even when load throws, which the refusal tests rely on.
				File.Delete(path);
			}
		}
	}

	public class FilterDesignTests
	{
		const double Fs = 48000;

		[Fact]
		public void EllipticLowPass_RippleAtZeroAndCutoff_StopbandAtNyquist()
		{
			double b0, b1, b2, a1, a2;
			FDesigns.Ellp(1, 20, 1000, Fs / 4, out b0, out b1, out b2, out a1, out a2, 6);
			// The expected levels are the last argument, 6, minus 1 in the passband and minus 20
			// at Nyquist.
			Assert.Equal(5, Biquad.Db(b0, b1, b2, a1, a2, 0, Fs), 6);
			Assert.Equal(5, Biquad.Db(b0, b1, b2, a1, a2, 1000, Fs), 6);
			Assert.Equal(-14, Biquad.Db(b0, b1, b2, a1, a2, Fs / 2, Fs), 6);
			Assert.True(Biquad.Db(b0, b1, b2, a1, a2, 500, Fs) > 5 && Biquad.Db(b0, b1, b2, a1, a2, 500, Fs) < 6.000001);
			// These are the stability conditions of a second-order denominator: |a2| < 1 and |a1|
			// < 1 + a2.
			Assert.True(Math.Abs(a2) < 1 && Math.Abs(a1) < 1 + a2);	// poles inside the unit circle
		}

		[Fact]
		public void EllipticHighPass_IsTheMirrorOfTheLowPass()
		{
			double b0, b1, b2, a1, a2;
			FDesigns.Elhp(1, 20, 1000, Fs / 4, out b0, out b1, out b2, out a1, out a2, 0);
			Assert.Equal(-20, Biquad.Db(b0, b1, b2, a1, a2, 0, Fs), 6);
			Assert.Equal(-1, Biquad.Db(b0, b1, b2, a1, a2, 1000, Fs), 6);
			Assert.Equal(-1, Biquad.Db(b0, b1, b2, a1, a2, Fs / 2, Fs), 6);
		}

		[Fact]
		public void BandPass_PeaksAtGainAndIsOneDbDownAtTheBandEdges()
		{
			double b0, b1, b2, a1, a2;
			FDesigns.Elbpc(1, 20, 1000, Fs / 4, out b0, out b1, out b2, out a1, out a2, 10, 2);
			Assert.Equal(10, Biquad.Db(b0, b1, b2, a1, a2, 1000, Fs), 6);
			// b0 + b1 + b2 is the numerator at z = 1, so zero means no gain at DC.
			Assert.Equal(0, b0 + b1 + b2, 12);	// no DC
			// Edges: the analog edges (fc/q apart, geometric centre fc) mapped through the prewarp.
			double wc = Math.Tan(Math.PI * 1000 / Fs), half = 1 / 4.0;
			// With half = 1/(2q) = 0.25, lo * hi = 1 and hi - lo = 0.5, giving lo of about 0.781
			// and hi of about 1.281 times the centre; atan(x * wc) * Fs / pi maps each back to Hz.
			double lo = Math.Sqrt(1 + half * half) - half, hi = lo + 2 * half;
			Assert.Equal(9, Biquad.Db(b0, b1, b2, a1, a2, Math.Atan(lo * wc) * Fs / Math.PI, Fs), 6);
			Assert.Equal(9, Biquad.Db(b0, b1, b2, a1, a2, Math.Atan(hi * wc) * Fs / Math.PI, Fs), 6);
		}

		[Fact]
		public void FirstOrderDesigns_UseEnumsSampleRate_AndAre3DbDownAtCutoff()
		{
			double b0, b1, b2, a1, a2;
			FDesigns.First_Order_Passive_LowPass(2000, 3, out b0, out b1, out b2, out a1, out a2);
			Assert.Equal(0, b2); Assert.Equal(0, a2);
			Assert.Equal(3, Biquad.Db(b0, b1, b2, a1, a2, 0, Enums.samplerate), 9);
			// 3 - 10 log10(2) is the half-power level, about 3.01 dB below the 3 dB passband.
			Assert.Equal(3 - 10 * Math.Log10(2), Biquad.Db(b0, b1, b2, a1, a2, 2000, Enums.samplerate), 9);
			FDesigns.First_Order_Passive_HighPass(2000, 3, out b0, out b1, out b2, out a1, out a2);
			Assert.Equal(3, Biquad.Db(b0, b1, b2, a1, a2, Enums.samplerate / 2.0, Enums.samplerate), 9);
			Assert.Equal(3 - 10 * Math.Log10(2), Biquad.Db(b0, b1, b2, a1, a2, 2000, Enums.samplerate), 9);
		}
	}
}
