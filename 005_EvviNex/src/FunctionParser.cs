using System;
using System.Drawing;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;
using WeldeLin;

namespace EvviNex
{
	/// <summary>
	/// Summary description for FunctionParser.
	/// </summary>
	public class FunctionParser : System.Windows.Forms.UserControl
	{ 
    #region components
    private SyntaxEditor functionText;
    private System.Windows.Forms.Button button1;
    private System.Windows.Forms.ToolTip toolTip1;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ContextMenu contextMenu1;
    private CodeEditor codeEditor;
    private string generatedCode;
    public bool Verified
    {
      get
      { 
        // ERROR HANDLING: impossible
        return(isVerified);
        } // get
      } // verified
    #endregion

    #region componentcode
    public FunctionParser()
		{ // constructor
		// This call is required by the Windows.Forms Designer.
		InitializeComponent();
		} // method FunctionParser

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    { // Dispose
      if( disposing )
      {
        if(components != null)
        {
          components.Dispose();
        }
      }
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
        this.functionText = new SyntaxEditor();
        this.button1 = new System.Windows.Forms.Button();
        this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
        ((System.ComponentModel.ISupportInitialize)(this.functionText)).BeginInit();
        this.SuspendLayout();
        // 
        // functionText
        // 
        this.functionText.Document.AppearanceSettings.EditorMargin.TotalThickness = 0;
        this.functionText.Document.AppearanceSettings.EditorMargin.Widths.ActiveCodeOutliningMargin = 0;
        this.functionText.Document.AppearanceSettings.EditorMargin.Widths.ImageMargin = 0;
        this.functionText.Document.AppearanceSettings.EditorMargin.Widths.IndicatorMargin = 0;
        this.functionText.Document.AppearanceSettings.EditorMargin.Widths.InactiveCodeOutliningMargin = 0;
        this.functionText.Document.AppearanceSettings.EditorMargin.Widths.LineNumberMargin = 0;
        this.functionText.Document.AppearanceSettings.EditorMargin.Widths.Padding = 0;
        this.functionText.Document.AppearanceSettings.EditorMargin.Widths.Shadow = 0;
        this.functionText.Document.AppearanceSettings.EditorMargin.Widths.ShowLinesAsGroup = 0;
        this.functionText.Document.AppearanceSettings.EditorMargin.Widths.SmartTagMargin = 0;
        this.functionText.Dock = System.Windows.Forms.DockStyle.Fill;
        this.functionText.Location = new System.Drawing.Point(0, 0);
        this.functionText.Name = "functionText";
        this.functionText.Size = new System.Drawing.Size(300, 224);
        this.functionText.TabIndex = 0;
        this.functionText.Text = "Please Enter Function Here\r\nOnly two Parameter functions and constants that can " +
    "be expressed as fraction of two doubles are currently implemented\r\n";
        this.functionText.MouseEnter += new System.EventHandler(this.OnMouseEnter);
        this.functionText.DocumentModified += new ActiproSoftware.SyntaxEditor.DocumentModificationEventHandler(this.OnChanged);
        // 
        // button1
        // 
        this.button1.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.button1.Location = new System.Drawing.Point(0, 204);
        this.button1.Name = "button1";
        this.button1.Size = new System.Drawing.Size(300, 20);
        this.button1.TabIndex = 2;
        this.button1.Text = "Apply";
        this.button1.Click += new System.EventHandler(this.OnVerifiedClick);
        // 
        // FunctionParser
        // 
        this.Controls.Add(this.functionText);
        this.Controls.Add(this.button1);
        this.Name = "FunctionParser";
        this.Size = new System.Drawing.Size(300, 224);
        ((System.ComponentModel.ISupportInitialize)(this.functionText)).EndInit();
        this.ResumeLayout(false);

		} // method InitializeComponent
		#endregion
		#endregion // componentcode


    #region stuff

    // FIELDS

    // The formname
    public string name;

    // Is true if editor content "well-formed" from the desiginer's point of view
    bool isVerified;

    // Result of compilation
    private System.CodeDom.Compiler.CompilerResults results;

		private System.Collections.ArrayList variabeleNamen;

