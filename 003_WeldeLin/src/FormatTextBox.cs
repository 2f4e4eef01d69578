using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for FormatTextBox.
	/// </summary>
	public class FormatTextBox : System.Windows.Forms.TextBox
	{
		private System.ComponentModel.IContainer components;
		private string format;
		private int intwidth;
		private int fracwidth;
		private string mask;
		
		#region Parameters
		public string Format
		{
			get { return format; }
			set 
			{
				// The value must contain '.'. The widths count the characters before the point and
				// the zeros after it: "0.00#" gives 1 and 2.
				for(int i = 0; i < 2; i++)
				{
					for(intwidth = 0; value[intwidth] != '.'; intwidth++);
					for(fracwidth = intwidth+1; fracwidth < value.Length && value[fracwidth] == '0'; fracwidth++);
				}
				fracwidth -= intwidth+1;
				format = value;
				OnFormatChanged();
			}
		}
		public int IntegerWidth
		{
			get { return intwidth; }
			set { intwidth = value; }
		}
		public int FractionalWidth
		{
			get { return fracwidth; }
			set 
			{ 
				fracwidth = value;
				// Existing text is reformatted at once, e.g. fracwidth 2 turns "3.14159" into
				// "3.14". double.Parse throws on non-numeric text and uses the current culture.
				if(this.Text.Length > 0) this.Text = double.Parse(this.Text).ToString("f"+fracwidth);
			}
		}
		public int FracWidth
		{
			get { return FractionalWidth; }
			set { FractionalWidth = value; }
		}
		/// <summary>
		/// The .NET number format the value is shown with, e.g. "0.00" or "#,#000".
		/// </summary>
		public string Mask
		{
			get { return mask; }
			set { mask = value; }
		}
		#endregion

		#region Constructors
		public FormatTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.LostFocus += new EventHandler(NumericTextBox_LostFocus);
			// At construction the text is empty, so the FractionalWidth setter does not reformat
			// anything.
			IntegerWidth = 1;
			FractionalWidth = 0;
		}
		public FormatTextBox(int intWidth, int fracWidth) : this()
		{
			this.IntegerWidth = intWidth;
			this.FractionalWidth = fracWidth;
		}
		/// <summary>
		/// Takes the widths from the digit places ('0' or '#') before and after the point of mask.
		/// </summary>
		public FormatTextBox(string mask) : this()
		{
			this.mask = mask;
			int point = mask.IndexOf('.');
			string fraction = point < 0 ? "" : mask.Substring(point+1);
			string integer = point < 0 ? mask : mask.Substring(0, point);
			this.IntegerWidth = integer.Length - integer.Replace("0", "").Replace("#", "").Length;
			this.FractionalWidth = fraction.Length - fraction.Replace("0", "").Replace("#", "").Length;
		}
		#endregion

		#region Modified KeyCode Handling
		/// <summary>
		/// Every block below overwrites e.Handled, so only the last check (50 characters, or a
		/// minus sign) decides the result.
		/// </summary>
		private void OnKeyDown(object sender, KeyEventArgs e)
		{
			//In case you don't want to use KeyPress method.
			//Here the KyeValue directly match with Ascii Value.
		
			//Checking for point only
			if (e.KeyCode == Keys.Decimal || e.KeyCode == Keys.OemPeriod) 
			{
				//Checking only one Decimal point.checking if inputText contain any decimal point.
				if(this.Text.IndexOf(".", 0) != -1)
					e.Handled = true;
				else
					e.Handled = false;
			}
			else
				e.Handled = false;

			//Checking for control keys
			if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete || 
				e.KeyValue == 37 || e.KeyValue == 38 || e.KeyValue == 39 || e.KeyValue == 40 || e.KeyCode == Keys.Enter)
				e.Handled = false;
			else if(e.Modifiers == Keys.Control && (e.KeyCode == Keys.X || e.KeyCode == Keys.C || e.KeyCode == Keys.V))
				e.Handled = false;

			//Checking the inputText maximum length and should not accept multiple signs at the inputText 1st or not any inputText at 1st
			if (this.Text.Length >= 50 || (this.Text.IndexOf("-", 0) != -1 && e.KeyCode == Keys.OemMinus) 
				|| (e.KeyCode == Keys.OemMinus && this.Text.Length != 0))
				e.Handled = true;
			else
				e.Handled = false;
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			long input;
			//Checking for alphabets 
			if (e.KeyChar == '\b' || (e.KeyChar == '-' && this.Text.Length == 0))
			{
				e.Handled = false;
			}
			else if (!(Char.IsDigit(e.KeyChar)) && (e.KeyChar != 46))
			{
				e.Handled = true;  
			}
			else
			{
				//get the Text value without the decimal point
				string temptext;
				// Before a point is typed, the new digit is inserted at the caret to form the candidate text;
				// after that, the text is used as it is.
				if(this.Text.IndexOf(".", 0) != -1)
					temptext = this.Text;
				else
					temptext = this.Text.Substring(0, this.SelectionStart) + e.KeyChar + this.Text.Substring(this.SelectionStart + this.SelectionLength);
				string minussign;

				//store sign   
				if(temptext.Length>0 && temptext[0].ToString() == "-")
					minussign = "-";
				else
					minussign = "";

				//Format until you enter the first decimal point  
				if (e.KeyChar!= 46 && this.Text.IndexOf(".", 0) == -1 && (minussign+temptext).Replace("-","").Length < 16)
				{
					// Rebuilding through long.Parse drops leading zeros: typing 5 into "007" gives
					// "75". The caret stays after the typed digit, and the key is marked handled because the
					// text was written directly.
					input = long.Parse((minussign+temptext).Replace("-",""));
					int tail = temptext.Length - this.SelectionStart - 1;
					this.Text = long.Parse(minussign+input.ToString()).ToString();
					this.SelectionStart = Math.Max(0, this.Text.Length - tail);
					e.Handled = true;
				}
				else
					e.Handled = false;

				//limit the integer length to 15 and the decimals
				if (this.Text.IndexOf(".", 0) == -1)
				{
					if (((minussign+temptext).Replace("-","")).Length==16)
						e.Handled = true;
				}
				else
				{
					// Once a point exists, the characters after it are compared against fracwidth.
					if ((temptext.Length-this.Text.IndexOf(".", 0)) > fracwidth)
						e.Handled = true;
				}
			}
			this.OnKeyDown(this,new KeyEventArgs((Keys)e.KeyChar));
		}
		#endregion
		
		#region Event Handling
		public event EventHandler FormatChanged;
		protected virtual void OnFormatChanged()
		{
			if(FormatChanged != null)
				FormatChanged(this, new EventArgs());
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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.KeyDown += new KeyEventHandler(OnKeyDown);
		}
		#endregion

		private void NumericTextBox_LostFocus(object sender, EventArgs e)
		{
			// On leaving the box, the text is rounded to fracwidth decimals, e.g. "2" with
			// fracwidth 2 becomes "2.00".
			double number;
			if(this.Text.Length > 0 && double.TryParse(this.Text, out number)) this.Text = number.ToString("f"+fracwidth);
		}
	}
}
