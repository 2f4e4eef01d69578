// Stand-in for the host design tool's diagnostics and settings (Analog.BaseLib: Define, BaseDefs,
// ExceptionFacility, DebugFacility) as 006's Register.cs calls them. Not the real host code.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Analog.BaseLib
{
	/// <summary>
	/// Host settings. A value is read from the environment variable "SECTION_KEY"
	/// (for example ICC_PACKAGE_DEBUG=true); a missing or unparsable value reads as false.
	/// </summary>
	public static class Define
	{
		public static bool GetBoolValue(string section, string key)
		{
			string text = Environment.GetEnvironmentVariable(section + "_" + key);
			bool value;
			return text != null && bool.TryParse(text.Trim(), out value) && value;
		}
	}

	/// <summary>
	/// Host setting names.
	/// </summary>
	public static class BaseDefs
	{
		public const string ICC_SECTION = "ICC";
		public const string ICC_PACKAGE_DEBUG = "PACKAGE_DEBUG";
		public const string ICC_TRACE_EN = "TRACE_EN";
	}

	/// <summary>
	/// Host error log. Instance[source] gives the log of one source; every entry is kept in
	/// Entries (shared by all sources) and written to the trace.
	/// </summary>
	public class ExceptionFacility
	{
		/// <summary>
		/// Thrown by host code to say that an error has already been logged.
		/// </summary>
		public class InfoLogged : Exception
		{
			string _associatedException;

			public InfoLogged(string message, string associatedException) : base(message)
			{
				_associatedException = associatedException;
			}

			public string AssociatedException
			{
				get { return _associatedException; }
			}
		}

		static readonly ExceptionFacility _instance = new ExceptionFacility(null);
		static readonly Dictionary<string, ExceptionFacility> _sources = new Dictionary<string, ExceptionFacility>();
		static readonly List<string> _entries = new List<string>();

		string _source;

		ExceptionFacility(string source)
		{
			_source = source;
		}

		public static ExceptionFacility Instance
		{
			get { return _instance; }
		}

		public ExceptionFacility this[string source]
		{
			get
			{
				lock (_sources)
				{
					ExceptionFacility log;
					if (!_sources.TryGetValue(source, out log))
						_sources[source] = log = new ExceptionFacility(source);
					return log;
				}
			}
		}

		/// <summary>
		/// All entries logged so far, oldest first.
		/// </summary>
		public static string[] Entries
		{
			get { lock (_entries) return _entries.ToArray(); }
		}

		void Add(string kind, string text)
		{
			string entry = kind + ": " + (_source == null ? "" : "[" + _source + "] ") + text;
			lock (_entries)
				_entries.Add(entry);
			Trace.WriteLine(entry);
		}

		public void LogEntry_DataLoss(object sender, string method, string message, object data)
		{
			Add("DataLoss", sender + "." + method + ": " + message + (data == null ? "" : " (" + data + ")"));
		}

		public void LogWarning(string message, string category, string detail)
		{
			Add("Warning", category + ": " + message + " " + detail);
		}

		public void LogInfo(string message, string category, string detail)
		{
			Add("Info", category + ": " + message + " " + detail);
		}

		public override string ToString()
		{
			return _source == null ? "ExceptionFacility" : _source;
		}
	}

	/// <summary>
	/// Host debug switches.
	/// </summary>
	public class DebugFacility
	{
		static readonly DebugFacility _instance = new DebugFacility();
		bool _traceEnable;

		public static DebugFacility Instance
		{
			get { return _instance; }
		}

		public bool TraceEnable
		{
			get { return _traceEnable; }
			set { _traceEnable = value; }
		}
	}
}

// Placeholders for host namespaces that 006 imports but takes no type from.
namespace Analog.Utility
{
	public static class UtilityNamespace006 { }
}
namespace Analog.BaseLib.StringUtilities
{
	public static class StringUtilitiesNamespace006 { }
}
namespace Analog.BaseLib.StringUtilities.Converters
{
	public static class ConvertersNamespace006 { }
}
namespace Analog.BaseLib.StringUtilities.Xml
{
	public static class XmlNamespace006 { }
}
