using System;
using System.Drawing; 
using System.Windows.Forms;
using System.Runtime.Serialization;

namespace WeldeLin.SurroundSound
{		
	/// <summary>
	/// Listener marker: a circle bitmap drawn centred on Location, with a circular region for hit
	/// tests and a polar position derived from the offset to the control centre.
	/// </summary>
	public class Head
	{
		private System.Drawing.Drawing2D.GraphicsPath gp;
		private Dimensions roomdim;
		private PolarPoint polarlocation;		//location = radius & theta
		private System.Drawing.PointF location;	//x&y relative to screen center
		private System.Drawing.PointF truelocation;//x&y relative to screen center
		private System.Drawing.Size headsize;
		private System.Drawing.Region headregion;	//Region of head
		private System.Drawing.Bitmap headbitmap;	//bitmap to be drawn on the screen
		private bool clicked;		//flag to say if head has been clicked
		private System.Drawing.Size roomsize;	//the size of the calculated room

		///<summary>Create a head class so that I can fit all the variables and methods to go with it</summary>		
		public Head()
		{
		}

		///<summary>Overloaded constructor that includes sizing and initial location</summary>		
		public Head(Size headsize1, PointF XYlocation)
		{
			this.clicked=false;
			this.truelocation=XYlocation;
			// The size is forced square from the width alone, so a passed height is ignored and
			// the circle never becomes an ellipse.
			this.headsize=new Size(headsize1.Width,headsize1.Width);
			this.headbitmap = new System.Drawing.Bitmap(headsize1.Width, headsize1.Width,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			

			gp=new System.Drawing.Drawing2D.GraphicsPath();
			gp.Reset();
			gp.StartFigure();
			//this will draw a circle inside the bitmap which equals the 
			//size of the region it exists in
			Rectangle displayrect=new Rectangle(0,0,headsize1.Width,headsize1.Width);
			gp.AddEllipse(displayrect);
			gp.CloseFigure();
			// The region is built from the same path that DrawHead fills, so the drawn circle and
			// the region share one outline.
			this.HeadRegion=new Region(gp);
		}

		//properties
		///<summary>property to store dimensions object</summary>
		public Dimensions RoomDim
		{
			get{return this.roomdim;}
			set{this.roomdim=value;}
		}
		///<summary>get polar coordinates of head. Don't set the coordinates
		///unless you are dealing with head</summary>
		public PolarPoint PolarLocation
		{
			get { return polarlocation; }
			set { polarlocation = value; }
		}

		///<summary>Property to store near intuitive coordinates</summary>
		public System.Drawing.PointF Location
		{
			get{return this.location;}
			set{this.location=value;}
		}
		///<summary>Property to store actual coordinates (user's x-coordinates)</summary>
		public System.Drawing.PointF TrueLocation
		{
			get{return this.truelocation;}
			set{this.truelocation=value;}
		}
		///<summary>Property for object's size</summary>
		public System.Drawing.Size HeadSize
		{
			get{return this.headsize;}
			set{this.headsize=value;}
		}
		///<summary>Property for the head region</summary>
		public System.Drawing.Region HeadRegion
		{
			get{return this.headregion;}
			set{this.headregion=value;}
		}
		///<summary>Property for the head bitmap</summary>
		public System.Drawing.Bitmap HeadBitmap
		{
			get{return this.headbitmap;}
			set{this.headbitmap=value;}
		}
		///<summary>Property for the state of the head</summary>
		public bool Clicked
		{
			get{return this.clicked;}
			set{this.clicked=value;}
		}

		///<summary>Property to store the size of the room</summary>
		public Size RoomSize
		{
			get{return this.roomsize;}
			set{this.roomsize=value;}
		}

		//methods
		
		
		///<summary>Method that resizes the bitmap when the head size changes</summary>
		public void Resize()
		{
			//This method is called if the headsize or room sizes are changed
			
			this.headbitmap.Dispose();	//remove the old bitmap
			this.HeadRegion.Dispose();	
			this.gp.Dispose();	//remove the old graphics path
			
			// The bitmap takes its height from headsize.Height, but the ellipse below uses the
			// width twice, so a non-square HeadSize leaves an unfilled strip.
			this.headbitmap = new System.Drawing.Bitmap(
				headsize.Width, headsize.Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			//this one doesn't draw a graphics path inside the bitmap
			
			this.gp=new System.Drawing.Drawing2D.GraphicsPath();
			
			gp.Reset();
			gp.StartFigure();
			//this will draw a circle inside the bitmap which equals the 
			//size of the region it exists in
			Rectangle displayrect=new Rectangle(0,0,this.headsize.Width,this.headsize.Width);
			gp.AddEllipse(displayrect);
			gp.CloseFigure();
			this.HeadRegion=new Region(gp);
		}

		///<summary>Method used to draw final head bitmap</summary>
		public void DrawHead(Graphics g)
		{
			// Every call repaints the whole cached bitmap, so state such as colour takes effect on
			// the next paint without calling Resize.
			Graphics gs=Graphics.FromImage(this.headbitmap);

			gs.SmoothingMode= System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			SolidBrush br = new SolidBrush(SourceSelectableCtrl.BaseColor);
			// The square is first cleared to the default control colour so the corners outside the
			// circle do not keep old pixels.
			gs.FillRectangle(new SolidBrush(Control.DefaultBackColor), 
				new Rectangle(0,0,this.headsize.Width,this.headsize.Width));

			gs.FillPath(br,this.gp);
		
			// Location is the centre of the marker, so the top-left corner is offset by half the
			// bitmap size.
			g.DrawImage(this.headbitmap,
                this.Location.X-this.headsize.Width/2, //the x-screen location is the center minus half of the bitmap
                this.Location.Y-this.headsize.Height/2 //the y-screen location is the center minus half of the bitmap
				);
			
			br.Dispose();
			gs.Dispose();
		}
	}

	/// <summary>
	/// Sound source marker, built the same way as Head, plus a letter label and a gain value.
	/// </summary>
	public class Source
	{
		/// These variables are private because you shouldn't access
		/// them(especially the location variable) without going through the
		/// properties. If you as a programmer do not do this, it'll be harder
		/// on you when you find your properties out of sync or changed.
		private System.Drawing.Drawing2D.GraphicsPath gp;
		private System.Drawing.StringFormat s;
		private Dimensions roomdim;
		private PolarPoint polarlocation;		//location = radius & theta
		private System.Drawing.PointF location;	//x&y relative to screen center
		private System.Drawing.PointF truelocation;//x&y relative to screen center
		private System.Drawing.Size sourcesize;
		private System.Drawing.Region sourceregion;	//Region of source
		private System.Drawing.Bitmap sourcebitmap;	//bitmap to be drawn on the screen
		private bool clicked;		//flag to say if source has been clicked
		private System.Drawing.Size roomsize;	//the size of the calculated room
		private double gain;		//gain of the source with respect to the head

		///<summary>Create a source class so that I can fit all the variables and methods to go with it</summary>		
		public Source()
		{
		}

		///<summary>Overloaded constructor that includes sizing and initial location</summary>		
		public Source(Size sourcesize1, PointF XYlocation)
		{
			this.clicked=false;
			this.truelocation=XYlocation;
			// As with Head, the height is replaced by the width so the marker is always square.
			this.sourcesize=new Size(sourcesize1.Width,sourcesize1.Width);
			this.sourcebitmap = new System.Drawing.Bitmap(
				sourcesize1.Width, sourcesize1.Width,
				System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			

			gp=new System.Drawing.Drawing2D.GraphicsPath();
			gp.Reset();
			gp.StartFigure();
			//this will draw a circle inside the bitmap which equals the 
			//size of the region it exists in
			Rectangle displayrect=new Rectangle(0,0,sourcesize1.Width,sourcesize1.Width);
			gp.AddEllipse(displayrect);
			gp.CloseFigure();
			this.SourceRegion=new Region(gp);
		}

		//properties
		///<summary>property to store dimensions object</summary>
		public Dimensions RoomDim
		{
			get{return this.roomdim;}
			set{this.roomdim=value;}
		}
		///<summary>get polar coordinates of source relative to head. Don't set the coordinates
		///unless you are dealing with head</summary>
		public PolarPoint PolarLocation
		{
			get { return polarlocation; }
			set { polarlocation = value; }
		}
		///<summary>Property to store near intuitive coordinates</summary>
		public System.Drawing.PointF Location
		{
			get{return this.location;}
			set{this.location=value;}
		}
		///<summary>Property to store actual coordinates (user's x-coordinates)</summary>
		public System.Drawing.PointF TrueLocation
		{
			get{return this.truelocation;}
			set{this.truelocation=value;}
		}
		///<summary>Property for object's size</summary>
		public System.Drawing.Size SourceSize
		{
			get{return this.sourcesize;}
			set{this.sourcesize=value;}
		}
		///<summary>Property for the source region</summary>
		public System.Drawing.Region SourceRegion
		{
			get{return this.sourceregion;}
			set{this.sourceregion=value;}
		}
		///<summary>Property for the source bitmap</summary>
		public System.Drawing.Bitmap SourceBitmap
		{
			get{return this.sourcebitmap;}
			set{this.sourcebitmap=value;}
		}
		///<summary>Property for the state of the source</summary>
		public bool Clicked
		{
			get{return this.clicked;}
			set{this.clicked=value;}
		}

		///<summary>Property to store the size of the room</summary>
		public Size RoomSize
		{
			get{return this.roomsize;}
			set{this.roomsize=value;}
		}

		///<summary>Property to get and set the gain of the source</summary>
		public double Gain
		{
			get{return this.gain;}
			set{this.gain=value;}
		}

		//methods

		///<summary>Method that resizes the bitmap when the source size changes</summary>
		public void Resize()
		{
			//This method is called if the sourcesize or room sizes are changed
			
			this.sourcebitmap.Dispose();	//remove the old bitmap
			this.SourceRegion.Dispose();	//remove the old region
			this.gp.Dispose();	//remove the old graphics path
			
			this.sourcebitmap = new System.Drawing.Bitmap(
				sourcesize.Width, sourcesize.Height,System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			//this one doesn't draw a graphics path inside the bitmap
			
			this.gp=new System.Drawing.Drawing2D.GraphicsPath();
			
			gp.Reset();
			gp.StartFigure();
			//this will draw a circle inside the bitmap which equals the 
			//size of the region it exists in
			Rectangle displayrect=new Rectangle(0,0,this.sourcesize.Width,this.sourcesize.Width);
			gp.AddEllipse(displayrect);
			gp.CloseFigure();
			this.SourceRegion=new Region(gp);
		}

		///<summary>Method used to draw final source bitmap</summary>
		public void DrawSource(Graphics g,int index)
		{
			Graphics gs=Graphics.FromImage(this.sourcebitmap);

			//this function draws the graphic of the source representation
			gs.SmoothingMode= System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
			SolidBrush br = new SolidBrush(SourceSelectableCtrl.BaseColor);
			
			gs.FillRectangle(new SolidBrush(Control.DefaultBackColor), 
				new Rectangle(0,0,this.sourcesize.Width,this.sourcesize.Width));

			gs.FillPath(br,this.gp);

			// The label is 'A' plus the index, so it follows the position in the list as passed
			// in, not a fixed identity. After the list is re-sorted a source can change letter.
			gs.DrawString(
				System.Convert.ToChar('A'+index).ToString(),
				this.sourceregion.GetBounds(g).Width>16?
				new Font(FontFamily.GenericSansSerif,15):
				new Font(FontFamily.GenericSansSerif,10),
				new SolidBrush(this.Clicked?Color.Black:Color.White),
				new PointF(0,3),StringFormat.GenericTypographic);		
			
			//Draw the image on the big bitmap image and center it within the main image
			g.DrawImage(this.sourcebitmap,
					this.Location.X-this.sourcesize.Width/2, //the x-screen location is the center minus half of the bitmap
					this.Location.Y-this.sourcesize.Height/2//the y-screen location is the center minus half of the bitmap
					);
			br.Dispose();
			gs.Dispose();
		}
	}

	///<summary>Stores polar coordinates</summary>
	public class PolarPoint
	{
		private float radius;
		private double angle;

		///<summary>get or set radius</summary>
		public float Radius { get { return radius; } set { radius = value; } }
		///<summary>get or set angle</summary>
		public double Angle { get { return angle; } set { angle = value; } }

		///<summary>Create a Polar Point</summary>		
		public PolarPoint(float radius1, double angle1)
		{
			this.radius = radius1;
			this.angle = angle1;
		}

		///<summary>Get the actual coordinates as a PointF</summary>
		public PointF GetActualPoint()
		{
			// The angle is in degrees: 2*angle*PI/360 converts it to radians. For example radius
			// 10 at 90 degrees gives about (0, 10). Screen Y grows downward, so positive angles
			// turn clockwise on screen.
			return new PointF((float)(radius * Math.Cos(2 * angle * Math.PI / 360)), (float)(radius * Math.Sin(2 * angle * Math.PI / 360)));
		}

		///<summary>Convert cartesian coordinate points into polar points</summary>
		public static PolarPoint GetPolarPoint(PointF p)
		{
			// The radius is the plain Euclidean length. For example (3, 4) gives 5.
			float radius = (float)(Math.Sqrt(Math.Pow(p.X, 2) + Math.Pow(p.Y, 2)));
			double angle;
			double sina, cosa; 
			// At the origin the radius is 0, so both ratios are NaN and the angle comes out NaN.
			sina = p.Y / radius;			
			cosa = p.X / radius;			
			// Asin alone only covers -90..90. The branch below mirrors the result into the left
			// half-plane when the cosine is negative. For example (-1, 1) gives 45, then 135. (-1,
			// -1) gives -45, then -135. (-1, 0) gives 180. The result lies in (-180, 180].
			angle = Math.Asin(sina) * 180.0 / Math.PI;
			if(cosa<0)
			if (sina > 0) angle = 180-angle;
			else if(sina<0) angle = -(180)-angle;
			else angle = 180;
		
			return new PolarPoint(radius, angle);
			
			
		}
		
		public override string ToString()
		{

			// The angle is shown as a whole number and the radius with two decimals.
			string r= this.angle.ToString("0")+"\u00b0, " + this.radius.ToString("0.00");
			return r;
		}
	}

	/// <summary>
	/// The serialization keys below must stay the same in both directions, or stored data will no
	/// longer load.
	/// </summary>
	[Serializable]
	///<summary>Class that holds room dimensions and the room units (ie Meters, feet, inches, etc)</summary>
	public class Dimensions : ISerializable
	{
		private double l,w;
		private Units roomunits;
		///<summary>get or set length of room in the current room units</summary>
		public double Length 
		{
			get{return l;}
			set{l=value;}
		}
		///<summary>get or set width of room in the current room units</summary>
		public double Width 
		{
			get{return w;}
			set{w=value;}
		}
		///<summary>get or set the units of the room dimensions object</summary>
		public Units RoomUnits
		{
			get{return this.roomunits;}
			set{this.roomunits=value;}
		}
		///<summary>Create a dimensions object by passing it the length width, and 
		///units of the room</summary>
		public Dimensions(double width,double length, Units units)
		{
			this.l=length;
			this.w=width;
			this.roomunits=units;
		}

		#region Serialization stuff
		///<summary>Restore a dimensions object from serialized data</summary>
		public Dimensions(SerializationInfo info, StreamingContext context)
		{ 
			l=info.GetDouble("Length");
			w=info.GetDouble("Width");
			// The units are read back as Int16, so the value stored for RoomUnits must convert to
			// Int16.
			roomunits=(Units)info.GetInt16("RoomUnits");
		}

		///<summary>Store the dimensions object in serialized data</summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Width",w);
			info.AddValue("Length",l);
			info.AddValue("RoomUnits", roomunits);
		}
		#endregion Serialization stuff
	}
}
