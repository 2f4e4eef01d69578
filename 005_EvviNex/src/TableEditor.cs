/*
 * A dialog for editing a list of numbers, one per line, in a syntax editor. The OK button
 * tokenizes the text. Only when tokenizing finishes with at least one token does it run SaveValues
 * and close the form. SaveValues evaluates the text as an expression, then keeps each line that
 * converts to a double in myvalues. Closing the form by any route raises TableChanged with
 * myvalues, which is still null unless SaveValues has run.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CustomControls;
using ActiproSoftware.SyntaxEditor;
namespace EvviNex
{
	public class TableEditor : System.Windows.Forms.Form
	{
		private ActiproSoftware.SyntaxEditor.SyntaxEditor textBox1;
		private System.Windows.Forms.Button Change;
		private System.Windows.Forms.Button Error;
		private System.Windows.Forms.Button OK;
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.OpenFileDialog OpenFile;
		private System.Windows.Forms.SaveFileDialog SaveFile;

		private double[] myvalues=null;
		public delegate void TableChangeHandler(object sender, double[] values);

		
		/// <summary>
		/// Walks up Parent to the topmost control, then centres the form on it: with an owner 800
		/// wide and a form 300 wide, X moves by 400 - 150 = 250 from the owner's screen point.
		/// </summary>
		public TableEditor(Control owner,double[] points)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// Go to the topmost control
			while (owner.Parent!=null)
				owner=owner.Parent;
			// Set the location relative to the topmost control
			this.Location=owner.PointToScreen(owner.Location);
			this.Location=new Point(this.Location.X+owner.Size.Width/2-this.Size.Width/2,
				this.Location.Y+owner.Size.Height/2-this.Size.Height/2);

			// Each point becomes its own CRLF-ended line with at least one decimal, so 3 shows as
			// 3.0 and 0.25 as 0.25.
			if (points!=null)
				foreach (double val in points)
					this.textBox1.Text=this.textBox1.Text+val.ToString("###0.0#########")+"\r\n";
			this.OpenFile = new OpenFileDialog();
			this.SaveFile = new SaveFileDialog();
			this.OpenFile.Filter = "Plain text files (*.txt)|*.txt|All files (*.*)|*.*";
			this.OpenFile.DefaultExt=".txt";
			this.SaveFile.Filter = "Plain text files (*.txt)|*.txt|All files (*.*)|*.*";
			this.SaveFile.DefaultExt=".txt";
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

		private void InitializeComponent()
		{
			this.textBox1 = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
			this.Change = new System.Windows.Forms.Button();
			this.Error = new System.Windows.Forms.Button();
			this.OK = new System.Windows.Forms.Button();
			// 
			// textBox1
			// 
			this.textBox1.ActiveView = ActiproSoftware.SyntaxEditor.ActiveView.BottomLeft;
			this.textBox1.Document.ActiveDesignTimeLanguage = "";
			this.textBox1.Document.DesignTimeLanguages = new string[0];
			this.textBox1.Document.Language = null;
			this.textBox1.Document.LanguageFilePath = "";
			this.textBox1.Document.Text = "";
			this.textBox1.HighlightCurrentLine = true;
			this.textBox1.LineNumberMarginVisible = true;
			this.textBox1.Location = new System.Drawing.Point(8, 8);
			this.textBox1.ShowHorizontalScrollBar = false;
			this.textBox1.Size = new System.Drawing.Size(272, 304);
			this.textBox1.SmoothScroll = true;
			this.textBox1.TabIndex = 0;
			this.textBox1.VScrollBarVisibility = ActiproSoftware.SyntaxEditor.ScrollBarVisibility.Auto;
			// 
			// Change
			// 
			this.Change.Location = new System.Drawing.Point(8, 320);
			this.Change.Name = "Change";
			this.Change.Size = new System.Drawing.Size(112, 16);
			this.Change.TabIndex = 3;
			this.Change.Text = "Detect Errors";
			this.Change.Click += new System.EventHandler(this.Change_Click);
			// 
			// Error
			// 
			this.Error.Location = new System.Drawing.Point(120, 320);
			this.Error.Name = "Error";
			this.Error.TabIndex = 4;
			this.Error.Text = "Import Data";
			// 
			// OK
			// 
			this.OK.Location = new System.Drawing.Point(200, 320);
			this.OK.Name = "OK";
			this.OK.TabIndex = 5;
			this.OK.Text = "OK";
			this.OK.Click += new System.EventHandler(this.OK_Click);
			// 
			// TableEditor
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(288, 342);
			this.Controls.Add(this.OK);
			this.Controls.Add(this.Error);
			this.Controls.Add(this.Change);
			this.Controls.Add(this.textBox1);
			this.Name = "TableEditor";
			this.Text = "Table Editor";
			this.Closing+=new System.ComponentModel.CancelEventHandler(TableEditor_Closing);
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.ResumeLayout(false);

		}

		private void Form1_Load(object sender,  System.EventArgs e)
		{

		}

		private void Change_Click(object sender, System.EventArgs e)
		{

		}
		
		/// <summary>
		/// Reads tokens until the tokenizer finishes or yields an Error token. Stopping early
		/// reports an unknown error, and finishing with no tokens reports an empty expression. Only
		/// a full, non-empty pass saves and closes.
		/// </summary>
		private void OK_Click(object sender, System.EventArgs e)
		{
			// Check Syntax. If syntax is no OK, automatically show error messages.
			MyTokenizer tokenizer = new MyTokenizer(this.textBox1.Text);
			try
			{
			while (!tokenizer.FinishedParsing)
			{
				tokenizer.GetToken();
				if (tokenizer.TokenType==TokenType.Error)
					break;
			}
			if ((!tokenizer.FinishedParsing)) 
				MessageBox.Show("Unknown Error in Expression. Please correct it.","Error!",MessageBoxButtons.OK,MessageBoxIcon.Error);
			else if (tokenizer.TokenStack.Count<1)
				MessageBox.Show("Empty Expression with 0 Tokens","Error!",MessageBoxButtons.OK,MessageBoxIcon.Error);
			else
			{
				SaveValues();
				this.Close();
			}
			}
			catch (Exception e1)
			{
				string error=e1.Message+"";
				// Appends the value of every second token, starting at index 1 and stopping before
				// the last; with five tokens that is indices 1 and 3.
				for (int i=1;i<tokenizer.TokenStack.Count-1;i+=2)
					error=error+((Token)(tokenizer.TokenStack[i])).value+" ";
				MessageBox.Show("Syntax Error in Expression. Will Detect and Show Error. Please Re-Enter Correct Expression\r\n  --> "+error,"Error!");
			}
		}
		public void SaveValues()
		{
			if (this.textBox1.Text!=null)
			{
				// A failed evaluation only shows its message; the line parsing below still runs.
				SilLExpression Target1=new SilLExpression(this.textBox1.Text);
				try
				{
				Target1.ClearTargetState();
				Target1.EvalExpression();
				}
				catch (System.Exception e1)
				{
				MessageBox.Show(e1.Message+"","Syntax Error in Expression. Will Detect and Show Error. Please Re-Enter Correct Expression");
				}
			}
			double temp;
			this.myvalues=new double[ 0 ];
			foreach (string s in this.textBox1.Text.Split('\n'))
			{
				try
				{
					if (s.IndexOf('\r')!=-1)
						temp=Convert.ToDouble(s.Substring(0,s.IndexOf('\r')));
					else
						temp=Convert.ToDouble(s.Substring(0));
					if (Utils.Debug)
					{
						System.Diagnostics.Debug.WriteLine(temp);
						System.Diagnostics.Debug.WriteLine(s.IndexOf('\r'));
					}
				}
				catch (Exception)
				{
					if (Utils.Debug)
					{
						System.Diagnostics.Debug.WriteLine("failed");
						System.Diagnostics.Debug.WriteLine(s);
						System.Diagnostics.Debug.WriteLine(s.IndexOf('\r'));
					}
					continue;
				}
				// Grows the array by one per kept value, copying the earlier values into the new
				// array before storing temp at the end.
				double[]temp2=(double[])this.myvalues.Clone();
				this.myvalues=new double[ temp2.Length+1 ];
				for (int i=0;i<temp2.Length;i++)
					this.myvalues[i]=temp2[i];
				this.myvalues[temp2.Length]=temp;
			}
		}

		public event TableChangeHandler TableChanged;
		protected virtual void OnTableChanged(object sender,double[]values)
		{
			TableChangeHandler myevent=this.TableChanged;
			if (myevent!=null)
				myevent(sender,values);
		}

		private void TableEditor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			this.OnTableChanged(this,this.myvalues);
		}
	}
}
