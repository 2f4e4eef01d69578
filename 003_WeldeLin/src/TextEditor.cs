using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for TextEditor.
	/// </summary>
	public class TextEditor : RichTextBox
	{
		private System.ComponentModel.Container components = null;
		private bool detect;
		private ArrayList keywords1;
		private string[] keywords2;
		private string[] keywords3;
		private string[] keywords4;

		public TextEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// TextEditor
			// 
			this.TextChanged += new System.EventHandler(this.TextEditor_TextChanged);
		}
		#endregion

		public bool Detect
		{
			get { return detect; }
			set 
			{ 
				detect = value;
				// The text is recoloured as soon as the flag is set, whether it becomes true or
				// false, once KeywordsRed has been assigned.
				if(keywords2 != null) UpdateText();
			}
		}
		public ArrayList KeywordsBlue
		{
			get { return keywords1; }
			set { keywords1 = value; }
		}
		public string[] KeywordsRed
		{
			get { return keywords2; }
			set { keywords2 = value; }
		}
		public string[] KeywordsGreen
		{
			get { return keywords3; }
			set { keywords3 = value; }
		}
		public void SetLine(int start, string line)
		{
			IntPtr ptr = (IntPtr)this.GetLineFromCharIndex(start);
			Console.WriteLine(ptr.ToString());
		}

		private void TextEditor_TextChanged(object sender, System.EventArgs e)
		{
			if(detect) UpdateText();
		}

		public void UpdateText()
		{
			int start = SelectionStart, startColor;
			Color c;
			// Changing colours raises TextChanged. The handler is detached so UpdateText does not
			// re-enter itself while Detect is on.
			this.TextChanged -= new EventHandler(TextEditor_TextChanged);
			SelectAll();
			// Reset everything to black first, so stale highlights from earlier passes disappear.
			SelectionColor = Color.Black;
			// Only KeywordsRed is applied here, and it must not be null.
			foreach(string op in keywords2)
			{
				Select(0,0);
				int i = 0, x = 0;
				while(i > -1)
				{
					i = this.Find(op, x, RichTextBoxFinds.MatchCase);
					if(i > -1)
					{
						// Only the first character of each match turns red, and the next search
						// starts one character after the match start.
						Select(i,1);
						startColor = SelectionStart;
						c = SelectionColor;
						SelectionColor = Color.Red;
						Select(startColor,0);
						x = this.SelectionStart+1;
					}
				}
			}
			this.TextChanged += new EventHandler(TextEditor_TextChanged);
			// Restore the caret position from before the pass, with an empty selection.
			this.Select(start,0);
		}
	}
}
