/*
 * Builds a grid row for a parameter with format, gain and bias text, a curve choice, a function
 * choice, a code snippet, a slew rate slider, output type, bit width and a comment. The
 * constructor creates eleven sub items and eleven columns and seeds the cells. It also attaches
 * editors: format text validated on leave, combos, an Edit button on sub item 6 that opens a
 * CodeEditor, and a trackbar whose range depends on maxbits. Most typed properties read and write
 * cells by column name through the base indexer, while Status maps to a row color and asks the
 * grid to repaint. Evaluate runs a compiled class named after this parameter, and Colorize turns
 * code text into runs separated by color markers for the Function display.
 */
using System;
using System.Collections;
using System.CodeDom.Compiler;
using System.Windows.Forms;
using System.Drawing;
using EvviNex;
using Microsoft.Win32;
using CommonTools;
using DataTypes;
using BaseDataTypes;
using WeldeLin;
using WeldeLin.CustomGrid;
using Array = System.Array;

namespace EvviNex
{
	/// <summary>
	/// Grid item for a parameter with format, curve, function
	/// and slew rate columns.
	/// </summary>
	public class NewParameterGridItem : MyDataGridItem
	{
		private string name;
		private string format;
		/// <summary>
		/// Cleared by every Format write; otherwise changed only through Verified.
		/// </summary>
		private bool verified;
		/// <summary>
		/// Display text for the function, built with color markers by UpdateFunction and
		/// ToggleCodeMode.
		/// </summary>
		private string function;
		/// <summary>
		/// Names that Colorize treats as known. Colorize calls Contains on this list, so it must be
		/// set before Colorize runs.
		/// </summary>
		private ArrayList variables;
		private ContextMenu ctxt_menu;
		/// <summary>
		/// Code editor window whose Code backs the Code property. ShowCodeEditor creates a new one
		/// once it has been disposed.
		/// </summary>
		private CodeEditor code;
		/// <summary>
		/// Lexer state filled in by HighlightCode and read back for token colors.
		/// </summary>
		private LexBuffer lex_buffer;
		private EventHandler verifyRequested;
		private NameChangeHandler nameChanged;

		public string ParameterName
		{ 
            set
            {
                name = value;
                // The fresh name cell needs its change handler attached again, or renames would go
                // unreported.
                subitems[0] = new GridSubItem(this, name);
                subitems[0].ValueChanged += new EventHandler(this.OnNameCellChanged);
            }
            get { return name; }
		}
		public string Format
		{
			set
			{
				format = value;
				this["Format"] = format;
				// Any format change invalidates the verification flag, even if the text is later
				// rejected.
				verified = false;
			}
			get { return format; }
		}
		public bool Verified
		{
			set { verified = value; }
			get { return verified; }
		}
		public string Code
		{
			set
			{
				// Writes the text into the editor first, then copies the editor's text into the
				// Code cell, so the cell holds whatever the editor kept.
				code.Code = value;
				this["Code"] = code.Code;
			}
			get 
			{ 
				return code.Code; 
			}
		}
		public bool CodeMode
		{
			set
			{
				this["CodeMode"] = value;
			}
			get 
			{ 
				return (bool)this["CodeMode"]; 
			}
		}
		public string Function
		{
			set
			{
				function = value;
			}
			get 
			{ 
				return function; 
			}
		}
		public int FormatInt
		{
			// Reads the integer digit count before the dot, so "12.3" gives 12.
			get { string f = (string)this["Format"]; return Int32.Parse(f.Substring(0, f.IndexOf("."))); }
		}
		public int FormatFractional
		{
			// Reads the fractional digit count after the dot, so "1.15" gives 15.
			get { string f = (string)this["Format"]; return Int32.Parse(f.Substring(f.IndexOf(".") + 1)); }
		}
		public bool IsVolumeControl
		{
			set
			{
				this["Volume"] = value;
			}
			get 
			{ 
				return (bool)this["Volume"]; 
			}
		}
		public int SlewRate
		{
			set
			{
				this["SlewR"] = value;
			}
			get 
			{ 
				// An empty SlewR cell reads as 0; otherwise the cell must hold a boxed int.
				if(this["SlewR"] == null)
					return 0;
				else
					return (int)this["SlewR"]; 
			}
		}
		public int CurveType
		{
			set
			{
				this["Curve"] = value;
			}
			get 
			{ 
				// An empty Curve cell reads as 0; otherwise the cell must hold a boxed int.
				if(this["Curve"] == null)
					return 0;
				else
					return (int)this["Curve"]; 
			}
		}
        public string Comment
		{
			set
			{
				this["Comment"] = value;
			}
			get { return (string)this["Comment"]; }
		}
		public ArrayList Variables
		{
			set
			{
				variables = value;
			}
			get { return variables; }
		}
		public int Status
		{
			set
			{
				// 1 maps to light yellow, 2 to light coral, and anything else, including the
				// constructor's -1, to white. The grid is then told to repaint.
				if(value == 1)
				{
					rowcolor = Color.LightYellow;
				}
				else if(value == 2)
				{
					rowcolor = Color.LightCoral;
				}
				else
					rowcolor = Color.White;
				base.FireAEvent(this, new RepaintGridEventArgs());
			}
			get 
			{ 
                // Status is recovered from the row color, so any value other than 1 or 2 reads
                // back as 0; for example, setting -1 later reads 0.
                if (rowcolor == Color.LightYellow)
					return 1;
				if(rowcolor == Color.LightCoral)
					return 2;
				else
					return 0;
			}
		}

