/*
 * A borderless form that edits a code string in an Actipro SyntaxEditor on behalf of an owner
 * control. The caller passes the owner and the starting text, then reads or replaces the text
 * through Code or reaches the editor itself through Editor. The load button replaces the editor
 * text with a file's contents, and another button writes the text to a file. The top-right button
 * raises CodeChanged with the text, then Verify, then closes. The form also closes itself when the
 * owner control is disposed.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;
using ActiproSoftware.SyntaxEditor;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for CodeEditor.
	/// </summary>
	public class CodeEditor : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;
		private System.Windows.Forms.Button button3;
		private System.ComponentModel.Container components = null;
		private OpenFileDialog openFileDialog1;
		private SaveFileDialog saveFileDialog1;
		private Button button4;
		private ActiproSoftware.SyntaxEditor.SyntaxEditor editor1;
		
		public string Code
		{
			get {return editor1.Text;}
			set {editor1.Text = value;}
		}
		public SyntaxEditor Editor
		{
			get {return editor1;}
		}
		/// <summary>
		/// The parameter whose code is edited here.
		/// </summary>
		public object Parameter;

		public CodeEditor(Control owner, string code)
		{
			InitializeComponent();
			// Ties the form's lifetime to the owner: once the owner is disposed, owner_Disposed
			// closes this form.
			owner.Disposed += new EventHandler(owner_Disposed);
			// Must follow InitializeComponent, which creates editor1; this replaces the resource
			// text assigned there.
			editor1.Document.Text = code;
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CodeEditor));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.editor1 = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
			this.button1 = new System.Windows.Forms.Button();
			this.button2 = new System.Windows.Forms.Button();
			this.button3 = new System.Windows.Forms.Button();
			this.button4 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
			// 
			// editor1
			// 
			this.editor1.AccessibleName = "Syntax Editor";
			this.editor1.ActiveView = ActiproSoftware.SyntaxEditor.ActiveView.BottomRight;
			this.editor1.AllowDrop = true;
			this.editor1.DocumentClipboardFormat = ActiproSoftware.SyntaxEditor.DocumentClipboardFormat.ActiproSyntaxEditor;
			this.editor1.DropMode = ActiproSoftware.SyntaxEditor.DropMode.Cursor;
			this.editor1.GrayedSelectionTextColor = System.Drawing.SystemColors.GrayText;
			this.editor1.HideSelection = false;
			this.editor1.HiddenLineMarkerColor = System.Drawing.Color.Gray;
			this.editor1.InactiveSelectionBackColor = System.Drawing.SystemColors.ButtonFace;
			this.editor1.InactiveSelectionTextColor = System.Drawing.SystemColors.ControlText;
			this.editor1.IndentWidth = 2;
			this.editor1.IntraLineAdornmentSpacing = 2;
			this.editor1.LeftMarginWidth = 16;
			this.editor1.LineNumberMarginVisible = true;
			this.editor1.Location = new System.Drawing.Point(16, 64);
			this.editor1.Name = "editor1";
			this.editor1.Saved = false;
			this.editor1.SelectionForeColor = System.Drawing.Color.White;
			this.editor1.SelectionUnfocusedForeColor = System.Drawing.SystemColors.ButtonFace;
			this.editor1.ShowFoldingLines = true;
			this.editor1.ShowWhitespace = false;
			this.editor1.Size = new System.Drawing.Size(989, 708);
			this.editor1.SmoothScrolling = true;
			this.editor1.SplitView = false;
			this.editor1.SplitViewType = ActiproSoftware.SyntaxEditor.SplitViewType.Vertical;
			this.editor1.TabIndex = 11;
			this.editor1.Text = resources.GetString("editor1.Text");
			this.editor1.Trigger += new ActiproSoftware.SyntaxEditor.TriggerEventHandler(this.editor1_Trigger);
			this.editor1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.editor1_KeyPress);
			// 
			// button1
			// 
            this.button1.Image = ((System.Drawing.Image) (resources.GetObject("button1.Image")));
            this.button1.Location = new System.Drawing.Point(16, 16);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size(24, 24);
			this.button1.TabIndex = 12;
			this.button1.Click += new System.EventHandler(this.button3_Click);
			// 
			// button2
			// 
            this.button2.Image = ((System.Drawing.Image) (resources.GetObject("button2.Image")));
            this.button2.Location = new System.Drawing.Point(48, 16);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size(24, 24);
			this.button2.TabIndex = 13;
			this.button2.Click += new System.EventHandler(this.button2_Click);
			// 
			// button3
			// 
            this.button3.Image = ((System.Drawing.Image) (resources.GetObject("button3.Image")));
            this.button3.Location = new System.Drawing.Point(80, 16);
			this.button3.Name = "button3";
			this.button3.Size = new System.Drawing.Size(24, 24);
			this.button3.TabIndex = 14;
			this.button3.Click += new System.EventHandler(this.button1_Click);
			// 
			// button4
			// 
            this.button4.Image = ((System.Drawing.Image) (resources.GetObject("button4.Image")));
            this.button4.Location = new System.Drawing.Point(944, 16);
			this.button4.Name = "button4";
			this.button4.Size = new System.Drawing.Size(24, 24);
			this.button4.TabIndex = 15;
			this.button4.Click += new System.EventHandler(this.button4_Click);
			// 
			// CodeEditor
			// 
			this.AcceptButton = this.button4;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(1010, 783);
			this.Controls.Add(this.button4);
			this.Controls.Add(this.button3);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.editor1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CodeEditor";
			this.ShowInTaskbar = false;
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Code Editor";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.CodeEditor_Closing);
			this.ResumeLayout(false);
		}
		#endregion

		private void button2_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog1.ShowDialog() == DialogResult.OK)
			{
				// With byte-order-mark detection on, a file saved by button1_Click reopens as
				// UTF-16; a file without a mark is read in the system's default ANSI code page.
				StreamReader sr = new StreamReader(openFileDialog1.OpenFile(),Encoding.Default,true);
				editor1.Text = sr.ReadToEnd();
				sr.Close();
			}
		}

		/// <summary>
		/// Raised by button3 (the third button from the left); it writes the whole editor text as
		/// UTF-16 with a byte-order mark.
		/// </summary>
		private void button1_Click(object sender, System.EventArgs e)
		{
			if(saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				StreamWriter sw = new StreamWriter(saveFileDialog1.OpenFile(),Encoding.Unicode);
				sw.Write(editor1.Text);
				sw.Flush();
				sw.Close();
			}
		}

		/// <summary>
		/// Raised by button1 (the left-most button); it closes the form without raising CodeChanged
		/// or Verify.
		/// </summary>
		private void button3_Click(object sender, System.EventArgs e)
		{
			this.Focus();
			this.Close();
		}
		
		private void TableEditor_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
		}

		public void SaveValues()
		{
		}

		#region Events
		public delegate void CodeChangeHandler(object sender, string code);
		public event CodeChangeHandler CodeChanged;
		protected virtual void OnCodeChanged(object sender, string code)
		{
			if(CodeChanged != null)
				CodeChanged(sender, code);
		}
		#endregion

		private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
		}

		private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
		
		}

		private void owner_Disposed(object sender, EventArgs e)
		{
			this.Close();
		}


		private void editor1_Trigger(object sender, ActiproSoftware.SyntaxEditor.TriggerEventArgs e)
		{
			
		}

		private void editor1_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
		}
		private string GetShortName(Type type)
		{
			// Keeps the text after the last dot of the full name: "System.Text.StringBuilder"
			// gives "StringBuilder". A name with no dot gives -1 + 1 = 0, so the whole name is
			// returned.
			return type.FullName.Substring(type.FullName.LastIndexOf(".")+1);
		}
		
		public void SetUserVariables(ArrayList vars)
		{
		}

		public event EventHandler Verify;
		protected virtual void OnVerify()
		{
			if(Verify != null)
				Verify(this, new EventArgs());
		}

		

		private void CodeEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
		}

		private void button4_Click(object sender, System.EventArgs e)
		{
			// Nothing is raised and the form stays open unless Validate() returns true.
			if(Validate())
			{
				// CodeChanged receives the text as its argument and runs before Verify, and both
				// run before Close, so handlers can still reach this form's members.
				OnCodeChanged(this, Code);
				OnVerify();
				this.Close();
			}
		}
	}
}
