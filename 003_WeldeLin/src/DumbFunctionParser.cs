using System;
using System.Collections;
using System.ComponentModel;
using ActiproSoftware.SyntaxEditor;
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
					for(end = i+4; end < u.Length && u[end]!='/'; end++)
						if(u[end] != ' ' && u[end] != '(' && u[end] != ')'
							&& u[end] != '+' && u[end] != '-' && u[end] != '*'
							&& u[end] != '/' && i != ',')
							u = u.Remove(end,1);
					foreach(Variable var in variables)
						if(var.DisplayName == u)
						{
							// The span from the match start to end is replaced by the variable's
							// Uri.
							u = u.Remove(start,end-start);
							u = u.Insert(start, var.Uri);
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
