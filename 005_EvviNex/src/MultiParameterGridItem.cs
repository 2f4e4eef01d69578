using System;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Serialization;


namespace EvviNex
{
  /// <summary>
  /// Serializable combined with ISerializable means the formatter uses GetObjectData and the
  /// (SerializationInfo, StreamingContext) constructor.
  /// </summary>
  [Serializable()]
  public class MultiParameterGridItem : System.Windows.Forms.UserControl, ISerializable
  {
    #region Componentcode
    public System.Windows.Forms.Label textBox1;
    private string name;
    private string format;
    protected FormatTextBox numericTextBox1;
    protected System.Windows.Forms.Button button1;
    private int points;
    private string comment;
    private double[] vals;
    private System.Windows.Forms.ToolTip toolTip1;
    public System.Windows.Forms.TextBox textBox2;
    protected System.Windows.Forms.Button button2;
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
		private System.Collections.ArrayList vals2;
		private WeldeLin.TableEditor ptrTableEditor;
		private System.Drawing.Point piLoc;

    /// <summary>
    /// No InitializeComponent here, so an instance built this way has no child controls.
    /// </summary>
    private MultiParameterGridItem()
    { // constructor
      } // constructor ParameterGridItem

    public MultiParameterGridItem(System.String title, System.String paramname, System.Int32 numpoints, 
      int maxbits) 
    { // constructor
			// This call is required by the Windows.Forms Designer.
      InitializeComponent();
      this.comment = title;
      this.name = paramname;
      this.NumberOfPoints = numpoints;
      }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    { // Dispose
      if( disposing )
        { // destruct
        if (components != null) 
          {
          components.Dispose();
          }
        } // destruct
      base.Dispose( disposing );
		} // Dispose


    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    { // InitializeComponent
      this.components = new System.ComponentModel.Container();
      this.textBox1 = new System.Windows.Forms.Label();
      this.numericTextBox1 = new FormatTextBox();
      this.button1 = new System.Windows.Forms.Button();
      this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
      this.textBox2 = new System.Windows.Forms.TextBox();
      this.button2 = new System.Windows.Forms.Button();
      this.ptrTableEditor = new WeldeLin.TableEditor();
      this.ptrTableEditor.TopLevel = false;
      this.SuspendLayout();
      // 
      // textBox1
      // 
      this.textBox1.Name = "textBox1";
      // 
      // numericTextBox1
      // 
      this.numericTextBox1.Name = "numericTextBox1";
      // 
      // button1
      // 
      this.button1.Name = "button1";
      // 
      // textBox2
      // 
      this.textBox2.Name = "textBox2";
      // 
      // button2
      // 
      this.button2.Name = "button2";
      // 
      // ptrTableEditor
      // 
      this.ptrTableEditor.Name = "ptrTableEditor";
      // 
      // MultiParameterGridItem
      // 
      this.Controls.Add(this.textBox1);
      this.Controls.Add(this.numericTextBox1);
      this.Controls.Add(this.button1);
      this.Controls.Add(this.textBox2);
      this.Controls.Add(this.button2);
      this.Controls.Add(this.ptrTableEditor);
      this.Name = "MultiParameterGridItem";
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaint);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnMouseUp);
      this.GotFocus += new System.EventHandler(this.ParameterGridItem_GotFocus);
      this.ResumeLayout(false);
    } // InitializeComponent
	#endregion

		#region Hooks
		// All hooks to the descriptive text of the text controlled must be
    // constructed again. This is a bit cumbersome (there, I admit it),
    // but hey...C# has solutions for somewhat more essential problems

    // let paint handle coloring

    void OnPaint(object sender, PaintEventArgs e)
    { // OnPaint
      StringFormat format = new StringFormat();

      format.Alignment = StringAlignment.Near;
      format.LineAlignment = StringAlignment.Center;
      // The name is drawn at the label's location and centred vertically.
      e.Graphics.DrawString(name, textBox1.Font, new SolidBrush(Color.Black), textBox1.Location, format);
      // The comment is drawn in a fixed 100x20 box starting at x 165.
      Rectangle v = new Rectangle(165, 0, 100, 20);
      e.Graphics.DrawString(comment, textBox1.Font, new SolidBrush(Color.Black), v);
      } // OnPaint

		#endregion

		#region Variablebeheer

    #region ParameterName
    public System.String ParameterName
    { // ParameterName
      get
      { // get
        return(this.name);
			} // get
      set
      { // set
        name = value;
      } // set
      } // ParameterName
    #endregion ParameterName

    #region TitelTekst
    public System.String TitleText
    { // TitleText
      get
      { // get
        return(comment);
			} // get
      set
      { // set
        comment = value;
      } // set
      } // TitleText
    #endregion TitelTekst

    #region Format
    public System.String Format
    { // Format
      get
      { // get
        return(format);
      } // get
      set
      { // set
        format = value; 
				
      } // set
    } // format

		public int FormatInt
		{
			get
			{
				// Only the exact string "Fractional Format" takes its widths from the table
				// editor. Every other format reads them from the text box.
				if (format == "Fractional Format")
				{
					return ptrTableEditor.FormatInt;
				}
				else
				{
					return numericTextBox1.IntegerWidth;
				}
			}
		} 

		public int FormatFractional
		{
			get
			{
				if (format == "Fractional Format")
				{
					return ptrTableEditor.FormatFractional;
				}
				else
				{
					return numericTextBox1.FractionalWidth;
				}
			}
		}
    #endregion Format

    #region NumberOfPoints
    public int NumberOfPoints
    { // NumberOfPoints
      get
      { // get
        return(points);
      } // get
      set
      { // set
				
				
				// The text box shows the point count, not a parameter value.
				numericTextBox1.Text=Convert.ToString(value);
        points = value;
      } // set
    } // NumberOfPoints
    #endregion NumberOfPoints

    #region ParameterComment
    public System.String Comment
    { // ParameterComment
      get
      { // get
        return(comment);
        } // get
      set
      { // set
        comment = value;
        } // set
      } // ParameterComment
    #endregion ParameterComment

    #region TableValues

    public double[] TableValues
    { // TableValues
      get
      { // get
				
        // ERROR HANDLING: impossible
				return(ptrTableEditor.Values);
			} // get
			set
			{ // set
        // ERROR HANDLING: impossible
				vals = new double[value.Length];
				// The editor gets a copy, so later changes to the caller's array do not reach it.
				Array.Copy(value, vals, value.Length);
				this.ptrTableEditor.Values = vals;
				// ERROR HANDLING: can catch when editor receives value array of length 0
			} // set
		} // TableValues

    public System.Collections.ArrayList Values
    { // Values
      get
      { // get
				// A fresh list is built on every get. Changing the returned list does not alter
				// the editor until it is assigned back through the setter.
				vals2 = new System.Collections.ArrayList(12);
				vals = new double[ptrTableEditor.Values.Length];
				ptrTableEditor.Values.CopyTo(vals, 0);
				vals2.AddRange(vals);
				// ERROR HANDLING: could not copy table values into value buffer
				// ERROR HANDLING: could not appoint value buffer to arraylist
				return(vals2);
			} // get
			set
			{ // set
				vals2 = value;
				// ERROR HANDLING: array list has nothing in it
				this.ptrTableEditor.Values = (double[])vals2.ToArray(typeof(double));
			} // set
    } // Values
  #endregion TableValues

		#endregion 
		
		#region Events
    public event EventHandler ChangesMade;
    // Cleanup: add event to button of class, remove event from textboxes, remove handling below
    protected virtual void OnChangesMade()
    { //  OnChangesMade Method
     if (ChangesMade != null)
      ChangesMade(this, new EventArgs());
    } // OnChangesMade Method

    private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    { // OnMouseUp
			OnChangesMade();
		} // OnMouseUp

		private void OnParameterChange(object sender, double[] e)
		{
			// The stored array is what GetObjectData writes out.
			vals=e;
			OnChangesMade();
	  } // OnParameterChange

		private void OnFormatChange(object sender, System.EventArgs e)
		{
			// The widths are read before Format changes, so FormatInt and FormatFractional still
			// reflect the previous format here.
			numericTextBox1.IntegerWidth = FormatInt;
			numericTextBox1.FractionalWidth = FormatFractional;
			// The built string must match the literals compared in FormatInt, FormatFractional and
			// the deserializing constructor.
			Format=IntegerFractionalSelector.formatStrings[((IntegerFractionalSelector)sender).SelectedFormat] + " Format";
			OnChangesMade();
	  } // OnFormatChange

		#endregion Events

		public void GetObjectData(
			SerializationInfo info, StreamingContext ctxt)
    { // GetObjectData
      // The table editor and vals are made to agree before saving.
      vals = ptrTableEditor.Values;
      // These key names must match the ones read back in the deserializing constructor.
      info.AddValue("Name",this.name);
      info.AddValue("Comments",this.comment);
      info.AddValue("NumberOfPoints",this.NumberOfPoints);
      info.AddValue("TableOfValues",this.vals);
      info.AddValue("Format",this.format);
      info.AddValue("IntWidth",this.numericTextBox1.IntegerWidth);
      info.AddValue("FracWidth",this.numericTextBox1.FractionalWidth);
      } // GetObjectData

	private void ParameterGridItem_GotFocus(object sender, EventArgs e)
	{
  } // ParameterGridItem_GotFocus

	public MultiParameterGridItem(SerializationInfo info, StreamingContext ctxt)
		{
      // Child controls must exist before the format branches below set up the table editor.
      InitializeComponent();
			this.name        =(string)    info.GetValue("Name",typeof(string));
      this.comment     =(string)    info.GetValue("Comments",typeof(string));
      this.format      =(string)    info.GetValue("Format",typeof(string));
      int intWidth=(int)info.GetValue("IntWidth",typeof(int));
      int fracWidth=(int)info.GetValue("FracWidth",typeof(int));
      // An unknown format returns early. The point count and table values are then never restored.
      if (format == "Fractional Format")
      {
        // "default" case: '1' was selected: default constructor is fine
        ptrTableEditor.FormatIndex = 1;
      }
      else if (format == "0204 Format")
      {
        // "0/2/0/4" was selected: constructor with integer and fractional length is required
        ptrTableEditor.FormatIndex = 0;
        ptrTableEditor.FormatInt = intWidth;
        ptrTableEditor.FormatFractional = fracWidth;
      }
      else if (format == "Integer Format")
      {
        // Integer style was selected: no fractional width display
        ptrTableEditor.FormatIndex = 2;
      }
      else
      {
        // Something strange was selected from the combo box - error
        // Do nothing!
        return;
      } // over combo selections

      // The point count is restored before the table values.
      this.NumberOfPoints=(int) info.GetValue("NumberOfPoints",typeof(int));
      this.TableValues    =(double[]) info.GetValue("TableOfValues",typeof(double[]));
		} // constructor

		#endregion Componentcode
		
    private void OnRedoLayout(object sender, System.EventArgs e)
    {
    }
    } // class MultiParameterGridItem
} // namespace EvviNex
