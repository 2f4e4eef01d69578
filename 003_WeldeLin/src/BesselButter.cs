/*
 * Keeps five biquad coefficients and designs them from a filter type, a frequency and a gain.
 * FilterBase stores b0, b1, b2, a1 and a2 and writes them to a SerializationInfo. BesselButter
 * adds the combo index, frequency and gain, recomputes the coefficients through FDesigns whenever
 * one of those controls changes, and then raises CoefficientChanged. Saved filters are read back
 * by the serialization constructor, and LoadFilter restricts the stream to this one type.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
namespace WeldeLin
{
	[Serializable]
	public class FilterBase : System.Windows.Forms.UserControl, ISerializable
	{
		private System.ComponentModel.Container components = null;
		double b0;
		double b1;
		double b2;
		double a1;
		double a2;
		public double B0
		{
			get{return b0;}
			set{b0 = value;}
		}
		public double B1
		{
			get{return b1;}
			set{b1 = value;}
		}
		public double B2
		{
			get{return b2;}
			set{b2 = value;}
		}
		public double A1
		{
			get{return a1;}
			set{a1 = value;}
		}
		public double A2
		{
			get{return a2;}
			set{a2 = value;}
		}

		public event System.EventHandler CoefficientChanged;
		protected virtual void OnCoefficientChanged()
		{
			if(CoefficientChanged != null)
				CoefficientChanged(this,null);
		}

		public FilterBase()
		{
			InitializeComponent();
		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			// 
			// FilterBase
			// 

		}
		#endregion

		/// <summary>
		/// The key names written here are the ones the BesselButter serialization constructor
		/// reads, so renaming one breaks loading of files written earlier.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("B0", B0);
			info.AddValue("B1", B1);
			info.AddValue("B2", B2);
			info.AddValue("A1", A1);
			info.AddValue("A2", A2);
		}

		/// <summary>
		/// Lets only the given filter type be built from a filter file, like BesselButter's binder.
		/// </summary>
		protected class TypeBinder : SerializationBinder
		{
			private Type type;
			public TypeBinder(Type type){this.type = type;}
			public override Type BindToType(string assemblyName, string typeName)
			{
				// Only the full type name is compared; the assembly name is ignored.
				if(typeName == type.FullName) return type;
				throw new SerializationException("Unexpected type in filter file: " + typeName);
			}
		}
	}

	[Serializable]
	public class BesselButter : FilterBase
	{
		public MyCombo comboBox1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		public MySpinText mySpinText2;
		public MySpinText mySpinText1;
		private System.ComponentModel.Container components = null;

		public double Frequency
		{
			get{return mySpinText1.Value;}
			set{mySpinText1.Value = value;}
		}

		public double Gain
		{
			get{return mySpinText2.Value;}
			set{mySpinText2.Value = value;}
		}

		public BesselButter()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		public BesselButter(SerializationInfo info, StreamingContext ctxt)
		{
			InitializeComponent();
			// A missing or unusable "Filter" entry is swallowed and leaves the combo selection as
			// it was. The coefficients are assigned last, so the saved values replace anything the
			// earlier assignments may have recomputed through the change handlers.
			try{this.comboBox1.SelectedIndex = info.GetInt16("Filter");}catch{}
			mySpinText1.Value =			   info.GetDouble("Frequency");
			mySpinText2.Value =			   info.GetDouble("Gain");
			this.B0 =					   info.GetDouble("B0");
			this.B1 =					   info.GetDouble("B1");
			this.B2 =					   info.GetDouble("B2");
			this.A1 =					   info.GetDouble("A1");
			this.A2 =					   info.GetDouble("A2");
		}

		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			// Stored as a short to match the GetInt16 read in the deserialization constructor.
			info.AddValue("Filter", (short)comboBox1.SelectedIndex);
			info.AddValue("Frequency", Frequency);
			info.AddValue("Gain", Gain);
		}

		public BesselButter LoadFilter(FileStream fs)
		{
			BinaryFormatter bf = new BinaryFormatter();
			// The binder admits only BesselButter, so a stream that names any other type fails
			// with SerializationException before an object is built. The method does not use this
			// instance's state, and the result is a new control.
			bf.Binder = new FilterBinder();
			  return (BesselButter)bf.Deserialize(fs);
		}

		private class FilterBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				if(typeName == typeof(BesselButter).FullName) return typeof(BesselButter);
				throw new SerializationException("Unexpected type in filter file: " + typeName);
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label3 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.mySpinText2 = new WeldeLin.MySpinText();
			this.mySpinText1 = new WeldeLin.MySpinText();
			this.comboBox1 = new WeldeLin.MyCombo();
			this.SuspendLayout();
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(0, 181);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 19);
			this.label3.Text = "Filter Gain (db)";
			this.label3.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(0, 96);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(112, 32);
			this.label1.Text = "Filter Frequency (Hz)";
			this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// mySpinText2
			// 
			this.mySpinText2.Location = new System.Drawing.Point(0, 133);
			this.mySpinText2.Name = "mySpinText2";
			this.mySpinText2.Size = new System.Drawing.Size(112, 32);
			this.mySpinText2.TabIndex = 4;
			this.mySpinText2.ValueChanged += new System.EventHandler(this.ParamChange);
			// 
			// mySpinText1
			// 
			this.mySpinText1.Location = new System.Drawing.Point(0, 32);
			this.mySpinText1.Name = "mySpinText1";
			this.mySpinText1.Size = new System.Drawing.Size(112, 32);
			this.mySpinText1.TabIndex = 3;
			this.mySpinText1.ValueChanged += new System.EventHandler(this.ParamChange);
			// 
			// comboBox1
			// 
			this.comboBox1.Items.AddRange(new object[] {
														   "Lowpass Butterworth",
														   "Highpass Butterworth",
														   "Bandpass Butterworth",
														   "Lowpass First Order",
														   "Highpass First Order"});
			this.comboBox1.Location = new System.Drawing.Point(0, 0);
			this.comboBox1.Name = "comboBox1";
			this.comboBox1.Size = new System.Drawing.Size(112, 24);
			this.comboBox1.TabIndex = 0;
			this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
			// 
			// BesselButter
			// 
			this.AccessibleName = "GARLENOR_IA_BESSEL";
			this.Controls.Add(this.comboBox1);
			this.Controls.Add(this.mySpinText1);
			this.Controls.Add(this.mySpinText2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.label3);
			this.Name = "BesselButter";
			this.Size = new System.Drawing.Size(112, 200);
			this.ResumeLayout(false);

		}
		#endregion

		private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateParams();
			OnCoefficientChanged();
		}
		
		private void ParamChange(object sender, System.EventArgs e)
		{
			UpdateParams();
			OnCoefficientChanged();
		}

		private void UpdateParams()
		{
			// Starting from the current coefficients means that an index outside 0 to 4, such as
			// -1 when nothing is selected, leaves them unchanged.
			double b0 = B0, b1 = B1, b2 = B2, a1 = A1, a2 = A2;
			int sindex = comboBox1.SelectedIndex;
			// Indices follow the order of the combo items. The first three designs get the
			// frequency, the gain and a quarter of Enums.samplerate, and the band pass also gets a
			// fifth of the gain; the first-order designs take only the frequency and gain.
			if(sindex == 0) //Low pass
				FDesigns.Ellp(1,20,mySpinText1.Value,Enums.samplerate/4,out b0, out b1, out b2, out a1, out a2,mySpinText2.Value);
			else if(sindex == 1)// High pass
				FDesigns.Elhp(1,20,mySpinText1.Value,Enums.samplerate/4,out b0, out b1, out b2, out a1, out a2,mySpinText2.Value);
			else if(sindex == 2)// Band pass
				FDesigns.Elbpc(1,20,mySpinText1.Value,Enums.samplerate/4,out b0, out b1, out b2, out a1, out a2,mySpinText2.Value,mySpinText2.Value/5);
			else if(sindex == 3)// Low pass 1 order
				FDesigns.First_Order_Passive_LowPass(mySpinText1.Value, mySpinText2.Value, out b0, out b1, out b2, out a1, out a2);
			else if(sindex == 4)// High pass 1 order
				FDesigns.First_Order_Passive_HighPass(mySpinText1.Value, mySpinText2.Value, out b0, out b1, out b2, out a1, out a2);
			B0 = b0;
			B1 = b1;
			B2 = b2;
			A1 = a1;
			A2 = a2;
		}
		
		/// <summary>
		/// Recomputes the coefficients from the current controls without raising
		/// CoefficientChanged.
		/// </summary>
		public void SetDefault(){UpdateParams();}
	}
}
