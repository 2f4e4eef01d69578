using System;
using System.Resources;
using System.ComponentModel;
using WeldeLin.CustomGrid;
using Infragistics.Win.UltraWinGrid;
using System.Collections;
using System.Windows.Forms;
namespace EvviNex
{
	/// <summary>
	/// Summary description for ParameterGrid.
	/// </summary>
	public class NewParameterGrid : WeldeLin.CustomGrid.MyDataGrid
	{
		public NewParameterGrid()
			{
			this.Grid.BackColor=Utils.GetDisplayColor(0);
			this.Grid.ForeColor=Utils.GetDisplayColor(0xFFF);
			this.Grid.DisplayLayout.Override.SelectedRowAppearance.BackColor=Utils.GetDisplayColor(0xAA);
			this.Grid.DisplayLayout.Override.SelectedCellAppearance.BackColor=Utils.GetDisplayColor(0xAA);
			this.ResumeLayout();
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
		}
		#endregion

		public event EventHandler ChangesMade;
		protected virtual void OnChangesMade()
		{
			EventHandler myevent=this.ChangesMade;
			if (myevent!=null)
				myevent(this,null);
		}
		#region IList,ICollection,IEnumerable Interface
		#endregion
		#region Sets the variables into the grid

		public void SetVariables(ArrayList values)
			{
			MyDataGridItem mydataitem;

			// Removes row 0 until empty, so existing rows go before new ones are added.
			while(this.Grid.Rows.Count != 0) // remove all the current items before we alter the grid
				{
				this.Remove((MyDataGridItem)(this.Grid.Rows[0]));
				}		
			
			for(int i=0; i<values.Count;i++) // Create a MyDataGridItem for each value in the Array list variable "values"
				{
				mydataitem=new MyDataGridItem(); // Create a blank MyDataGridItem
				// Appending "" turns the value into its string form, and a null value into an
				// empty string.
				mydataitem.Value=((Analog.BaseLib.IC.Variable)values[i]).Value+"";
				mydataitem.ParameterName=((Analog.BaseLib.IC.Variable)values[i]).Name.ToString();
								// Check for units
				if(((Analog.BaseLib.IC.Variable)values[i]).Units != null)
					{mydataitem.Unit = ((Analog.BaseLib.IC.Variable)values[i]).Units.ToString();}
				else
					mydataitem.Unit = "";
				mydataitem.RuntimeControl=((Analog.BaseLib.IC.Variable)values[i]).RuntimeControl;
				this.Grid.Rows.Add(mydataitem); // Add the MyDataGridItem to the Grid
				}
			this.UpdateLocations(); // Initializes or updates the grid

			this.Grid.Invalidate();
			}
		#endregion
		#region Verify Grid Parameters
		public bool VerifyAll()
		{
			bool result=true;
			for (int i=0;i<this.Grid.Rows.Count;i++)
			{
				if (!((MyDataGridItem)(this.Grid.Rows[i])).IsValid)
					result=false;
			}
			return result;
		}
		#endregion
		/// <summary>
		/// Recursive pass over tokens; returns the index of the closing ")" consumed, or -1 when
		/// none is met.
		/// </summary>
		private int EvaluateBinary(ArrayList tokens, int index)
		{
			bool exitag=false;
			for (;index<tokens.Count && !exitag;index++)
			{
				if (tokens[index] is VectorGen)
					continue;
				if (tokens[index] is double)
				{
					tokens[index]=tokens[index];
					continue;
				}
				string s=(string)tokens[index];
				if (s.Equals(")"))
				{
					tokens.RemoveAt(index);
					index--;
					exitag=true;
				}
				else if (s.Equals("("))
				{
					int i=this.EvaluateBinary(tokens,index+1);
					if (i>0)
					{
						// Removes the span from "(" to the returned index once the inner group
						// finishes.
						tokens.RemoveRange(index,i-index+1);
						index--;
					}
					index=i;
				}
				else if (!(tokens[index] is double))
				{
					MyDataGridItem namedRow=null;
					// A name operand takes the value of the row of that parameter name.
					foreach (MyDataGridItem row in this.Items) if (row.ParameterName==s) namedRow=row;
					tokens[index]=Convert.ToDouble(namedRow.Value);
					switch ((string)tokens[index+1])
					{
						case "*" :
							tokens[index]=(double)tokens[index] * (double)tokens[index+2];
							tokens.RemoveRange(index+1,2);
							break;
						case "/" :
							tokens[index]=(double)tokens[index] / (double)tokens[index+2];
							tokens.RemoveRange(index+1,2);
							break;
						case "+" :
							tokens[index]=(double)tokens[index] + (double)tokens[index+2];
							tokens.RemoveRange(index+1,2);
							break;
						case "-" :
							tokens[index]=(double)tokens[index] - (double)tokens[index+2];
							tokens.RemoveRange(index+1,2);
							break;
						case "^" :
							tokens[index]=Math.Pow((double)tokens[index],(double)tokens[index+2]);
							tokens.RemoveRange(index+1,2);
							break;
						default :
							break;
					}
				}
			}
			if (!exitag)
				return -1;
			return index;
		}
		#region Find Value

		/// <summary>
		/// The expression is the first row's value, its tokens parted by blanks: "V" and "FREQ"
		/// stand for values[index], numbers for themselves, names for the rows so named.
		/// </summary>
		public double Evaluate(double[] values, int index)
		{
				MyDataGridItem firstRow=(MyDataGridItem)this.Grid.Rows[0];
			ArrayList tokens=new ArrayList(((string)firstRow.Value).Split(' '));
			for (int i=0;i<tokens.Count;i++)
			{
				if (!(tokens[i] is double))
				{
					string s=(string)tokens[i];

					if (s.Equals("V") || s.Equals("FREQ"))
					{
							tokens[i]=values[index];
					}
					else if (char.IsDigit(s[0]))
					{
						tokens[i]=Convert.ToDouble(s);
					}
				}
			}
			this.EvaluateBinary(tokens,0);
			return (double)tokens[0];
		}
		#endregion
		#region Add and Insert
		
		public override int Add(MyDataGridItem value)
		{
			this.Insert(value,this.Grid.Rows.Count);
			return this.Grid.Rows.Count;
		}
		/// <summary>
		/// Adds the row; a parameter or table row's renames raise NameChanged or TableNameChanged.
		/// </summary>
		public override void Insert(MyDataGridItem value, int index)
		{
			base.Insert(value,index);
			if (value is NewParameterGridItem) ((NewParameterGridItem)value).NameChanged+=new NameChangeHandler(item_ParameterNameChanged);
			if (value is NewMultiParameterGridItem) ((NewMultiParameterGridItem)value).NameChanged+=new NameChangeHandler(item_TableNameChanged);
		}
#endregion
		public event NameChangeHandler NameChanged;
		protected virtual void OnNameChanged(object sender,string oldname,string newname)
		{
			NameChangeHandler nameevent=this.NameChanged;
			if (nameevent!=null)
				nameevent(sender,oldname,newname);
		}
		public event NameChangeHandler TableNameChanged;
		protected virtual void OnTableNameChanged(object sender,string oldname,string newname)
		{
			NameChangeHandler nameevent=this.TableNameChanged;
			if (nameevent!=null)
				nameevent(sender,oldname,newname);
		}
		private void item_ParameterNameChanged(object sender, string oldname, string newname)
		{
			this.OnNameChanged(sender,oldname,newname);
		}
		private void item_TableNameChanged(object sender, string oldname, string newname)
		{
			this.OnTableNameChanged(sender,oldname,newname);
		}
	}
}