		public NewParameterGridItem(Control owner, string name, string function, bool slew, 
			int maxbits, int slewrate, int curvetype) : base(owner, name, 0)
		{
			MenuItem mi;
			UltraGridColumn column;

			// the name:
			this.name = name;
			this.function = function;
			// An editor with empty text is created up front, so the Code property works before the
			// user ever opens the editor.
			code = new CodeEditor(owner, "");

			/**
			 * create header menu: 
			 */
			ctxt_menu = new ContextMenu();
			// Header menu that OnHeaderMouseDown shows on a right click.
			ctxt_menu.RightToLeft = RightToLeft.Yes;
			mi = new MenuItem("Properties");
			ctxt_menu.MenuItems.Add(mi);

			/**
			 * The sub items
			 */
			subitems = new GridSubItem[11];
            subitems[0] = new GridSubItem(this, this.name);
			subitems[1] = new GridSubItem(this, "0");
			subitems[2] = new GridSubItem(this, "0");
			subitems[3] = new GridSubItem(this, "0");
			subitems[4] = new GridSubItem(this, "0");
			subitems[5] = new GridSubItem(this, "0");
			subitems[6] = new GridSubItem(this, "0");
            subitems[7] = new GridSubItem(this, "0");
			subitems[8] = new GridSubItem(this, "0");
			subitems[9] = new GridSubItem(this, "0");
            subitems[10] = new GridSubItem(this, "0");
            // Only the name handler is attached here; the function handler goes on sub item 6
            // further down.
            subitems[0].ValueChanged += new EventHandler(this.OnNameCellChanged);

			/**
			 * The columns and their editors
			 */
			column = new UltraGridColumn(0, "Format");
			// Every column starts read-only. Format, Curve, Function, SlewR, Output Type, Max Bits
			// and Edit are made editable below, while Gain, Bias, Comment and CurTyp stay
			// read-only.
			column.CellActivation = Activation.NoEdit;
			this.AddColumn(column);
			column = new UltraGridColumn(1, "Gain");
			column.CellActivation = Activation.NoEdit;
			AddColumn(column);
			column = new UltraGridColumn(2, "Bias");
			column.CellActivation = Activation.NoEdit;
			AddColumn(column);
			column = new UltraGridColumn(3, "Comment");
			column.CellActivation = Activation.NoEdit;
			AddColumn(column);
			column = new UltraGridColumn(4, "Curve");
			column.CellActivation = Activation.NoEdit;
			AddColumn(column);
			column = new UltraGridColumn(5, "Function");
			column.CellActivation = Activation.NoEdit;
            AddColumn(column);
			column = new UltraGridColumn(6, "CurTyp");
			column.CellActivation = Activation.NoEdit;
			column.Format = "Double";
			AddColumn(column);
            column = new UltraGridColumn(7, "SlewR");
            column.CellActivation = Activation.AllowEdit;
            column.Format = "Current";
            AddColumn(column);
			column = new UltraGridColumn(8, "Output Type");
			column.CellActivation = Activation.NoEdit;
			AddColumn(column);
			column = new UltraGridColumn(9, "Max Bits");
			column.CellActivation = Activation.NoEdit;
			AddColumn(column);
			column = new UltraGridColumn(10, "Edit");
			column.CellActivation = Activation.NoEdit;
			column.ColumnFilterMode = ColumnFilterMode.AllRowsInBand;
			AddColumn(column);

            column = base.GetColumnByTag("Format");
            column.CellActivation = Activation.AllowEdit;
            column.Editor = new WeldeLin.UltraEditor();
            column.EditorComponent.Leave += new System.EventHandler(this.OnFormatLeave);
            column = base.GetColumnByTag("Curve");
			column.CellActivation = Activation.AllowEdit;
            column.Editor = new WeldeLin.UltraCombo(new string[] { "-1 Db/Oct", "0 Db/Oct", "1 Db/Oct", "2 Db/Oct" }, false);
			column = base.GetColumnByTag("Function");
            column.CellActivation = Activation.AllowEdit;
			column.Editor = new WeldeLin.UltraCombo(new string[]{"Volume Control", "Control Amplifier"}, false);
            // Sub item 6 carries both the function change handler and the Edit button that opens
            // the code editor.
            subitems[6].ValueChanged += new EventHandler(this.OnFunctionCellChanged);
            column = base.GetColumnByTag("CurTyp");
            subitems[6].Editor = new EmbeddedButton();
            subitems[6].EditorButton.Text = "Edit";
            subitems[6].EditorButton.FlatStyle = FlatStyle.Popup;
            // Mouse presses on the row go to OnHeaderMouseDown, which reacts only to the right
            // button.
            base.MouseDown += new MouseEventHandler(this.OnHeaderMouseDown);
			((EmbeddedButton)subitems[6].Editor).Click +=new EventHandler(this.ShowCodeEditor);
			column = base.GetColumnByTag("SlewR");
            column.CellActivation = Activation.AllowEdit;
            WeldeLin.UltraTrackBar utb1 = new WeldeLin.UltraTrackBar();
            // The slider range is 0 to 2^maxbits - 1; e.g. maxbits 10 gives 1023. The large change
            // and tick spacing are set to 1/64 and 1/10 of that maximum.
            utb1.Maximum = (1 << maxbits) - 1;
            utb1.LargeChange = utb1.Maximum / 64;
            utb1.TickFrequency = utb1.Maximum / 10;
            column.Editor = utb1;


            column = base.GetColumnByTag("Output Type");
			column.Editor = new WeldeLin.UltraCombo(new string[]{"Current", "Direct Charge"}, false);
			column.CellActivation = Activation.AllowEdit;
			column = base.GetColumnByTag("Max Bits");
			column.CellActivation = Activation.AllowEdit;
            column.Editor = new WeldeLin.UltraCombo(new string[] { "8 Bits", "9 Bits", "10 Bits", "11 Bits", "12 Bits", "13 Bits", "14 Bits", "15 Bits", "16 Bits", "17 Bits", "18 Bits" }, false);
			column = base.GetColumnByTag("Comment");
            column.EditorComponent.TextChanged +=new EventHandler(this.OnCommentChanged);
            column = base.GetColumnByTag("Edit");
            column.CellActivation = Activation.AllowEdit;

            this[0] = this.name;
			this[1] = "X01.XX";
			this[2] = "gain";
			this[3] = "bias";
			this["Curve"] = curvetype;
            // Shows 'Volume Control' only when the function text is exactly 'control_out()'. Any
            // other text, null included, shows 'Control Amplifier'.
            this["Function"] = (this.function == "control_out()") ? "Volume Control" : "Control Amplifier";
			this["CurTyp"] = 1.0;
            this["SlewR"] = slewrate;
			this["Output Type"] = "Current";

			// Clamps the bit width to the combo's 8 to 18 range. For example, 6 shows '8 Bits', 20
			// shows '18 Bits' and 12 shows '12 Bits'.
			if(maxbits < 8)
				this["Max Bits"] = "8 Bits";
			else if(maxbits > 18)
				this["Max Bits"] = "18 Bits";
			else
				this["Max Bits"] = maxbits + " Bits";

            this["Comment"] = "Comment";
            this["Edit"] = "...";
			// Through the Status setter, -1 paints the row white.
			Status = -1;
		}

