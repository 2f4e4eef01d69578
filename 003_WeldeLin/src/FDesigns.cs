using System;

namespace WeldeLin
{
	/// <summary>
	/// Biquad filter designs. Every design returns the coefficients of
	/// H(z) = (b0 + b1 z^-1 + b2 z^-2) / (1 + a1 z^-1 + a2 z^-2), made by the bilinear transform
	/// with the cut-off (or centre) frequency fc prewarped, both in Hz. The second-order designs take
	/// fs as a quarter of the sampling rate, as BesselButter passes Enums.samplerate/4. gaindB
	/// scales the whole response.
	/// </summary>
	public class FDesigns
	{
		/// <summary>
		/// Second-order elliptic low-pass: passband ripple rippledB (the response is rippledB down
		/// at 0 Hz and at fc) and stopband attenuation stopdB.
		/// </summary>
		public static void Ellp(double rippledB, double stopdB, double fc, double fs, out double b0, out double b1, out double b2, out double a1, out double a2, double gaindB)
		{
			double k, wz2, c1, c0;
			Elliptic2(rippledB, stopdB, out k, out wz2, out c1, out c0);
			double g = k * Math.Pow(10, gaindB / 20);
			Bilinear(g, 0, g * wz2, 1, c1, c0, fc, fs, out b0, out b1, out b2, out a1, out a2);
		}

		/// <summary>
		/// Second-order elliptic high-pass, the low-pass design mirrored about fc (s -> 1/s).
		/// </summary>
		public static void Elhp(double rippledB, double stopdB, double fc, double fs, out double b0, out double b1, out double b2, out double a1, out double a2, double gaindB)
		{
			double k, wz2, c1, c0;
			Elliptic2(rippledB, stopdB, out k, out wz2, out c1, out c0);
			double g = k * Math.Pow(10, gaindB / 20);
			Bilinear(g * wz2, 0, g, c0, c1, 1, fc, fs, out b0, out b1, out b2, out a1, out a2);
		}

		/// <summary>
		/// Band-pass with constant peak gain (gaindB at fc), made from the first-order elliptic
		/// low-pass (s -> q(s + 1/s)): the response is rippledB below the peak at the two
		/// frequencies fc/q apart. A first-order prototype has no stopband, so stopdB is not used.
		/// </summary>
		public static void Elbpc(double rippledB, double stopdB, double fc, double fs, out double b0, out double b1, out double b2, out double a1, out double a2, double gaindB, double q)
		{
			double eq = Math.Sqrt(Math.Pow(10, rippledB / 10) - 1) * q;
			double g = Math.Pow(10, gaindB / 20);
			Bilinear(0, g, 0, eq, 1, eq, fc, fs, out b0, out b1, out b2, out a1, out a2);
		}

		/// <summary>
		/// First-order RC low-pass wc/(s + wc) at Enums.samplerate; b2 and a2 are 0.
		/// </summary>
		public static void First_Order_Passive_LowPass(double fc, double gaindB, out double b0, out double b1, out double b2, out double a1, out double a2)
		{
			double k = Math.Tan(Math.PI * fc / Enums.samplerate);
			double g = Math.Pow(10, gaindB / 20);
			b0 = g * k / (1 + k);
			b1 = b0;
			b2 = 0;
			a1 = (k - 1) / (1 + k);
			a2 = 0;
		}

		/// <summary>
		/// First-order RC high-pass s/(s + wc) at Enums.samplerate; b2 and a2 are 0.
		/// </summary>
		public static void First_Order_Passive_HighPass(double fc, double gaindB, out double b0, out double b1, out double b2, out double a1, out double a2)
		{
			double k = Math.Tan(Math.PI * fc / Enums.samplerate);
			double g = Math.Pow(10, gaindB / 20);
			b0 = g / (1 + k);
			b1 = -b0;
			b2 = 0;
			a1 = (k - 1) / (1 + k);
			a2 = 0;
		}

		/// <summary>
		/// Normalised (passband edge 1 rad/s) second-order elliptic low-pass
		/// k (s^2 + wz2) / (s^2 + c1 s + c0). With eps^2 = 10^(rippledB/10) - 1 its squared
		/// magnitude is 1 / (1 + eps^2 R(x)^2), R(x) = ((t+1)x^2 - 1) / ((t-1)x^2 + 1), which swings
		/// between -1 and 1 in the passband and stays at or above L = (1+t)/(1-t) in magnitude in the
		/// stopband; t is chosen so that eps L meets stopdB.
		/// </summary>
		private static void Elliptic2(double rippledB, double stopdB, out double k, out double wz2, out double c1, out double c0)
		{
			double eps2 = Math.Pow(10, rippledB / 10) - 1;
			double eps = Math.Sqrt(eps2);
			double l = Math.Sqrt(Math.Pow(10, stopdB / 10) - 1) / eps;
			double t = (l - 1) / (l + 1);
			double a = t + 1, b = t - 1;
			// Poles: s^2 = (1 + j eps) / (b - j eps a); keep the root in the left half-plane.
			double d = b * b + eps2 * a * a;
			double re = (b - eps2 * a) / d;
			double im = eps * (a + b) / d;
			double r = Math.Sqrt(re * re + im * im);
			c1 = 2 * Math.Sqrt((r + re) / 2);
			c0 = r;
			wz2 = 1 / (1 - t);
			// An even order starts at the bottom of the ripple: gain 1/sqrt(1 + eps^2) at 0 Hz.
			k = c0 / (wz2 * Math.Sqrt(1 + eps2));
		}

		/// <summary>
		/// Bilinear transform of (n2 p^2 + n1 p + n0) / (d2 p^2 + d1 p + d0), p = s/wc, with
		/// p = (1 - z^-1) / (tan(pi fc/(4 fs)) (1 + z^-1)), fs being a quarter of the sampling rate.
		/// </summary>
		private static void Bilinear(double n2, double n1, double n0, double d2, double d1, double d0, double fc, double fs, out double b0, out double b1, out double b2, out double a1, out double a2)
		{
			double k = Math.Tan(Math.PI * fc / (4 * fs));
			double kk = k * k;
			double a0 = d2 + d1 * k + d0 * kk;
			b0 = (n2 + n1 * k + n0 * kk) / a0;
			b1 = 2 * (n0 * kk - n2) / a0;
			b2 = (n2 - n1 * k + n0 * kk) / a0;
			a1 = 2 * (d0 * kk - d2) / a0;
			a2 = (d2 - d1 * k + d0 * kk) / a0;
		}
	}
}