		// This event is fired as soon as the user changes the description of the function
    public event EventHandler ChangesMade;
   
    // This event is fired when the user applies the functions, i.e. the function
    // has been verified.
    public event EventHandler VerifyOK;

    // EVENT HANDLER

    protected virtual void OnChangesMade()
    { //  OnChangesMade Method
     // The delegate is null while nothing is subscribed.
     if (ChangesMade != null)
      ChangesMade(this, new EventArgs());
    } // OnChangesMade Method

    // This event is fired when the user applies the formula, i.e. the function
    // has been verified.
    protected virtual void OnVerified()
    { //  OnNowVerified Method
      // The delegate is null while nothing is subscribed.
      if (VerifyOK != null)
        VerifyOK(this, new EventArgs());
    } // OnNowVerified Method

    void OnVerifiedClick(object sender, System.EventArgs e)
    { // OnVerifiedClick
      // Evaluate gets three zero arguments, one for each variable name set below; the function
      // is verified when it works out.
      try
      {
        this.Evaluate(new double[3] {0.0,0.0,0.0} );
        isVerified = true;
        OnVerified();
      }
      catch (Exception)
      {
        isVerified = false;
      }
      // The variable list is rebuilt on every Apply, which replaces any list assigned through
      // Variables. The order r, s, n matches the three-element argument array.
      this.variabeleNamen = new System.Collections.ArrayList(3);
      this.variabeleNamen.Add("r");
      this.variabeleNamen.Add("s");
      this.variabeleNamen.Add("n");
    } // OnVerifiedClick

    #endregion

    #region CodeMode

    // The user sees ActualC mode or CSharp mode
    private bool codeMode = false;
    public bool CodeMode
    { // CodeMode
      set
      { // set
				codeMode = value;
				// Switching mode loads the stored Code into the editor and replaces whatever the
				// user typed.
				functionText.Text = Code;
			} // set
			get
			{ // get
				return(codeMode);
			} // get
		} // CodeModeMode

	  private void OnCodeChecked(object sender, System.EventArgs e)
    { // OnCodeChecked
    } // OnCodeChecked



    #endregion CodeMode


    #region ActualCMode

    // POINT OF ENTRY FOR DEVELOPER's MODE
    string code;
    public string Code
    { // Code
			set
			{ // set
				code = value;
			} // set
			get
			{ // get
				return(code);
			} // get
		} // CodeMode


    private void OnMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    { // OnMouseOver
		} // OnMouseOver

    private void OnShown(object sender, string s)
    { // OnShown
    } // OnShown

	  private void OnChanged(object sender, ActiproSoftware.SyntaxEditor.DocumentModificationEventArgs e)
	  { // OnChange
	    // Every document modification raises ChangesMade.
	    OnChangesMade();
	  } // OnChange

	  private void OnMouseEnter(object sender, System.EventArgs e)
    { // OnMouseEnter
    } // OnMouseEnter


    void OnFileChanged(object sender, System.EventArgs e)
    { // OnFileChanged
    // The flag is cleared before notifying, so handlers already see the content as unverified.
    isVerified = false;
    OnChangesMade();
    } // OnFileChanged

		#endregion ActualCMode

    #region Formula Properties and settings

		// Verification

		public bool Verify()
		{ // VerifyC
			// This takes the same path as clicking Apply, including the reset of Variables.
			button1.PerformClick();
			return isVerified;
		} // VerifyC


    // The function of r, s and n (vars[0..2]) in the editor, compiled once per text; throws
    // ArgumentException with the compiler's message when it is no function.
    public double Evaluate(double[] vars)
    { // Evaluate_withoutMakingText
      string body = codeMode ? CNaarMapping(functionText.Text) : FunctieNaarMapping(functionText.Text);
      if (results == null || body != generatedCode)
      {
        System.CodeDom.Compiler.CompilerParameters options = new System.CodeDom.Compiler.CompilerParameters();
        options.GenerateInMemory = true;
        generatedCode = body;
        results = new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options,
          "public static class FunctionParserCode { public static double F(double r, double s, double n) { " + body + " } }");
      }
      if (results.Errors.HasErrors)
        throw new ArgumentException(results.Errors[0].ErrorText);
      return((double)results.CompiledAssembly.GetType("FunctionParserCode").GetMethod("F").Invoke(null, new object[] {vars[0], vars[1], vars[2]}));
    } // Evaluate_withoutMakingText

