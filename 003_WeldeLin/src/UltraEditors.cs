using System;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Text editor of a grid cell.
	/// </summary>
	public class UltraEditor : System.Windows.Forms.TextBox
	{
	}

	/// <summary>
	/// Drop-down list of a grid cell; editable lets the user type other text too.
	/// </summary>
	public class UltraCombo : System.Windows.Forms.ComboBox
	{
		public UltraCombo(string[] items) : this(items, true)
		{
		}
		public UltraCombo(string[] items, bool editable)
		{
			this.Items.AddRange(items);
			this.DropDownStyle = editable ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
		}
	}

	/// <summary>
	/// Slider of a grid cell.
	/// </summary>
	public class UltraTrackBar : System.Windows.Forms.TrackBar
	{
	}

	/// <summary>
	/// Code editor of a grid cell: its text lives in a syntax editor that colours the tokens of
	/// the code.
	/// </summary>
	public class BufferedCustomEditor : System.Windows.Forms.Panel
	{
		public ActiproSoftware.SyntaxEditor.SyntaxEditor syntaxEditor;

		public BufferedCustomEditor()
		{
			syntaxEditor = new ActiproSoftware.SyntaxEditor.SyntaxEditor();
			syntaxEditor.Dock = DockStyle.Fill;
			this.Controls.Add(syntaxEditor);
		}
		public override string Text
		{
			get {return syntaxEditor.Text;}
			set {syntaxEditor.Text = value;}
		}
		/// <summary>
		/// Paints again; with reparse the document's text is set anew first, so its language
		/// parses it again.
		/// </summary>
		public void Refresh(bool reparse)
		{
			if(reparse) syntaxEditor.Document.Text = syntaxEditor.Document.Text;
			this.Refresh();
		}
	}

	/// <summary>
	/// Text box of a grid cell that edits code in a BufferedCustomEditor.
	/// </summary>
	public class CustomTextBox : System.Windows.Forms.TextBox
	{
		private BufferedCustomEditor editcontrol = new BufferedCustomEditor();

		public BufferedCustomEditor EditControl
		{
			get {return editcontrol;}
		}
		public ActiproSoftware.SyntaxEditor.SyntaxEditor Editor
		{
			get {return editcontrol.syntaxEditor;}
		}
	}
}
