// Stand-in for the host design tool's package sending (the host-side members of Package that
// 006's Register.cs calls: Write, ExactMatched, TraceDump, Debugging; 005's design cell writes
// too). A package is handed to the board driver set in PackageHost.Driver; with no driver set it is
// kept, and a later read of the same address gets its bytes back. Not the real host code.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;

namespace Analog.BaseLib.IC
{
	/// <summary>
	/// What the host needs of a board driver to send packages to a chip.
	/// </summary>
	public interface IPackageDriver
	{
		bool Write(Package pack);
		PackageReturn Read(Package pack);
	}

	public static class PackageHost
	{
		static readonly object _lock = new object();
		static readonly Dictionary<uint, byte[]> _kept = new Dictionary<uint, byte[]>();
		static readonly List<Package> _sent = new List<Package>();
		static IPackageDriver _driver;
		static bool _debugging;

		/// <summary>
		/// The board driver packages go to; null keeps them here.
		/// </summary>
		public static IPackageDriver Driver
		{
			get { return _driver; }
			set { _driver = value; }
		}

		/// <summary>
		/// When set, every package sent or read is dumped to the trace.
		/// </summary>
		public static bool Debugging
		{
			get { return _debugging; }
			set { _debugging = value; }
		}

		/// <summary>
		/// Packages written while no driver was set, oldest first.
		/// </summary>
		public static Package[] Sent
		{
			get { lock (_lock) return _sent.ToArray(); }
		}

		/// <summary>
		/// Forgets the kept packages and bytes.
		/// </summary>
		public static void Clear()
		{
			lock (_lock)
			{
				_sent.Clear();
				_kept.Clear();
			}
		}

		/// <summary>
		/// Sends a package to the chip.
		/// </summary>
		public static bool Write(this Package pack)
		{
			if (_debugging)
				pack.TraceDump("Write");
			IPackageDriver driver = _driver;
			if (driver != null)
				return driver.Write(pack);
			lock (_lock)
			{
				_sent.Add(pack);
				if (pack.values != null)
					_kept[pack.address] = (byte[])pack.values.Clone();
			}
			return true;
		}

		/// <summary>
		/// Reads a package's bytes from the chip into pack.values. False when nothing could be read.
		/// </summary>
		public static bool Read(this Package pack)
		{
			IPackageDriver driver = _driver;
			bool done = false;
			if (driver != null)
			{
				PackageReturn ret = driver.Read(pack);
				if (ret != null)
				{
					byte[] bytes = ret.ReturnBytes as byte[];
					if (bytes == null)
						bytes = ret.ReturnData as byte[];
					if (bytes != null)
						pack.values = bytes;
					done = true;
				}
			}
			else
			{
				lock (_lock)
				{
					byte[] kept;
					if (_kept.TryGetValue(pack.address, out kept))
					{
						pack.values = (byte[])kept.Clone();
						done = true;
					}
				}
			}
			if (_debugging)
				pack.TraceDump("Read");
			return done;
		}

		/// <summary>
		/// Reads <paramref name="read"/> back from the chip and tells whether it holds exactly the
		/// address and bytes of <paramref name="written"/>.
		/// </summary>
		public static bool ExactMatched(this Package written, Package read)
		{
			if (read == null || written.address != read.address || !read.Read())
				return false;
			byte[] a = written.values, b = read.values;
			if (a == null || b == null || a.Length != b.Length)
				return false;
			for (int i = 0; i < a.Length; i++)
				if (a[i] != b[i])
					return false;
			return true;
		}

		/// <summary>
		/// Writes the package's address, name and bytes to the trace.
		/// </summary>
		public static void TraceDump(this Package pack, string title)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append(title).Append(": ").Append(pack.read ? "read " : "write ");
			sb.Append(pack.frendlyName ?? pack.parameterName).Append(" @").Append(pack.address.ToString("X4"));
			if (pack.values != null)
				foreach (byte b in pack.values)
					sb.Append(' ').Append(b.ToString("X2"));
			Trace.WriteLine(sb.ToString(), "Package");
		}
	}
}