    // A formula such as "2*r^2 + sin(s)/n" as a C# method body; its numbers are doubles, so 1/2 is 0.5
    private string FunctieNaarMapping(string function)
    {
	 return "return (" + FixComplexPowers(MathNames(System.Text.RegularExpressions.Regex.Replace(function, @"(?<![\w.])\d+(\.\d+)?([eE][-+]?\d+)?(?![\w.])", "$0d"))) + ");";
    } // end FunctieNaarMapping

    // The C functions of math.h (sin, pow, fabs ...) and pi as the members of System.Math
    private static string MathNames(string function)
    {
      return System.Text.RegularExpressions.Regex.Replace(function, @"(?<![\w.])(a?sin|a?cos|a?tan|atan2|sinh|cosh|tanh|exp|log10|log|sqrt|pow|floor|ceil|fabs|abs|pi)(?!\w)",
        m => m.Value == "pi" ? "System.Math.PI" : m.Value == "ceil" ? "System.Math.Ceiling" : m.Value == "fabs" ? "System.Math.Abs"
          : "System.Math." + char.ToUpper(m.Value[0]) + m.Value.Substring(1));
    }

	public System.Collections.ArrayList Variables
	{
		set
		{
			variabeleNamen = value;
		}
		get
		{
			return variabeleNamen;
		}
	}

    // C code (statements ending in a return) as a C# method body
    private string CNaarMapping(string function)
    {

      return MathNames(function);
    } // end CNaarMapping

    // Each a^b as System.Math.Pow(a,b); an operand is a number, a name (with its call) or a
    // bracketed group, the right one may have a sign
    public static string FixComplexPowers (string input)
    { // FixComplexPowers
    int hat;
    while ((hat = input.IndexOf('^')) >= 0)
    {
      int start = hat - 1, end = hat + 1;
      while (start >= 0 && input[start] == ' ') start--;
      start = OperandStart(input, start);
      while (end < input.Length && input[end] == ' ') end++;
      if (end < input.Length && (input[end] == '-' || input[end] == '+')) end++;
      end = OperandEnd(input, end);
      input = input.Substring(0, start) + "System.Math.Pow(" + input.Substring(start, hat - start).Trim() + "," + input.Substring(hat + 1, end - hat - 1).Trim() + ")" + input.Substring(end);
    }
    return (input);
    } // FixComplexPowers

    private static int OperandStart(string s, int i)
    {
      if (i >= 0 && s[i] == ')')
        for (int depth = 0; i >= 0; i--)
        {
          if (s[i] == ')') depth++;
          if (s[i] == '(' && --depth == 0) { i--; break; }
        }
      while (i >= 0 && (char.IsLetterOrDigit(s[i]) || s[i] == '.' || s[i] == '_')) i--;
      return i + 1;
    }

    private static int OperandEnd(string s, int i)
    {
      while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '.' || s[i] == '_')) i++;
      if (i < s.Length && s[i] == '(')
        for (int depth = 0; i < s.Length; i++)
        {
          if (s[i] == '(') depth++;
          if (s[i] == ')' && --depth == 0) { i++; break; }
        }
      return i;
    }


    #endregion // Function Properties


    void OnSetHTML(object sender, System.EventArgs e)
    { // OnSetHTML
    } // OnSetHTML


    #region Accessors

    public String FunctionString
    { // FunctionString
			get
			{ // get
				return(code);
			} // get
      set
      { // set
				code = value;
				// Unlike the Code setter, this one also pushes the text into the editor.
				functionText.Text = code;
			} // set
		} // FunctionString
   
    #endregion Accessors

    void OnSetRedux(object sender, System.EventArgs e)
    { // OnSetRedux
    } // OnSetRedux

    private void OnMessage(object sender, System.EventArgs e)
    { // OnMessage
    } // OnMessage
	}// Function Parser 
	//End user control
} // namespace EvviNex