		/************************************************************
		 * Mouse down. Show the column Header context menu
		 ***********************************************************/
		private void OnHeaderMouseDown(object sender, MouseEventArgs e)
		{
			// Opens the menu at the field's location plus the click offset.
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
				ctxt_menu.Show(ParentControl, GetFieldLocation(this) + new Size(e.X, e.Y));
		}
		/************************************************************
		 * check format
		 ***********************************************************/
		private void OnFormatLeave(object sender, EventArgs e)
		{
			// Writing Format clears verified before the check, so a rejected and reset format also
			// leaves the row unverified.
			Format = ((WeldeLin.UltraEditor)sender).Text;

			int dot = Format.IndexOf(".");

			// The text must be four characters with the dot at index 1 or 2. For example, '12.3'
			// passes, while '123.' and '.123' are reset to the default with a message box.
			if(Format.Length != 4 || dot == -1 || dot == 0 || dot >= 3)
			{
				Format = "X01.XX";
				((WeldeLin.UltraEditor)sender).Text = "X01.XX";
				// display error dialog
				MessageBox.Show("The Format of this parameter is incorrect. It must have the form \"XNN.NN\",\n"+
								"Rset to X01.XX", "Invalid Format");
			}
		}

		/************************************************************
		 * Calculate the desired value
		 ***********************************************************/
		public double Evaluate(double[] values, CompilerResults cr, string comp_class)
		{
			Evaluator  ev;
			// Each double is boxed into an object slot, because the delegate takes an object
			// array.
			object[]   oargs = new object[values.Length];
			double result;

			// The compiled code holds a class named after this parameter inside comp_class, whose
			// Evaluate(object[]) method gives the value.
			ev = (Evaluator)Delegate.CreateDelegate(typeof(Evaluator), cr.CompiledAssembly.CreateInstance(comp_class+"."+name), "Evaluate");
			// arrange values for ev
			for(int i = 0; i < values.Length; i++)
				oargs[i] = values[i];

			// The delegate is bound to the instance's Evaluate method. After the call, the
			// argument slots are cleared and the result is returned unchanged.
			result = ev(oargs);
			Array.Clear(oargs, 0, oargs.Length);
			return result;
		}
		private void UpdateFunction(object sender, EventArgs e)
		{
			// Does something only in code mode. When the code contains 'else', the display keeps
			// just the text after the last 'else', prefixed with 'else' and the name. Otherwise
			// the display is the name, '=' and the whole colorized code.
			if(CodeMode == true)
			{
				int start;
				string tmp;

				if(Code.IndexOf("else") != -1)
				{
					Function =  "#000000#else#0000FF#" + name + "#000000# = ";
                    // The +4 skips the four letters of 'else' itself.
                    start = Code.LastIndexOf("else", Code.Length) + 4;
					tmp = Code.Substring(start, Code.Length - start);
					Function += Colorize(tmp);
				}
				else
				{
					Function = "#0000FF#" + name + " #000000#= " + Colorize(Code);

				}
			}
		}
		
