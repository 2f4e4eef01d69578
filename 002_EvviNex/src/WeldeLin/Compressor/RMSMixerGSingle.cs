/*
 * Provides the single-curve version of the compressor panel: a time constant, a soft or hard knee
 * choice and one editable Graph1 curve, with changes reported through events. The time constant is
 * mirrored between mySpinBox2 and numericTextBox2, and the getter reads only numericTextBox2. Knee
 * state is held solely in the two buttons' colours. Point arrays are copied on set and then shared
 * with Graph1, and transfer functions pushed in through ReceiveTransferFunctions are kept in
 * public fields for simsgraph.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WeldeLin;

namespace WeldeLin.Compressor
{
	/// <summary>
	/// Summary description for RMSMixerGSingle.
	/// </summary>
	public partial class RMSMixerGSingle : System.Windows.Forms.UserControl
	{
		public XFaderCurveEditorFormSingle cgraph1;

		public SimulationGraph simsgraph;
		private Label label12;
		public string parent_cellname = "";

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private Label graphtitle;
		public NumericTextBox numericTextBox2;

		private string nombre;
		public NumericTextBox numericTextBox12;
		private Label graphtitle2;
		private Label graphtitle3;
		private CheckBox gainmatch;
		private MySpinText mySpinBox2;
		public NumericTextBox numericTextBox1;
		private Button button4;
		private Button button3;

		private int prevY;

		private WeldeLin.Graphing.DataPoint[] _datapoints1;
		private WeldeLin.Graphing.DataPoint[] _datapoints2;
		private WeldeLin.Graphing.DataPoint[] _edpoints1;
		private Point lastMousePoint;

		/// <summary>
		/// InitializeIt configures mySpinBox2, so it has to run after InitializeComponent has
		/// created that control.
		/// </summary>
		public RMSMixerGSingle()
		{
			InitializeComponent();
			InitializeIt();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		public string OwnerName
		{
			set
			{
				nombre = value;
			}

		}

		/// <summary>
		/// Input Step Size. Used to detect MouseY for user input.
		/// </summary>
		public double Step
		{
			
			get
			{
				return mySpinBox2.Step;
			}

			set
			{
				mySpinBox2.Step = value;
			}
		}
		
		/// <summary>
		/// The double limit is converted with round-half-to-even, so 2.5 comes back as 2 and 3.5 as
		/// 4.
		/// </summary>
		public int MaxTimeConstant
		{
			get
			{
				return Convert.ToInt32(mySpinBox2.MaxAllowedValue);
			}

			set
			{
				mySpinBox2.MaxAllowedValue = Convert.ToDouble(value);
			}
		}

		public double TimeConstant
		{
			get
			{
				if (numericTextBox2.Text == "")
					numericTextBox2.Text = "0.0";
				return Convert.ToDouble(numericTextBox2.Text);
			}

			set
			{	
				// The default-value marker is hidden only when the value equals
				// mySpinBox2.DefaultValue exactly.
				if (value == mySpinBox2.DefaultValue)
					mySpinBox2.DefaultValueLineVisible = false;
				else
					mySpinBox2.DefaultValueLineVisible = true;

				// Both controls receive the same "0.00" text, for example 3 becomes "3.00", which
				// keeps the getter in agreement with the spin box.
				mySpinBox2.Text = value.ToString("0.00");

				numericTextBox2.Text = value.ToString("0.00");
                

				mySpinBox2.Invalidate();
			}
		}

		public event EventHandler SoftKneeChanged;

		///<summary>
		/// Invoke the SoftKneeChanged event; called whenever the SoftKnee property changes.
		///</summary>
		protected virtual void OnSoftKneeChanged()
		{
			// Invokes the delegates. 

			if (SoftKneeChanged != null)
				SoftKneeChanged(this, EventArgs.Empty);

		}
		
		public event EventHandler TCChanged;

		///<summary>
		/// Invoke the TCChanged event; called whenever the TimeConstant property changes.
		///</summary>
		protected virtual void OnTCChanged()
		{
			// Invokes the delegates. 

			if (TCChanged != null)
				TCChanged(this, EventArgs.Empty);

		}

		public event EventHandler StepChanged;

		///<summary>
		/// Invoke the StepChanged event.
		///</summary>
		protected virtual void OnStepChanged()
		{
			// Invokes the delegates. 

			if (StepChanged != null)
				StepChanged(this, EventArgs.Empty);

		}

		public event EventHandler GraphClicked;

		///<summary>
		/// Invoke the GraphClicked event.
		///</summary>
		protected virtual void OnGraphClicked()
		{
			// Invokes the delegates. 

			if (GraphClicked != null)
				GraphClicked(this, EventArgs.Empty);

		}

		public event EventHandler Curve1Changed;
		protected virtual void OnCurve1Changed()
		{
			// Invokes the delegates. 

			if (Curve1Changed != null)
				Curve1Changed(this, EventArgs.Empty);

		}

		private void InitializeIt()
		{
			// The range set here is -1000 through 0. A later MaxTimeConstant assignment overwrites
			// the upper bound.
			mySpinBox2.MaxAllowedValue = 0;
			mySpinBox2.MinAllowedValue = -1000;

			mySpinBox2.WrapAround = false;
			mySpinBox2.LimitExceeded = false;
		}

		/// <summary>
		/// Selection is encoded only in the button colours: soft paints button3 LightGray and hard
		/// paints button4 LightGray. The getter reports soft only when button3 is exactly
		/// LightGray.
		/// </summary>
		public bool SoftKnee
		{
			set
			{
				if (value == true) //select soft.
				{
					button3.BackColor = Color.LightGray;
					button4.BackColor = Color.DimGray;
				}
				else //select hard.
				{
					button4.BackColor = Color.LightGray;
					button3.BackColor = Color.DimGray;
				}
			}

			get
			{
				bool mode = (button3.BackColor == Color.LightGray) ? true : false;//soft is selected
				return mode;
			}
		}

		/// <summary>
		/// The event fires on every click, including a click on the mode that is already selected.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			SoftKnee = true;
			OnSoftKneeChanged();
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			SoftKnee = false;
			OnSoftKneeChanged();
		}

		/// <summary>
		/// The setter copies into a fresh array, so later slot changes in the caller's array don't
		/// reach Graph1. The getter returns the stored array that Graph1 also uses. A null value,
		/// or a get before any set, throws NullReferenceException.
		/// </summary>
		public WeldeLin.Graphing.DataPoint[] DataPoints1
		{
			set
			{
				_datapoints1 = new WeldeLin.Graphing.DataPoint[value.Length];
				Array.Copy(value, _datapoints1, value.Length);

				//copy points into array.
				Graph1.GraphPointsCurve1 = _datapoints1;
				Graph1.Invalidate();
			}

			get
			{
				Array.Copy(_datapoints1, _datapoints1, _datapoints1.Length);

				return _datapoints1;
			}

		}

		/// <summary>
		/// This still feeds Graph1.GraphPointsCurve2, although only the first curve has break-point
		/// and Curves accessors here.
		/// </summary>
		public WeldeLin.Graphing.DataPoint[] DataPoints2
		{
			set
			{
				_datapoints2 = new WeldeLin.Graphing.DataPoint[value.Length];
				Array.Copy(value, _datapoints2, value.Length);

				//copy points into array.
				Graph1.GraphPointsCurve2 = _datapoints2;
				Graph1.Invalidate();
			}

			get
			{
				Array.Copy(_datapoints2, _datapoints2, _datapoints2.Length);

				return _datapoints2;

			}
		}

		public WeldeLin.Graphing.DataPoint[] BreakPoints1
		{
			set
			{
				_edpoints1 = new WeldeLin.Graphing.DataPoint[value.Length];
				Array.Copy(value, _edpoints1, value.Length);

				//copy points into array.
				Graph1.EDPointsCurve1 = _edpoints1;
				Graph1.Invalidate();
			}

			get
			{
				Array.Copy(_edpoints1, _edpoints1, _edpoints1.Length);

				return _edpoints1;

			}
		}

		/// <summary>
		/// Returns the live point array of Graph1's first curve, so edits show only after Graph1 is
		/// invalidated.
		/// </summary>
		public System.Drawing.PointF[] GetBreakPointsCurve1()
		{
			return Graph1.Curves[0].Points;
		}

		/// <summary>
		/// Points are written in place over the existing array. Three points over five stored ones
		/// change indices 0 to 2 and leave 3 and 4 unchanged, while more points than are stored
		/// throw IndexOutOfRangeException.
		/// </summary>
		public void SetBreakPointsCurve1(System.Drawing.PointF[] points)
		{

			for (int a = 0; a < points.Length; a++)
			{
				Graph1.Curves[0].Points[a] = new PointF(points[a].X, points[a].Y);
			}

			Graph1.Invalidate();

		}

		private void TimeConstantTextbox_TextChanged(object sender, System.EventArgs e)
		{
			OnTCChanged();
		}

		private void OnMouseMove(object sender, MouseEventArgs e)
		{
		}

		private void numericTextBox2_KeyPress(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// A text change here is surfaced to the host as GraphClicked.
		/// </summary>
		private void InverseOutputLevel_TextChanged(object sender, EventArgs e)
		{
			OnGraphClicked();
		}


//graph methods

		//Assign Transfer Functions to these control properties for output after GraphClicked event.
		public Analog.ComplexN.ComplexArr TFinput1;
		public Analog.ComplexN.ComplexArr TFinput2;

		public decimal[] graphsettings;
		public bool includedetector;

		/// <summary>
		/// Stores both transfer functions' real and imaginary parts, then invalidates simsgraph so
		/// its next paint picks them up.
		/// </summary>
		public void ReceiveTransferFunctions(Analog.ComplexN.ComplexArr tf1, Analog.ComplexN.ComplexArr tf2)
		{
			TFinput1.Re = tf1.Re;
			TFinput1.Im = tf1.Im;

			TFinput2.Re = tf2.Re;
			TFinput2.Im = tf2.Im;
			simsgraph.Invalidate();
		}
	}
}
