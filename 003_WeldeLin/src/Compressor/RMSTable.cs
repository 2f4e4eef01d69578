/*
 * Shows three spin fields, read and written as TimeConstant, HoldTime and Decay, plus a button
 * that opens a table editor window. Each field's ValueChanged is raised again as its own event.
 * The button opens one TableEditorRMS on the values array, and only while ownername is in the
 * shared ArrayList VSTable.parametermap["dmRMSSTables"]. Edits come back through TableChanged,
 * replace values and raise CurveChanged. When the window closes, ownername is first removed from
 * that list and then the editor reference is cleared.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using ActiproSoftware.SyntaxEditor;

using WeldeLin;
using WeldeLin.Graphing;

namespace WeldeLin.Compressor
{
	public class RMSTable : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The open editor window, or null. Graph_Click opens a new one only while this is null,
		/// and editor_Closed sets it back to null, so each control has at most one window open.
		/// </summary>
		private TableEditorRMS editor;
		private System.Windows.Forms.Button Graph;
		/// <summary>
		/// The table given to the editor and replaced by its edits. The property hands out and
		/// stores the array reference itself, not a copy.
		/// </summary>
		private double[] values;
		/// <summary>
		/// Passed to the editor constructor as its last argument when the window opens.
		/// </summary>
		public  string parent_cellname;
		
		private System.ComponentModel.Container components = null;

		private MySpinText mySpinText1;
		private MySpinText mySpinText2;
		private MySpinText mySpinText3;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		/// <summary>
		/// Key searched for in the shared "dmRMSSTables" list. The editor opens only while this
		/// name is in that list, and closing the editor removes it.
		/// </summary>
		private string ownername;
		/// <summary>
		/// Upper bound handed to the editor, with 0 as the lower bound.
		/// </summary>
		private int maxtc = 0;
		private Point clickpoint;

		public string OwnerName { set { ownername = value; }}
		public double[] Values	{ get{ return values; } set{ values = value; } }
		public int MaxTimeConstant {get{return maxtc;} set{maxtc = value;}}
		/// <summary>
		/// Unlike HoldTime and Decay, this setter writes the spin field's InternalValue rather than
		/// Value.
		/// </summary>
		public double TimeConstant{ get{ return mySpinText1.Value; } set{ mySpinText1.InternalValue = value; } }
		public double HoldTime	{get{return mySpinText2.Value; } set{ mySpinText2.Value = value; } }
		public double Decay		{get{return mySpinText3.Value; }set{mySpinText3.Value = value; }}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public RMSTable()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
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
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			this.mySpinText1 = new MySpinText();
			this.mySpinText2 = new MySpinText();
			this.mySpinText3 = new MySpinText();
			this.Graph = new System.Windows.Forms.Button();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			this.Graph.BackColor = System.Drawing.Color.Silver;
			this.Graph.BackgroundImage = ((System.Drawing.Image)(AppResources._3d_curve_small));
			this.Graph.Location = new System.Drawing.Point(192, 32);
			this.Graph.Name = "Graph";
			this.Graph.Size = new System.Drawing.Size(40, 48);
			this.Graph.TabIndex = 4;
			this.Graph.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Graph_MouseDown);
			this.Graph.Click += new System.EventHandler(this.Graph_Click);
			this.mySpinText1.ValueChanged += new System.EventHandler(this.mySpinText1_ValueChanged);
			this.mySpinText2.ValueChanged += new System.EventHandler(this.mySpinText2_ValueChanged);
			this.mySpinText3.ValueChanged += new System.EventHandler(this.mySpinText3_ValueChanged);
			this.mySpinText1.Bounds = new System.Drawing.Rectangle(0, 32, 120, 16);
			this.mySpinText2.Bounds = new System.Drawing.Rectangle(0, 48, 120, 16);
			this.mySpinText3.Bounds = new System.Drawing.Rectangle(0, 64, 120, 16);
			this.label2.Location = new System.Drawing.Point(0, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(120, 16);
			this.label2.TabIndex = 6;
			this.label2.Text = "Time Constant";
			this.label3.Location = new System.Drawing.Point(88, 16);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(40, 16);
			this.label3.TabIndex = 7;
			this.label3.Text = "ms";
			this.label4.Location = new System.Drawing.Point(168, 16);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(24, 16);
			this.label4.TabIndex = 8;
			this.label4.Text = "Fast";
			this.label4.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			this.label4.Visible = false;
			// 
			// RMSTable
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.label4,
																		  this.label3,
																		  this.label2,
																		  this.Graph,
																		  this.mySpinText3,
																		  this.mySpinText2,
																		  this.mySpinText1});
			this.Name = "RMSTable";
			this.Size = new System.Drawing.Size(236, 83);
			this.ResumeLayout(false);

		}
		#endregion

		public event System.EventHandler CurveChanged;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnCurveChanged()
		{
			if(this.CurveChanged != null)
				this.CurveChanged(this,new System.EventArgs());
		}

		public event System.EventHandler TCChanged;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnTCChanged()
		{
			// Unlike the other events, the sender passed here is a new object rather than this
			// control.
			if(this.TCChanged != null)
				this.TCChanged(new object(), new System.EventArgs());
		}

		
		public event System.EventHandler HoldChanged;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnHoldChanged()
		{
			if(this.HoldChanged != null)
				this.HoldChanged(this, new System.EventArgs());
		}

		public event System.EventHandler DecayChanged;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnDecayChanged()
		{
			if(this.DecayChanged != null)
				this.DecayChanged(this, new System.EventArgs());
		}

		public event System.EventHandler LevelOnOff;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void OnLevelOnOff()
		{
			if(this.LevelOnOff != null)
				this.LevelOnOff(this, new System.EventArgs());
		}

		/// <summary>
		/// Each spin field forwards its change as a separate event: field 1 as TCChanged, field 2
		/// as HoldChanged, field 3 as DecayChanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void mySpinText1_ValueChanged(object sender, System.EventArgs e)
		{
			OnTCChanged();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void mySpinText2_ValueChanged(object sender, System.EventArgs e)
		{
			OnHoldChanged();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void mySpinText3_ValueChanged(object sender, System.EventArgs e)
		{
			OnDecayChanged();	
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
		{
			OnLevelOnOff();		
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Graph_Click(object sender, System.EventArgs e)
		{
			// Both conditions must hold: no editor is open, and ownername is listed under
			// "dmRMSSTables". After editor_Closing removes the name, clicks open nothing until the
			// name is added to that list again. The cast assumes the map entry is an ArrayList.
			if( editor == null && ((ArrayList) VSTable.parametermap["dmRMSSTables"]).Contains(ownername))
			{
				// The window is placed at the parent control's location, so this control must have
				// a parent when the button is clicked.
				editor = new TableEditorRMS(values,0,maxtc,this.Parent.Location.X,this.Parent.Location.Y,parent_cellname);
				editor.Show();
				editor.Tag = this;
				editor.TableChanged += new WeldeLin.TableEditorChanged(editor_TableChanged);
				editor.Closed +=new EventHandler(editor_Closed);
				editor.Closing +=new CancelEventHandler(editor_Closing);
				editor.TopMost = true;
			}
		}


		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void Graph_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Stores where the button was pressed, in button coordinates.
			clickpoint = new Point(e.X,e.Y);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void editor_Closed(object sender, System.EventArgs e)
		{
			// Clearing the reference lets the next Graph click open a fresh editor.
			editor = null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void editor_TableChanged(object sender, double[] vals)
		{
			// The editor's array replaces values by reference before listeners are told through
			// CurveChanged.
			values = vals;
			OnCurveChanged();
		}

		/// <summary>
		/// Runs before Closed. Once ownername is removed from the shared list, Graph_Click will not
		/// reopen the editor for this owner until the name is put back.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void editor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			((ArrayList) VSTable.parametermap["dmRMSSTables"]).Remove(ownername);
		}
	}
}