		public event EventHandler VerifyRequested
		{
			add
			{
				this.verifyRequested = (EventHandler)System.Delegate.Combine(this.verifyRequested, value);
			}
			remove
			{
				this.verifyRequested = (EventHandler)System.Delegate.Remove(this.verifyRequested, value);
			}
		}
		protected virtual void OnVerifyRequested()
		{
			/*
			 * call the event handler
			 */
			if(this.verifyRequested != null)
				this.verifyRequested(this, EventArgs.Empty);
		}
		private void HighlightCode(object sender, EventArgs e)
		{
			// Copies the text from the sender's embedded text box into its edit control, resets
			// the lexer state for the document's language, and copies each token color into the
			// document. It then starts an ExpParser parse over variables and refreshes the
			// control.
			BufferedCustomEditor code = ((WeldeLin.CustomTextBox)((GridSubItem)sender).Editor).EditControl;
			code.Text = ((WeldeLin.CustomTextBox)((GridSubItem)sender).Editor).Text;
			LexerProc Lex = new LexerProc();
			
			Lex.OnStateInitialize(ref lex_buffer, code.syntaxEditor.Document.Language.Name, false, false);
			ExpParser epar = new ExpParser(0, 0, variables);
			epar.lex_ana = Lex;
			// Token attributes from lex_buffer overwrite the document's token table one entry at a
			// time.
			for(int i = 0; i < lex_buffer.TokenColors.Length; i++)
			{
				code.syntaxEditor.Document.Tokens[lex_buffer.TokenColors[i].Token] = lex_buffer.TokenColors[i].Attributes;
			}

			epar.OnStateInitialize(code.syntaxEditor.Document, new ActiproSoftware.SyntaxEditor.TaskDelegateWorkCallback(epar.DoParse), 1000, System.Threading.ThreadPriority.Normal, this);

			code.Refresh(true);
		}

