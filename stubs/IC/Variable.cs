// Stand-in for the host design tool's variable type (Analog.BaseLib.IC.Variable): a design
// variable with its shown name, its chip address and its link. Only the members 003 and 005 read.
// Not the real host code.
namespace Analog.BaseLib.IC
{
	/// <summary>
	/// A named design variable: DisplayName is what the user types, Address where it lives on the
	/// chip, Uri the link that stands for it in "://name" references.
	/// </summary>
	public class Variable
	{
		private string name;
		private string displayname;
		private string address;
		private string uri;
		private object val;
		private object units;
		private bool runtimecontrol;

		public Variable()
		{
		}
		public Variable(string name, string displayName, string address, string uri)
		{
			this.name = name;
			this.displayname = displayName;
			this.address = address;
			this.uri = uri;
		}

		public string Name
		{
			get { return name; }
			set { name = value; }
		}
		public string DisplayName
		{
			get { return displayname; }
			set { displayname = value; }
		}
		public string Address
		{
			get { return address; }
			set { address = value; }
		}
		public string Uri
		{
			get { return uri; }
			set { uri = value; }
		}
		public object Value
		{
			get { return val; }
			set { val = value; }
		}
		public object Units
		{
			get { return units; }
			set { units = value; }
		}
		public bool RuntimeControl
		{
			get { return runtimecontrol; }
			set { runtimecontrol = value; }
		}
	}
}
