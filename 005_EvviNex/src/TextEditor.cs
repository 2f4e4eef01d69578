/*
 * A rich text box that recolours keywords every time its text changes. The blue list starts with
 * the names of the macro cells loaded in the constructor. On each UpdateText it also gains every
 * package name in the current database that is not yet in it. The red, green and light-blue lists
 * are fixed arrays or set through properties whose setters recolour at once. UpdateText resets the
 * whole text to the default colour and a regular font, then finds each keyword with IndexOf,
 * applies that list's boundary rules and colours the match. It underlines and italicises the match
 * holding the caret.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.BaseLib;
using Analog.BaseLib.IC;
namespace EvviNex
{
	/// <summary>
	/// Summary description for TextEditor.
	/// </summary>
	public class TextEditor : System.Windows.Forms.RichTextBox
	{
		private System.ComponentModel.Container components=null;
		private bool disable=false;
		private ArrayList keywordsBlue=new ArrayList();
		private string[] keywordsRed={"clear","clearonrerun","nocopyfrompreviewrun",
										 "noautoloadifreport"};
		private string[] keywordsGreen={"bodydiode","rds","rg"};
        /// <summary>
        /// Light-blue keywords need a space, line end or text start before them; number, print and
        /// netlistfunction also need '(' right after.
        /// </summary>
        private string[] keywordsLightBlue = { "void","double","float","clock","int",
                                                "short","MaskObject","VectorGen","namespace","version",
                                                "source","number","function","netlistfunction","print"};
		public TextEditor()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Macros are loaded before MacroCells is read, as their names seed the blue list.
			BaseLib.EDIFParser.LoadAllMacros();
			foreach(MacroClass macro in BaseLib.EDIFParser.MacroCells)
				this.keywordsBlue.Add(macro.name);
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
		public bool Detect 
		{
			set	{disable=value;}
			get	{return disable;}
		}
		private void InitializeComponent()
		{
			this.TextChanged += new System.EventHandler(this.TextEditor_TextChanged);
		}

		/// <summary>
		/// UpdateText adds package names into whatever list is assigned here, since it keeps the
		/// same object.
		/// </summary>
		public ArrayList KeywordsBlue
		{
			set	
			{	
				this.keywordsBlue=value;
				this.UpdateText();
			}
			get {return keywordsBlue;}
		}
		public string[] KeywordsRed
		{
			set	
			{	
				this.keywordsRed=value;
				this.UpdateText();
			}
			get {return keywordsRed;}
		}
		public string[] KeywordsGreen
		{
			set	
			{	
				this.keywordsGreen=value;
				this.UpdateText();
			}
			get {return keywordsGreen;}
		}

		/// <summary>
		/// Uses start only to decide whether to append: a start beyond the last line appends,
		/// otherwise the line holding the caret is replaced. An empty line instead removes the '\n'
		/// found by walking back from the caret, joining that line to the one before.
		/// </summary>
		public void SetLine(int start, string line)
		{
			int linestart=GetFirstCharIndexFromLine(start);
			int temprstart=this.SelectionStart;
			int tempstart=this.SelectionStart;
			int rstart=temprstart;
			// Walks back from the caret to a '\n' or the text start; if the caret itself sits on a
			// '\n' the walk does not move.
			for (;this.Text[rstart]!=10 && rstart>0 && this.Text[tempstart]!=10;rstart--);
			if (line=="")
			{
				if (this.Text[rstart]==10)
					this.Text=this.Text.Remove(rstart,1);
				return;
			}
			// GetFirstCharIndexFromLine gives -1 for a line past the end. With 2 lines and start
			// 4, two "\r" are appended, then the line followed by three "\r".
			if (linestart==-1)
			{
				line+="\r";
				for (int i=0;i<(start-this.Lines.Length);i++)
					line+="\r";
				for (int i=0;i<start-this.Lines.Length;i++)
				{
					this.AppendText("\r");
				}
				this.AppendText(line);
				return;
			}
			// Marks the splice: rstart moves back past '\n's, and temprstart moves forward to the
			// '\n' ending the caret's line. The new caret goes two characters past the next '\r'
			// after the old caret.
			for(;this.Text[rstart]==10 && rstart>0;rstart--);
			for (;this.Text[temprstart]!=10 && temprstart>0;temprstart++);
			for(;this.Text[tempstart]==10 && tempstart>0;tempstart++);
			tempstart=this.Text.IndexOf("\r",tempstart)+2;
			// Past the last line the text is padded with "\r" and the line appended. Otherwise the
			// text before rstart and from temprstart on is kept, with "\r" plus the new line
			// between.
			if (this.Lines.Length<start)
			{
				for (int i=0;i<(start-this.Lines.Length);i++)
					this.Text+="\r";
				this.Text+=line;
			}
			else
				this.Text=this.Text.Substring(0,rstart)+"\r"+line+this.Text.Substring(temprstart);
			this.SelectionStart=tempstart;
			this.UpdateText();
		}

		private void TextEditor_TextChanged(object sender, System.EventArgs e)
		{
			// Every edit, including the Text assignments in SetLine, recolours the whole text.
			this.UpdateText();
		}

		public void UpdateText()
		{
			// The caret is saved because each Select below moves it; it also decides which match
			// is underlined and is restored at the end.
			int selectionStart=this.SelectionStart;
			this.SelectionBackColor=this.BackColor;
			this.SelectionStart=0;
			this.SelectionLength=this.Text.Length;
			this.SelectionColor=this.ForeColor;
			this.SelectionFont=new System.Drawing.Font(this.Font,System.Drawing.FontStyle.Regular);
			// The Contains check keeps package names from repeating across calls.
			foreach (Package pack in Database.CurrentDatabase.Packages)
				if (pack.name!=null && !this.keywordsBlue.Contains(pack.name))this.keywordsBlue.Add(pack.name);
			foreach(string k in KeywordsBlue)
			{
				int at=-1;
				while((at=this.Text.IndexOf(k,at+1))!=-1)
				{
					// Select sets SelectionStart to at, so the checks below read the match
					// position through it.
					this.Select(at,k.Length);
					// The character after the match must be a line end, space, ';' or '('.
					if (this.SelectionStart+k.Length<this.Text.Length && this.Text[this.SelectionStart+k.Length]!='\r' && this.Text[this.SelectionStart+k.Length]!='\n' 
						&& this.Text[this.SelectionStart+k.Length]!=' ' && this.Text[this.SelectionStart+k.Length]!=';' && this.Text[this.SelectionStart+k.Length]!='(')
						continue;
					// The character before must be a line end, space or '(' unless the match opens
					// the text; the rule above also passes a match that ends the text.
					if (this.SelectionStart>0 && this.Text[this.SelectionStart-1]!='\n' 
						&& this.Text[this.SelectionStart-1]!=' ' && this.Text[this.SelectionStart-1]!='(')
						continue;
					// A pulse match right after an 'r' is left uncoloured.
					if (k=="pulse" && this.SelectionStart>0 && this.Text[this.SelectionStart-1]=='r')
						continue;
					this.SelectionColor=System.Drawing.Color.FromArgb(0,0,0xFF);
                    // The caret counts as inside from the first character to just after the last:
                    // a 4-letter keyword at 10 is underlined for carets 10 to 14.
                    if (selectionStart >= this.SelectionStart &&
                        selectionStart <= this.SelectionStart + k.Length)
                    {
                        this.SelectionFont = new System.Drawing.Font(this.Font.Name, this.Font.Size, FontStyle.Underline | FontStyle.Italic);
                    }
				}
			}
            foreach (string k in this.keywordsLightBlue)
            {
                int at = -1;
                while ((at = this.Text.IndexOf(k, at + 1)) != -1)
                {
                    this.Select(at, k.Length);
                    if (this.SelectionStart > 0 && (this.Text[this.SelectionStart - 1] != '\n' && this.Text[this.SelectionStart - 1] != ' '))
                        continue;
                    // These three keywords are coloured only when '(' follows them.
                    if (k == "number" && (this.SelectionStart + k.Length == this.Text.Length || this.Text[this.SelectionStart + k.Length] != '('))
                        continue;
                    if (k == "print" && (this.SelectionStart + k.Length == this.Text.Length || this.Text[this.SelectionStart + k.Length] != '('))
                        continue;
                    if (k == "netlistfunction" && (this.SelectionStart + k.Length == this.Text.Length || this.Text[this.SelectionStart + k.Length] != '('))
                        continue;
                    this.SelectionColor = System.Drawing.Color.FromArgb(0x00, 0xEA, 0xEA);
                    if (selectionStart >= this.SelectionStart &&
                        selectionStart <= this.SelectionStart + k.Length)
                    {
                        this.SelectionFont = new System.Drawing.Font(this.Font.Name, this.Font.Size, FontStyle.Underline | FontStyle.Italic);
                    }
                }
            }
			foreach(string k in KeywordsRed)
			{
				int at=-1;
				while((at=this.Text.IndexOf(k,at+1))!=-1)
				{
					this.Select(at,k.Length);
					if (this.SelectionStart>0 && (this.Text[this.SelectionStart-1]!='\n' && this.Text[this.SelectionStart-1]!=' '))
						continue;
					// Red keywords allow the same following characters as blue except ';', and the
					// character before must be a space, line end or text start.
					if (this.SelectionStart+k.Length<this.Text.Length && (this.Text[this.SelectionStart+k.Length]!='\r' && this.Text[this.SelectionStart+k.Length]!='\n' 
						&& this.Text[this.SelectionStart+k.Length]!=' ' && this.Text[this.SelectionStart+k.Length]!='('))
						continue;
					bool continueadvance=false;
					// Walking back from before the match stops at the first space or line end; any
					// letter found on the way skips the match.
					for(int i=at-1;i>=0 && this.Text[i]!='\n' && this.Text[i]!=' ';i--)
					{
						if (Char.IsLetter(this.Text[i]))
						{
							continueadvance=true;
							break;
						}
					}
					if (continueadvance)
						continue;
					
					this.SelectionColor=System.Drawing.Color.FromArgb(0xFF,0,0);
					if (selectionStart >= this.SelectionStart &&
						selectionStart <= this.SelectionStart + k.Length)
					{
						this.SelectionFont = new System.Drawing.Font(this.Font.Name,this.Font.Size,FontStyle.Underline|FontStyle.Italic);
					}
				}
			}
			// Green keywords are matched with no boundary check, so rg inside large is coloured
			// too.
			foreach(string k in KeywordsGreen)
			{
				int at=-1;
				while((at=this.Text.IndexOf(k,at+1))!=-1)
				{
					this.Select(at,k.Length);
					if (k=="body" && this.SelectionStart+1<this.Text.Length && this.Text[this.SelectionStart+1]!='d')
						continue;
					this.SelectionColor=System.Drawing.Color.FromArgb(0,0xFF,0);
					if (selectionStart >= this.SelectionStart &&
						selectionStart <= this.SelectionStart + k.Length)
					{
						this.SelectionFont = new System.Drawing.Font(this.Font.Name,this.Font.Size,FontStyle.Underline|FontStyle.Italic);
					}
				}
			}
			// Clears the last match's selection so the caret ends where the user left it.
			this.SelectionStart=selectionStart;
			this.SelectionLength=0;
		}
	}
}