		private void About(object sender, EventArgs e)
		{
		}


		private void About2(object sender, EventArgs e)
		{
		}

		/************************************************************
		 * Show/Hide Code
		 ***********************************************************/
		private void ToggleCodeMode(object sender, EventArgs e)
		{
            // Reads CodeMode but does not change it. In code mode it clears the code and resets
            // the display text. Otherwise it seeds the code with a call to the parameter's own
            // name, e.g. name 'gain' gives 'gain();'.
            if (CodeMode == true)
            {
                Code = "";
                Function = "Variable()";
            }
            else
            {
                Code =  name + "();";
                // With name 'gain', this gives '#0000FF#gain #000000#= ' followed by the colorized
                // 'gain();'.
                Function = "#0000FF#" + name + " #000000#= " + Colorize(Code);
            }
		}
		/************************************************************
		 * String Colorization Code
		 ***********************************************************/
		private string Colorize(string old)
		{
			// Walks the text in alternating runs. Characters before the next letter or underscore
			// are emitted after '#000000#', then '#0000FF#' is appended, and the following
			// identifier is kept as is if variables contains it. An identifier not in the list is
			// wrapped in '#FF0000#'...'#000000#' when more text follows it. For example, 'x+1'
			// with variables {'x'} gives '#000000##0000FF#x#000000#+1#0000FF#'.
			string tmp = "";
			int i, e;

			// ColorString
			i = 0;
			e = 0;
			while(e < old.Length)
			{
				while(e < old.Length && (!char.IsLetter(old[e]) && old[e] != '_'))
				{
					e++;
				}
				tmp += "#000000#" + old.Substring(i, e - i) + "#0000FF#";
				i = e;
				while(e < old.Length && (char.IsLetterOrDigit(old[e]) || old[e] == '_'))
					e++;
				if(variables.Contains(old.Substring(i, e - i)))
					tmp += old.Substring(i, e - i);
				else if(e < old.Length)
					tmp += "#FF0000#" + old.Substring(i, e - i) + "#000000#";
				i = e;
			}

			return tmp;
		}

