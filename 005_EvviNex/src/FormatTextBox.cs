using System;
using System.Windows.Forms;
namespace EvviNex
{
	/// <summary>
	/// This textbox is specifically made for editing values which are displayed in fix_int format.
	/// </summary>
	/// 
	public class FormatTextBox : TextBox
	{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null; // REQUIRED

    private int maxBitsWidth;
    private string format;
    private int integerWidth;
    private int fractionalWidth;

	public FormatTextBox()
	{
    InitializeComponent();
    // Attach the event handlers (just like Java's addListener APIs)
    this.KeyDown             += new KeyEventHandler(OnKeyDown); // REQUIRED
    } // method FormatTextBox

  public FormatTextBox(int intWidth, int fracWidth)
	{
    InitializeComponent();
    Format = intWidth + "." + fracWidth;
    // Attach the event handlers (just like Java's addListener APIs)
    this.KeyDown             += new KeyEventHandler(OnKeyDown); // REQUIRED
    } // method FormatTextBox

  // Bits of the fix_int word
  public int MaxBitsWidth
  { // maxbitswidth
    get 
    { 
      return(maxBitsWidth); 
      } // get
    set 
    { 
      maxBitsWidth = value;
      } // set
    } // maxbitswidth

  // Integer and fractional bits written "I.F", e.g. "1.23"
  public string Format
  { // format
    get 
    { 
      return(format); 
      } // get
    set
    { 
      int dot = value.IndexOf('.');
      integerWidth = Int32.Parse(value.Substring(0, dot));
      fractionalWidth = Int32.Parse(value.Substring(dot + 1));
      format = value;
      OnFormatChanged();
      } // set
    } // format

  public int IntegerWidth
  { // intwidth
    get
    { 
      return(integerWidth); 
      } // get
    set 
    { 
      Format = value + "." + fractionalWidth;
      } // set
    } // intwidth

  public int FractionalWidth
  { // fracwidth
    get
    { 
      return(fractionalWidth); 
      } // get
    set 
    { 
      Format = integerWidth + "." + value;
      } // set
    } // fracwidth

  private void OnKeyDown(object sender, KeyEventArgs e)
    { // ptrKeyEventHandler_OnKeyDown
    // ERROR HANDLING: nothing to do here
    } // ptrKeyEventHandler_OnKeyDown
  
  protected override void OnKeyPress(KeyPressEventArgs e)
    { // OnKeyPress
    // KeyPress carries the typed character, so filtering here stops it before it reaches the text.
    char inval = e.KeyChar;

    // User entered a Backspace
    if ((inval == 8) 
       || (inval == 127)) // 127 is maybe <delete> key ("the DEL character is stored as the value 127 and is discussed in source code chapter 16." - Amiga Rom Kernel Reference Manual: Libraries)
      { // backspace
      // ERROR HANDLING: user backspaced over end of text box: do nothing
      base.OnKeyPress (e);
      return;
      } // backspace

    // Only digits, '-' and '.' are accepted. A second '-' is refused if the text already holds one
    // anywhere, even when the current selection would replace it.
    if ((!Char.IsDigit(inval)
       && (inval != '-') // Allow negative signs
       && (inval != '.'))// Allow decimal separators
       || ((inval == '-') && (Text.IndexOf(inval) >= 0))) // Allow only one minus sign in the entire control
      { // invalid character
      // Setting Handled makes the underlying TextBox drop the character.
      e.Handled = true;
      } // invalid character
    else
      { //  append a string
      // Accepted characters leave here with Handled still false, so the TextBox inserts them
      // through its default handling.
      return;
      } // append a string

    // Only rejected characters reach this call, and Handled is already set on them.
    base.OnKeyPress (e);
    } // ptrKeyEventHandler_OnKeyPress

    //This is the event, note that it must be inserted like below.
    public event EventHandler FormatChanged;

    //This is the protected OnFormatChanged method.
    //Use this method to exhibit some bahavior of the control
    //when it has changed, like sending a message to a label
    //or making a Redraw.
    protected virtual void OnFormatChanged()
    { //  OnFormatChanged Method
     // The delegate is null while nothing is subscribed.
     if (FormatChanged != null)
      FormatChanged(this, new EventArgs());
    } // OnFormatChanged Method

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
      // The components container is disposed only on an explicit Dispose, never from the finalizer
      // path.
      if( disposing )
      { // dispose
        if (components != null) 
        {
          components.Dispose();
        } // if components
        } // dispose
      base.Dispose( disposing );
     } // method Dispose

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    { // InitializeComponent
      this.components = new System.ComponentModel.Container();
			this.GotFocus += new EventHandler(FormatTextBox_GotFocus);
    } // InitializeComponent
    #endregion

    private void FormatTextBox_GotFocus(object sender, EventArgs e)
    { // GotFocus

    } // GotFocus

  } // class FormatTextBox
} // namespace EvviNex
