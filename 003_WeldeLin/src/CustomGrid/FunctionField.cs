/*
 * Cell holding a function's source text, which Paint draws from Function. Editing places a
 * DumbFunctionParser over the cell, loaded from Value. FinishEdit asks the parser to verify and
 * copies its code into Value and Function, its variable list into Variables and its status into
 * Status. Parser events are passed on as this field's own: a verify request ends the edit, sets
 * Verified and raises VerifyRequested. A function change raises FunctionChanged and refreshes the
 * cell, and a right click raises RightClick.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Collections;

namespace WeldeLin.CustomGrid
{
	/// <summary>
	/// A mathematical function field.
	/// </summary>
	public class FunctionField : Field, IEditField
	{
		private DumbFunctionParser fp;
		string function;
		bool codemode = false;
		bool verified = false;
		/// <summary>
		/// Filled from the parser's VariableList at each FinishEdit.
		/// </summary>
		ArrayList variables;
		int status;
		bool border = false;
		private StringFormat sf = new StringFormat();
		protected bool _autoStartEdit;
		
		public string Function
		{
			get
			{
				return function;
			}
			set
			{
				function = value;
			}
		}

		public bool CodeMode
		{
			get
			{
				return codemode;
			}
			set
			{
				codemode = value;
			}
		}

		public bool Verified
		{
			get
			{
				return verified;
			}
			set
			{
				verified = value;
			}
		}

		public ArrayList Variables
		{
			get
			{
				return variables;
			}
			set
			{
				variables = value;
				// Keeps the parser's list the same as this field's.
				fp.Variables = value;
			}
		}

		public int Status
		{
			get
			{
				return status;
			}
			set
			{
				status = value;
			}
		}

		#region Constructors
		public FunctionField(Field owner, int width, string function, bool readOnly)
		{
			this.ParentField = owner;
			this.Function = function;
			// Function and Value start as the same text; StartEdit loads the editor from Value.
			this.Value = function;
			this.Width = width;
			this.MouseDown += new MouseEventHandler(FunctionField_MouseDown);
			this.Resize += new EventHandler(FunctionField_Resize);
			fp = new DumbFunctionParser();
			fp.ReadOnly = readOnly;
			fp.Font = new Font("Lucida Console", 8.25f);
			fp.Code = function;
			fp.VerifyRequested += new EventHandler(fp_VerifyRequested);
			fp.FunctionChanged += new EventHandler(fp_FunctionChanged);
			fp.RightClick += new EventHandler(fp_RightClick);
			fp.Dock = DockStyle.Fill;
			// Icons are added to the parser's image list under the keys "error", "verified" and
			// "copy", each at 11×11.
			fp.ImageList = new ImageList();
			fp.ImageList.ImageSize = new Size(11, 11);
			fp.ImageList.Images.Add("error", (Bitmap)(WeldeLin.CustomGrid.Resource1.error));
			fp.ImageList.Images.Add("verified", (Bitmap)(WeldeLin.CustomGrid.Resource1.verified));
			fp.ImageList.Images.Add("copy", (Bitmap)(WeldeLin.CustomGrid.Resource1.copy));
			this.LocationChanged += new EventHandler(FunctionField_LocationChanged);
		}
		#endregion
		#region Paint
		public override void Paint(PaintEventArgs e)
		{
			// Draws Function, not Value; the two match after each FinishEdit.
			e.Graphics.DrawString(this.Function, Font, new SolidBrush(Color.Black), new RectangleF(0,0,Width-8,Height), sf);
		}
		#endregion

		private void FunctionField_LocationChanged(object sender, EventArgs e)
		{
			fp.Location = GetFieldLocation(this);
		}

		public void StartEdit()
		{
			OnStartEdit();
			ShowEditBox(fp);
			fp.Visible = true;
			fp.Focus();
			// Value must be non-null here, or ToString throws.
			fp.Code = Value.ToString();
			this.Editing = true;
		}

		public void FinishEdit()
		{
			this.Editing = false;
			fp.Visible = false;
			// Verification runs before Code, VariableList and Status are copied out.
			fp.VerifyFunction();
			this.Value = fp.Code;
			function = fp.Code;
			variables = fp.VariableList;
			status = fp.Status;
			// groupRedraw comes from the base class; the cell is refreshed only when it is set.
			if(groupRedraw)
			{
				UpdateCell();
			}
			OnEndEdit();
		}

		public bool AutoStartEdit
		{
			set
			{
				_autoStartEdit = value;
			}
			get
			{
				return _autoStartEdit;
			}
		}

		protected override void Dispose(bool disposing)
		{
			fp.Dispose();
			base.Dispose(disposing);
		}

		private void FunctionField_Resize(object sender, EventArgs e)
		{
			UpdateCell();
		}

		private void fp_FunctionChanged(object sender, EventArgs e)
		{
			OnFunctionChanged();
			UpdateCell();
		}

		private void fp_VerifyRequested(object sender, EventArgs e)
		{
			// Closing the edit first means Function, Variables and Status are up to date when
			// VerifyRequested handlers run.
			FinishEdit();
			verified = true;
			OnVerifyRequested();
		}
		public event EventHandler VerifyRequested;
		protected virtual void OnVerifyRequested()
		{
			if(VerifyRequested != null)
				VerifyRequested(this, EventArgs.Empty);
		}
		public event EventHandler RightClick;
		protected virtual void OnRightClick()
		{
			if(RightClick != null)
				RightClick(this, EventArgs.Empty);
		}

		public event EventHandler FunctionChanged;
		protected virtual void OnFunctionChanged()
		{
			if(FunctionChanged != null)
				FunctionChanged(this, EventArgs.Empty);
		}

		private void fp_RightClick(object sender, EventArgs e)
		{
			OnRightClick();
		}

		private void FunctionField_MouseDown(object sender, MouseEventArgs e)
		{
		}
	}
}
