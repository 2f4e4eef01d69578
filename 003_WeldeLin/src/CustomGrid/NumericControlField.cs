/*
 * Shows a numeric value as a painted cell and edits it in a NumericTextBox, through the
 * StartEdit/FinishEdit pair that the grid's Active property calls when a cell starts or stops
 * being edited. The accepted number lives in val. StartEdit pushes the limits and decimals into
 * the text box through UpdateParams, copies val into it and shows it. FinishEdit, reached from the
 * grid or from the Return key, hides the box and copies its value back. Paint draws a
 * gradient-filled path, a button shape and the text of val, all placed by the field's own
 * Location.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;


namespace WeldeLin.CustomGrid
{
	public class NumericControlField : Field, IEditField
	{
		private bool border;
		private NumericTextBox numericbox;
		private System.Drawing.StringFormat sf;
	    protected bool _autoStartEdit;
		public event System.EventHandler ValueChanged;
		public event System.EventHandler EditAreaClicked;
		//************************************************

		//************************************************
		private System.Drawing.PointF[] points;
		private float xblock;
		private float yblock;
		private GraphicsPath gp;
		private Region reg;
		private bool buttondown;
		private Point hitpoint;
		private int xdist;
		private int ydist;
		private LinearGradientBrush lgb1;
		private LinearGradientBrush lgb2;
		public SolidBrush buttoncolor;
		public SolidBrush selectcolor;
		private Region clickregion;

		private System.Windows.Forms.Timer myTimer;

		private double minval;
		private double maxval;
		private int speed;
		private double increment;
		private int decimals;
		/// <summary>
		/// The accepted value: it is painted, returned by Value and compared with the text box in
		/// FinishEdit, while the text box holds only a copy during editing.
		/// </summary>
		private double val;

		//***********************************************
		public NumericControlField(Field owner, int width, double val,bool readOnly) : base(owner, new Point(0,0),new Size(0,0))
		{
			myTimer=new System.Windows.Forms.Timer();
			myTimer.Interval=250;

			// The default limits span the whole double range, so without the six-argument
			// constructor the text box gets no range narrower than double itself.
			this.minval=(-1)*Double.MaxValue;
			this.maxval=Double.MaxValue;
			this.increment = 0.01;
			this.speed = 25;
			this.val=val;
			this.decimals = 2;
			this.numericbox = new NumericTextBox();
			this.numericbox.ReadOnly = readOnly;
			this.numericbox.BorderStyle = BorderStyle.None;
			this.numericbox.Text = val.ToString();
			this.numericbox.KeyDown += new KeyEventHandler(t_KeyDown);
			this.buttoncolor = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(48,97,163));

			// Integer division makes xblock 3+3+1 = 7, and yblock comes from the height the base
			// constructor left, before the resize below; with a height of 0, yblock is 3 and the
			// triangle's corners are (7,7), (5,6) and (9,6).
			this.xblock=3+6/2+1;
			this.yblock=3+this.Size.Height/2;
			this.points = new System.Drawing.PointF[]{new System.Drawing.PointF(xblock, yblock+6/2+1), new System.Drawing.PointF(xblock-4/2, yblock-1+6/2+1), new System.Drawing.PointF(xblock+4/2, yblock-1+6/2+1)};
			
			// The given width loses 13 pixels (4+3+6), so width 100 gives 87, and the height
			// shrinks by 2; the path and brushes below use these reduced sizes.
			this.Size = new System.Drawing.Size(width-4-3-6,this.Size.Height-2);
			this.xdist=0;
			this.ydist=0;

			// Text is drawn left-aligned, centred vertically, and cut with an ellipsis when it is
			// wider than the field.
			sf = new StringFormat(StringFormatFlags.FitBlackBox);
			sf.Alignment = StringAlignment.Near;
			sf.LineAlignment = StringAlignment.Center;
			sf.Trimming = StringTrimming.EllipsisCharacter;

			gp = new System.Drawing.Drawing2D.GraphicsPath();
			// The path starts 3 left of and 2 above the origin and is 4 taller than the field, so
			// its fill reaches past the text on each side.
			gp.AddRectangle(new System.Drawing.Rectangle(-3,-2,width-4-3-6,this.Size.Height+4));

			lgb1 = new LinearGradientBrush(new Point(-2,this.Size.Height),new Point(this.Size.Width+4,this.Size.Height),Color.White,Color.White);
			Blend bl1 = new Blend(4);
			bl1.Factors = new float[]{0.0F,0.5F,1.0F,0.5F};
			bl1.Positions = new float[]{0.0F,0.5F,0.5F,1.0F};
			lgb1.Blend = bl1;

			lgb2 = new LinearGradientBrush(new Point(-2,this.Height),new Point(this.Width+4,this.Height),Color.White,Color.White);
			Blend bl2 = new Blend(4);
			bl2.Factors = new float[]{0.0F,0.4F,1.0F,0.5F};
			bl2.Positions = new float[]{0.0F,0.5F,0.5F,1.0F};
			lgb2.Blend = bl2;
		}
		/// <summary>
		/// The limits are set after the main constructor has already stored val, so a starting
		/// value outside min..max is kept as it is.
		/// </summary>
		public NumericControlField(Field owner, int width, double val, bool readOnly, double min, double max) : this(owner, width,val,readOnly) 
		{
			this.minval=min;
			this.maxval=max;

		}

		public override void Paint(PaintEventArgs e)
		{
			if(this.numericbox.Focused || this.numericbox.ContainsFocus) this.Select();
			
			{
				// Colours are copied to the text box on every paint, even when the field is
				// disabled, so the edit box matches the cell whenever it is shown.
				numericbox.BackColor=this.BackColor;
				numericbox.ForeColor=this.ForeColor;
			}

			// A disabled field paints nothing, not even its value.
			if(this.Enabled==true)
			{
				lgb1.TranslateTransform(this.Location.X-3,0);
				lgb2.TranslateTransform(this.Location.X-3,0);

				// The transform is reset, not saved, so a translation set by a caller such as
				// ContainerField.Paint is dropped and the Location offsets below place the drawing
				// instead.
				e.Graphics.ResetTransform();
				e.Graphics.TranslateTransform(this.Location.X-3,this.Location.Y-3);
				if(this.buttondown==false)
				{
					e.Graphics.FillPath(lgb2,gp);
				}
				else
				{
					e.Graphics.FillPath(lgb1,gp);
				}

				e.Graphics.ResetTransform();

				int adjpos=0;
				// adjpos moves the button shape one pixel down while the text box does not have
				// the focus.
				if(!this.numericbox.Focused && !this.numericbox.ContainsFocus )adjpos=1;
				// The button path is filled three times, each pass one pixel further right, and
				// the triangle is filled after each pass with the transform reset, so the
				// triangle's own coordinates apply.
				for(int i=0;i<=2;i++)
				{
					{
						e.Graphics.TranslateTransform(this.xdist+this.Location.X+2+i,this.ydist+1+this.Size.Height/2+adjpos);
						e.Graphics.FillPath(buttoncolor,this.gp);
						e.Graphics.ResetTransform();

						e.Graphics.FillPolygon(buttoncolor,this.points);
					}
				}
				// The shown text is val at full precision from ToString, not rounded to Decimals,
				// and it does not show what is typed in the box until FinishEdit copies it over.
				e.Graphics.DrawString(this.val.ToString(),this.Font,new SolidBrush(this.ForeColor),new RectangleF(this.Location.X,this.Location.Y,this.Width,this.Height),sf);
			}
		}

		private void t_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Return ends the edit from inside the box by calling FinishEdit, the same step the
			// grid takes when Active moves to another cell.
			if(e.KeyData == Keys.Return) FinishEdit();
		}
		private void NumericField_LocationChanged(object sender, System.EventArgs e)
		{
			this.gp=null;this.gp = new System.Drawing.Drawing2D.GraphicsPath();
			this.gp.AddRectangle(new System.Drawing.Rectangle(-3,-2,this.Size.Width+7,this.Size.Height+4));

			this.lgb1.ResetTransform();
			this.lgb1.TranslateTransform((float)this.Location.X,(float)0);
			this.lgb2.ResetTransform();
			this.lgb2.TranslateTransform((float)this.Location.X,(float)0);
		}
		public void StartEdit()
		{
			// A field that does not allow editing never shows the box, and m_IsEditing keeps its
			// old value.
			if (this.AllowEdit == false)
			{
				return;
			}

			this.m_IsEditing = true;

			// The button brush goes back to the constructor's colour here, so a colour given
			// through SetButtonColor lasts only until editing starts.
			this.buttoncolor = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(48,97,163));
			this.selectcolor = new System.Drawing.SolidBrush(System.Drawing.Color.FromArgb(178,189,209));

			System.Drawing.Region reg=new System.Drawing.Region((System.Drawing.Drawing2D.GraphicsPath)gp.Clone());
			System.Drawing.Region reg2=new Region(new System.Drawing.Rectangle(this.xdist+this.Location.X+2+1,this.ydist+1+this.Size.Height/2,1,1));
			reg.Union(reg2);
			this.clickregion=reg;
			// The limits reach the box before val is copied in, and SelectAll after the copy lets
			// the first keystroke replace the whole number.
			this.UpdateParams();
			this.ShowEditBox(this.numericbox);
			this.numericbox.Visible = true;
			this.numericbox.Select();
			this.numericbox.Focus();
			this.numericbox.Value=this.val;
			this.numericbox.SelectAll();
		}

		/// <summary>
		/// Hides the text box and takes the value it accepted; ValueChanged is raised when the
		/// value differs.
		/// </summary>
		public void FinishEdit()
		{
			this.m_IsEditing = false;
			this.numericbox.Visible = false;
			// This runs whether or not StartEdit ran, and it always hides the box and calls
			// OnEndEdit. The comparison is exact, so only a value that differs raises
			// ValueChanged, and an equal one leaves val and the listeners untouched.
			if(this.numericbox.Value != this.val)
			{
				this.val = this.numericbox.Value;
				this.OnValueChanged();
			}
			this.OnEndEdit();
		}

		public bool AutoStartEdit
		{
			get
			{
				return _autoStartEdit;
			}

			set
			{
				_autoStartEdit = value;
			}
		}

		private void NumericField_Resize(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// In this class it is raised only from FinishEdit, never from the Value setter.
		/// </summary>
		protected virtual void OnValueChanged()
		{
			// Copy to a temporary variable to be thread-safe.
			EventHandler myValueChanged = ValueChanged;
			if(myValueChanged != null)
				myValueChanged(this, new System.EventArgs());
		}

		protected virtual void OnEditAreaClicked()
		{
			// Copy to a temporary variable to be thread-safe.
			EventHandler myEditAreaClicked = EditAreaClicked;
			if(myEditAreaClicked != null)
				myEditAreaClicked(this, new System.EventArgs());
		}

		//***************************************
		public double Minimum
		{
			get
			{
				return this.minval;
			}
			set
			{
				// A new limit does not clamp val; it reaches the text box at the next StartEdit or
				// Value read.
				this.minval=value;
			}
		}
		public double Maximum
		{
			get
			{
				return this.maxval;
			}
			set
			{
				this.maxval=value;
			}
		}
		public int Speed
		{
			get
			{
				return this.speed;
			}
			set
			{
				this.speed=value;
			}
		}
		public double Increment
		{
			get
			{
				return this.increment;
			}
			set
			{
				this.increment=value;
			}
		}
		public int Decimals
		{
			get
			{
				return this.decimals;
			}
			set
			{
				// Only the text box uses this, through UpdateParams; the painted text ignores it.
				this.decimals=value;
			}
		}
		/// <summary>
		/// Reading Value also pushes the limits and decimals into the text box. Setting it stores
		/// the number without checking Minimum or Maximum, raising ValueChanged or touching the
		/// text box, which takes the number at the next StartEdit.
		/// </summary>
		public double Value
		{
			get
			{
				this.UpdateParams();
				return this.val;
			}
			set
			{
				this.val=value;
			}
		}
		public System.Drawing.Color SetButtonColor
		{
			get
			{
				if(this.buttoncolor!=null) return this.buttoncolor.Color; else return Color.Empty;
			}
			set
			{
				// Stores the assigned colour and rebuilds the gradient brushes.
				this.buttoncolor = new SolidBrush(value);
				// The old gradient brushes are disposed before they are replaced. The new ones use
				// other blend factors and end points than the constructor's.
				if(lgb1!=null) lgb1.Dispose();
				if(lgb2!=null) lgb2.Dispose();
				lgb1 = new LinearGradientBrush(new Point(-2,this.Size.Height),new Point(this.Size.Width+4,0),Color.White,Color.White);
				Blend bl1 = new Blend(4);
				bl1.Factors = new float[]{0.0F,0.7F,1.0F,0.7F};
				bl1.Positions = new float[]{0.0F,0.5F,0.5F,1.0F};
				lgb1.Blend = bl1;
				lgb2 = new LinearGradientBrush(new Point(-2,0),new Point(2+this.Size.Width,Height),Color.White,Color.White);
				Blend bl2 = new Blend(4);
				bl2.Factors = new float[]{1.0F,0.6F,0.0F,0.8F};
				bl2.Positions = new float[]{0.0F,0.5F,0.5F,1.0F};
				lgb2.Blend=bl2;
			}
		}
		public System.Drawing.Color SetSelectColor
		{
			get
			{
				if(this.selectcolor!=null) return this.selectcolor.Color; else return Color.Empty;
			}
			set
			{
				// Like the button brush, this is overwritten by StartEdit.
				this.selectcolor = new SolidBrush(value);
			}
		}
		private void SetArrowDir()
		{
			this.xblock=3+6/2+1;
			this.yblock=3+(this.Height-3)/2;
			
			xdist=0;
			ydist=0;
			if(this.buttondown==true)
			{
				xdist=-2;
				ydist=1;
			}

			if(this.myTimer!=null && this.myTimer.Enabled==true)
			{
				if(this.ydist==0)this.myTimer.Stop();
			}

			if(this.reg!=null)
			{
				if(this.reg.IsVisible(this.PointToClient(this.MousePosition),this.Owner.CreateGraphics())!=this.Hover)
				{
					this.Hover=this.reg.IsVisible(this.PointToClient(this.MousePosition),this.Owner.CreateGraphics());
					this.Invalidate();
				}
			}

			this.points = new System.Drawing.PointF[]{new System.Drawing.PointF(this.xdist+this.Location.X+xblock, this.ydist+this.Location.Y+yblock+6/2+1+1+1+1), new System.Drawing.PointF(this.xdist+this.Location.X+xblock-4/2, this.ydist+this.Location.Y+yblock-1+6/2+1+1+1+1), new System.Drawing.PointF(xdist+this.Location.X+xblock+4/2, this.ydist+this.Location.Y+yblock-1+6/2+1+1+1+1)};
		}

		private void TimerEventProcessor1(Object myObject,
                                         EventArgs myEventArgs) 
		{
			myTimer.Stop();
			myTimer.Interval=(int)(10+(double)speed/(double)10);

			this.Invalidate();
			myTimer.Start();

		}

		private void TimerEventProcessor2(Object myObject,
			EventArgs myEventArgs) 
		{
			myTimer.Interval=(int)(10+(double)speed/(double)10);

			this.Invalidate();
		}

		/// <summary>
		/// Hands the field's limits and decimals to its text box, which checks typed entries
		/// against them.
		/// </summary>
		private void UpdateParams()
		{
			this.numericbox.Minimum = this.minval;
			this.numericbox.Maximum = this.maxval;
			this.numericbox.Decimals = this.decimals;
		}


		private void NumericControlField_MouseEnter(object sender, System.EventArgs e)
		{
		}
		private void NumericControlField_MouseLeave(object sender, System.EventArgs e)
		{
		}
		private void NumericControlField_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		private void NumericControlField_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
		private void NumericControlField_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		}
	}
}
