using System;
using System.Collections;
using System.ComponentModel;
using ActiproSoftware.SyntaxEditor;
using Analog.BaseLib.IC;
using System.Windows.Forms;
using System.Drawing;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for DumbFunctionParser.
	/// </summary>
	public class DumbFunctionParser : TextEditor
	{
		private System.ComponentModel.IContainer components;

		public string name;
		private	bool	shellmode;
		private bool	verified;
		private ArrayList variables;
		private ArrayList variablelist = new ArrayList();
		private ImageList imagelist;
		private int status;

		#region Extra Properties
		public bool ShellMode
		{
			get { return shellmode; }
			set { shellmode = value; }
		}
		public bool Verified
		{
			get { return verified;}
			set 
			{ 
				verified = value;
				// True paints the whole background light green; setting false does not clear that
				// colour here.
				if(value)
				{
					this.SelectAll();
					SelectionBackColor = Color.LightGreen;
				}
			}
		}
		/// <summary>
		/// The function text.
		/// </summary>
		public string Code
		{
			get { return this.Text; }
			set { this.Text = value; }
		}
		/// <summary>
		/// Status pictures, by index: 0 error, 1 verified, 2 copy.
		/// </summary>
		public ImageList ImageList
		{
			get { return imagelist; }
			set { imagelist = value; }
		}
		/// <summary>
		/// Result of the last VerifyFunction: 1 when every name in the code is a known variable,
		/// 0 when one is not.
		/// </summary>
		public int Status
		{
			get { return status; }
		}
		/// <summary>
		/// The variables the code uses, in order of first use, as found by VerifyFunction.
		/// </summary>
		public ArrayList VariableList
		{
			get { return variablelist; }
		}
		#endregion
		
		#region Constructors
		public DumbFunctionParser()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		#endregion
		
		#region Disposal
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
		#endregion

		#region Component Designer Code
		/// <summary>
		/// KeywordsRed must be assigned before Detect, because the Detect setter runs UpdateText,
		/// which loops over KeywordsRed.
		/// </summary>
		private void InitializeComponent()
		{
			this.BackColor = SystemColors.Window;
			this.KeywordsBlue = new System.Collections.ArrayList();
			this.KeywordsGreen = new System.String[] {"+","-","*","/",")","(",","};
			this.KeywordsRed = new System.String[] {};
			this.TextChanged += new System.EventHandler(this.textEditor1_TextChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditor1_KeyDown);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DumbFunctionParser_MouseDown);
			this.Detect = false;
		}
		#endregion

		#region Static String Modifiers
		public static string ReplaceVariables(string input, ArrayList variables)
		{
			string u = input;
			int i = 0, start = -1, end = 0;
			while(i > -1)
			{
				// Each search starts just past the previous "://". Math.Min keeps the start index
				// at or below the length, which IndexOf accepts.
				i = u.IndexOf("://", Math.Min(start+1, u.Length));
				if(i > -1)
				{
					start = i;
					// The name runs from just past "://" to the next blank, bracket or operator.
					for(end = i+3; end < u.Length && u[end]!='/'
						&& u[end] != ' ' && u[end] != '(' && u[end] != ')'
							&& u[end] != '+' && u[end] != '-' && u[end] != '*'
							&& u[end] != ','; end++);
					string name = u.Substring(start+3, end-start-3);
					foreach(Variable var in variables)
						if(var.DisplayName == name)
						{
							// The span from the match start to end is replaced by the variable's
							// Uri; the next search starts past it, as the Uri may hold "://" too.
							u = u.Remove(start,end-start);
							u = u.Insert(start, var.Uri);
							start += var.Uri.Length-1;
						}
				}
			}
			return u;
		}
		public ArrayList Variables
		{
			get { return variables; }
			set { variables = value; }
		}

		/// <summary>
		/// Variables are applied in list order, and only the first occurrence of each DisplayName
		/// is replaced by its Address. For example, "a+a" with a mapped to "X" gives "X+a". A later
		/// name can also match inside an address inserted earlier.
		/// </summary>
		public static string ParseEquation(string input, ArrayList variables)
		{
			string u = input;
			foreach (Variable var in variables) 
			{
				if (u.Contains(var.DisplayName)) {
					int index = u.IndexOf(var.DisplayName);
					u = u.Remove(index, var.DisplayName.Length);
					u = u.Insert(index, var.Address);
				}
			}
			return u;
		}
		#endregion

		#region Verification
		/// <summary>
		/// Cuts the code at the operators and blanks; every piece that is not a number must be the
		/// DisplayName of one of Variables. Fills VariableList, sets Status and Verified.
		/// </summary>
		public void VerifyFunction()
		{
			variablelist = new ArrayList();
			status = 1;
			char[] separators = {'+','-','*','/',')','(',',',' ','\t','\r','\n'};
			foreach(string name in Code.Split(separators, StringSplitOptions.RemoveEmptyEntries))
			{
				double number;
				if(double.TryParse(name, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number)) continue;
				Variable found = null;
				if(variables != null)
					foreach(Variable var in variables)
						if(var.DisplayName == name) found = var;
				if(found == null) status = 0;
				else if(!variablelist.Contains(found)) variablelist.Add(found);
			}
			Verified = status == 1;
		}
		#endregion

		#region Events
		private void textEditor1_TextChanged(object sender, System.EventArgs e)
		{
			// Verified is cleared before FunctionChanged fires, so handlers always see the text as
			// unverified.
			Verified = false;
			OnFunctionChanged();
		}

		public string FunctionString
		{
			get { return this.Text; }
			set { this.Text = value; }
		}
		#endregion

		#region Event Handling
		public event EventHandler FunctionChanged;
		protected virtual void OnFunctionChanged()
		{
			if(FunctionChanged != null)
				FunctionChanged(this, new EventArgs());
		}

		public event EventHandler VerifyRequested;
		protected virtual void OnVerifyRequested()
		{
			if(VerifyRequested != null)
				VerifyRequested(this, new EventArgs());
		}

		public event EventHandler RightClick;
		protected virtual void OnRightClick()
		{
			if(RightClick != null)
				RightClick(this, new EventArgs());
		}

		private void textEditor1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Enter asks for verification; Handled is not set, so the key still reaches the box.
			if(e.KeyCode == System.Windows.Forms.Keys.Enter) OnVerifyRequested();
		}

		#endregion

		#region Right Click Detection
		private void DumbFunctionParser_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == MouseButtons.Right) OnRightClick();
		}
		#endregion
	}
}
