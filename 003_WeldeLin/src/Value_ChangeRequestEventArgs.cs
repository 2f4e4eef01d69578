using System;

namespace WeldeLin
{
	/// <summary>
	/// Number format a requested value is meant for.
	/// </summary>
	public enum MyFormat
	{
		Fixed24
	}

	/// <summary>
	/// Which parameter of a control a change request is for.
	/// </summary>
	public enum MyChangeParam
	{
		Value
	}

	/// <summary>
	/// A request to change a control's parameter from outside, e.g. MySpin.value_ChangeRequest.
	/// When Relative is true, Value is added to the current value instead of replacing it.
	/// </summary>
	public class Value_ChangeRequestEventArgs : EventArgs
	{
		private double value;
		private bool relative;
		private MyFormat format;
		private MyChangeParam param;

		public Value_ChangeRequestEventArgs(double value, bool relative, MyFormat format, MyChangeParam param)
		{
			this.value = value;
			this.relative = relative;
			this.format = format;
			this.param = param;
		}

		public double Value
		{
			get{return value;}
		}

		public bool Relative
		{
			get{return relative;}
		}

		public MyFormat Format
		{
			get{return format;}
		}

		public MyChangeParam Param
		{
			get{return param;}
		}
	}
}
