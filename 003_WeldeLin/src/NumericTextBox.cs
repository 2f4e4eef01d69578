using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace WeldeLin
{
	/// <summary>
	/// Summary description for NumericTextBox.
	/// </summary>
	[Category("RequiresMouseEvents")] 
	public class NumericTextBox : System.Windows.Forms.TextBox
	{
		private System.ComponentModel.IContainer components;
        private double value1;//value in the numeric text box
        /// <summary>
        /// When true the text reads "1:" followed by the value, and parsing removes those two
        /// characters first.
        /// </summary>
        private bool showasratio=false;//shows the number as a 1:n ratio
        private string suffix;//suffix of the number object
        /// <summary>
        /// The default limits of plus or minus 999999999 leave the value effectively unbounded
        /// until Minimum or Maximum are set.
        /// </summary>
        private double minimum=-999999999.0;//minimum value for object
        private double maximum=999999999.0;//maximum value for object
        private int decimals=0;//number of decimals to be shown
		private bool ronly=false;

		EventHandler valueChanged; // Event

		public event EventHandler ValueChanged
		{ 
			add
			{ 
				valueChanged += value; 
			} 
			remove
			{ 
				valueChanged -= value; 
			} 
		} 
		
		// Invoke the Event 
		protected virtual void OnValueChanged() // Protected, no return value method
		{ 
			if (valueChanged != null) { 

				valueChanged(this, new EventArgs()); // Fire an event if clients are attached
			} 
		} 

		//properties of the object
		public double Value
		{//Double to hold the value of the object
			get{return(value1);}
			set
			{
				// The value itself is not clamped or rounded here. Only typed entries go through
				// the limit and decimal checks.
				value1=value;
				if(showasratio==false)
				{
					this.Text=Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
				}
				else
				{
					this.Text="1:"+Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
				}
				// ValueChanged fires on every set, even when the value is the same.
				OnValueChanged();
			}
		}

		public bool ShowAsRatio
		{//returns or sets whether to show the number as a ratio
			get{return(showasratio);}
			set
			{
				showasratio=value;
				if(showasratio==false)
				{
					this.Text=Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
				}
				else
				{
					this.Text="1:"+Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
				}
				OnValueChanged();
			}
		}

		public string Suffix
		{//Gets or sets the suffix of the number
			get{return(suffix);}
			set
			{
				suffix=value;
				if(showasratio==false)
				{
					this.Text=Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
				}
				else
				{
					this.Text="1:"+Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
				}
				OnValueChanged(); 
			}
		}

		public double Minimum
		{//Set or get the minimum value
			get{return(minimum);}
			set
			{
				minimum=value;
				// A new minimum clamps the current value but leaves Maximum as it is. Keeping
				// minimum <= maximum is up to the caller.
				if(value1<minimum)value1=minimum;
				if(showasratio==false)
				{
					this.Text=Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
				}
				else
				{
					this.Text="1:"+Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
				}
				OnValueChanged();
			}
		}

		public double Maximum
		{//Set or get the maximium value
			get{return(maximum);}
			set
			{
				maximum=value;
				if(value1>maximum)value1=maximum;
				if(showasratio==false)
				{
					this.Text=Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
				}
				else
				{
					this.Text="1:"+Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
				}
				OnValueChanged();
			}
		}
		
		public int Decimals
		{//Set or get the number of decimals
			get{return(decimals);}
			set
			{	
				decimals=value;
				// Reducing Decimals rounds the stored value at once: 3.456 with 2 decimals becomes
				// 3.46.
				value1=Math.Round(value1,decimals);
				if(showasratio==false)
				{
					this.Text=Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
				}
				else
				{
					this.Text="1:"+Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
				}
				OnValueChanged();
			}
		}

		public NumericTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			this.KeyDown+=new KeyEventHandler(OnEnter);
		}

		/// <summary>
		/// Validates the text only for Enter or Return. Any rejected entry puts back the text for
		/// the last accepted value, and does not raise the event through this path.
		/// </summary>
		private void OnEnter(object sender, KeyEventArgs e)
        //If you hit enter, the value in the box is then validated
        //If the number is invalid, it will be set at the last valid value
		{
			string test3=this.Text;
			if((int)e.KeyData==(int)Keys.Enter || (int)e.KeyData==(int)Keys.Return)
			{
				if(test3.Length==0){Value=value1;return;}//if the box is empty, then just leave the value as it is
				// The set includes '-', so negative numbers cannot be typed in even when Minimum
				// allows them.
				if((showasratio && test3.StartsWith("1:") ? test3.Substring(2) : test3).IndexOfAny("!$%^&*(#@~+ ={}|;:?<>[]/\\_+-".ToCharArray())>-1)//check for any invalid characters (after the "1:" of the ratio form)
				{
					Value=value1;
					return;
				}
				if(suffix!="" || suffix!=null)//the suffix shown after the number is taken off; any letter left is refused
				{
					if(suffix!=null && test3.EndsWith(suffix))test3=test3.Substring(0,test3.Length-suffix.Length);
					for(int k=0;k<test3.Length;k++)//parse through the number and see if there are any alphabetic characters in the string
                        //abortingly slow
					{
						if(((System.Char.IsLetter(test3[k]))==true))
						{//if there are alphabetical characters
							Value=value1;//just reset it to the last valid value
							return;
						}
					}
				}
				try//try to convert the number into a double
				{
					if(showasratio==true)
					{
						// Removes the leading "1:" written by the ratio display before the number
						// is parsed.
						test3=test3.Remove(0,2);//suffix is here
					}
					double test1;
					// The point, the only separator OnKeyPress lets in, is read and written as the
					// decimal point whatever the culture.
					test1=Convert.ToDouble(test3,CultureInfo.InvariantCulture);//if anything goes horribly wrong, assume a  bad number and set it to old value
					string val1=Convert.ToString(test1,CultureInfo.InvariantCulture);
					// Counts the digits after the point in the parsed number. With 2 decimals,
					// 3.125 has 3 and is rejected, while 3.10 parses to 3.1 and is accepted.
					int i1=val1.IndexOf(".");
					if(i1>-1)
					{
						if((val1.Length-i1-1)>(decimals))//if there are too many decimal places
						{
							Value=value1;//just reset it to the old value
							return;
						}
					}
					// Out-of-range numbers are clamped to the limits rather than rejected.
					if(test1<minimum)test1=minimum;//if it's less than the minimum, set it to the minimum
					if(test1>maximum)test1=maximum;//if it's greater than the maximum, set it to the max
					value1=test1;//now set the value to the new number
					if(showasratio==false)
					{
						this.Text=Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
					}
					else
					{
						this.Text="1:"+Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
					}
					OnValueChanged();
				}
				catch(Exception)
				{
					Value=value1;//just reset it to the last valid value
					return;
				}
			}
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			//deal with weird situations when a keypress comes into play, like trying to put invalid characters into the numeric text
			// box and so forth
			if(Char.IsNumber(e.KeyChar)|| 
				e.KeyChar=='\x8' || e.KeyChar=='.')
				base.OnKeyPress(e);
			else
				e.Handled = true;
		}

        /// <summary>
        /// Hides TextBox.ReadOnly so the flag is also kept in ronly. LostFocus checks ronly to skip
        /// validation.
        /// </summary>
        public new bool ReadOnly
        {//sets whether the text box is read only.  You will generally be setting this to read only true
            get { return (ronly); }
            set { 
                    ronly = value; 
                    base.ReadOnly = value;
                }
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			// 
			// NumericTextBox
			// 
			this.LostFocus+=new EventHandler(NumericTextBox_LostFocus);
			this.Name = "NumericTextBox";
		}
		

		#endregion

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{if(components != null)
			 {
				components.Dispose();
			 }
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Applies the same checks as Enter when focus leaves, so an edit still gets accepted,
		/// clamped or reverted if the user tabs away.
		/// </summary>
		private void NumericTextBox_LostFocus(object sender, System.EventArgs e)
		{
			if(ronly==true){return;}//can't be changed, not even text
			string test3=this.Text;
			if(test3.Length==0){Value=value1;return;}
			if((showasratio && test3.StartsWith("1:") ? test3.Substring(2) : test3).IndexOfAny("!$%^&*(#@~+ ={}|;:?<>[]/\\_+-".ToCharArray())>-1)
			{
				Value=value1;
				return;
			}

			if(suffix!="" || suffix!=null)
			{
				if(suffix!=null && test3.EndsWith(suffix))test3=test3.Substring(0,test3.Length-suffix.Length);
				for(int k=0;k<test3.Length;k++)
				{
					if(((System.Char.IsLetter(test3[k]))==true))
					{
						Value=value1;
						return;
					}
				}
			}

			try
			{
				double test1;
				if(showasratio==true)
				{
					test3=test3.Remove(0,2);//suffix is here
				}
				
				test1=Convert.ToDouble(test3,CultureInfo.InvariantCulture);
				string val1=Convert.ToString(test1,CultureInfo.InvariantCulture);
				int i1=val1.IndexOf(".");
				if(i1>-1)
				{
					if((val1.Length-i1-1)>(decimals))
					{
						Value=value1;
						return;
					}
				}
				if(test1<minimum)test1=minimum;
				if(test1>maximum)test1=maximum;
				value1=test1;
				if(showasratio==false)
				{
					this.Text=Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
				}
				else
				{
					this.Text="1:"+Convert.ToString(value1,CultureInfo.InvariantCulture)+suffix;
				}
				OnValueChanged();
			}
			catch(Exception)
			{
				Value=value1;
				return;
			}
		}

	}
}