		public event NameChangeHandler NameChanged
		{
			add
			{
				this.nameChanged = (NameChangeHandler)System.Delegate.Combine(this.nameChanged, value);
			}
			remove
			{
				this.nameChanged = (NameChangeHandler)System.Delegate.Remove(this.nameChanged, value);
			}
		}
		/// <summary>
		/// Forwards the given sender and both names; nothing happens when no handler is attached.
		/// </summary>
		protected virtual void OnNameChanged(object sender, string oldname, string newname)
		{
			/*
			 * call the event handler
			 */
			if(this.nameChanged != null)
				this.nameChanged(sender, oldname, newname);
		}
		/// <summary>
		/// Raises NameChanged before name is updated, so handlers get the previous name first; name
		/// then always takes the cell text.
		/// </summary>
		private void OnNameCellChanged(object sender, EventArgs e)
		{
			// update model
			if(((GridSubItem)sender).Value != name)
				OnNameChanged(this, name, (string)((GridSubItem)sender).Value);
			name = (string)((GridSubItem)sender).Value;
		}

		private void OnCommentChanged(object sender, EventArgs e)
		{
            UltraGridSubItem s_item = (UltraGridSubItem)((WeldeLin.CustomTextBox)sender).Tag;
		}

		/************************************************************
		 * handle output cell value change
		 ***********************************************************/
		private void OnOutputTypeChanged(object sender, string text)
		{
		}
		private void ShowCodeEditor(object sender, EventArgs e)
		{
            // Pop-Up Code-Editor
            string currentCode = Code;
			// The code editor made with the row is made again once the user has closed and
			// disposed it.
			if(code == null || code.IsDisposed)
				code = new CodeEditor(owner, currentCode);
            
            // A reused editor gets the current code only when its own text differs.
            if(code.Code != currentCode)
				code.Code = currentCode;
			// The editor receives a reference to this row.
			code.Parameter = this;
            code.Show();
		}

		private void OnFunctionCellChanged(object sender, EventArgs e)
		{
            // A non-null value becomes the function text and switches code mode off. The cell text
            // is then replaced with 'Edit...'.
            if (((GridSubItem)sender).Value != null)
            {
                Function = (string)((GridSubItem)sender).Value;
                CodeMode = false;
                ((GridSubItem)sender).Value = "Edit...";
            }
		}


		private void OnSlewRateChanged(object sender, EventArgs e)
		{
		}		

		/************************************************************
		 * Show properties dialog
		 ***********************************************************/
		private void ShowProperties(object sender, EventArgs e)
		{
			DataTypes.PropertiesDialog pd;
			PropertyForm pf;
			int l;

			// Walks up from the owner's parent to the topmost parent, casting each step to Form.
			// It then builds a PropertyForm from the last four sub items (7 to 10 with eleven
			// items) and the grid named 'dg' on that form.
			l = this.SubItems.Length;
            Form ctrl = (Form)owner.Parent; 
			while(ctrl.Parent != null)
               ctrl = (Form)ctrl.Parent;

			pf = new PropertyForm(SubItems[l - 4], SubItems[l - 3], SubItems[l - 2], 
				SubItems[l - 1], (WeldeLin.CustomGrid.MyDataGrid)ctrl.Controls["dg"]);
			pd = new PropertiesDialog();
			pd.TagColumn = (BaseDataTypes.ColumnStyle)pf;

			pd.Show();
		}
	}
}
