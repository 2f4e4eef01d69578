/*
 * Defines a serializable FilterSettings value and a compact black panel control holding a toggle
 * switch, a level indicator, a "..." button and a set of labels. The panel keeps no state of its
 * own: OnOff and Level read and write the child switch and indicator directly. User actions leave
 * the control only as events: the switch's change is relayed as OnOffChanged and the button's
 * click as ShowWindow, each sent with this control as sender.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
namespace EvviNex
{
	[Serializable]
	public struct FilterSettings: System.Runtime.Serialization.ISerializable
	{
		private int _filtertypeField;
		private double _qField;
		private double _frequencyField;
		private double _bandwidthField;

		public int FilterType 
		{
			
			get
			{
				return 0;
			}

			set
			{
			}
		}

		public double Q
		{
			
			get
			{
				return 0;
			}

			set
			{
			}
		}

		public double Frequency
		{
			
			get
			{
				return 0;
			}

			set
			{
			}
		}

		public double Bandwidth
		{
			
			get
			{
				return 0;
			}

			set
			{
			}
		}

		

		/// <summary>
		/// Chaining to this() zero-initializes every field of the struct before the body runs,
		/// which satisfies the rule that a struct constructor must leave all fields assigned.
		/// </summary>
		public FilterSettings ( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) : this()
		{
		}

		public void GetObjectData ( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context )
		{
		}

	}
	/// <summary>
	/// Summary description for SingleBandGraphG.
	/// </summary>
	public class SingleBandGraphG : System.Windows.Forms.UserControl
	{
		
		private WeldeLin.AlphaLabel alabel1;
		private WeldeLin.AlphaLabel alabel2;
		private WeldeLin.AlphaLabel bLabel;
		private WeldeLin.AlphaLabel bLabel2;
		private WeldeLin.AlphaLabel cLabel;
		private WeldeLin.AlphaLabel cLabel2;
		private WeldeLin.AlphaLabel dlabel;
		/// <summary>
		/// Public, so a host can also reach the indicator directly instead of going through Level.
		/// </summary>
		public  WeldeLin.LevelIndicator levelIndicator1;
		public  WeldeLin.Switch switch1;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		private WeldeLin.AlphaLabel dLabel2;
		private WeldeLin.AlphaLabel eLabel;
		public WeldeLin.AlphaLabel offLabel;
		public WeldeLin.AlphaLabel onlabel;
		public Button buttonwindow;
		public WeldeLin.AlphaLabel windowlabel;
		private WeldeLin.AlphaLabel eLabel2;

		/// <summary>
		/// Reads and writes switch1.On, so the switch is the only place the on/off state lives.
		/// </summary>
		public bool OnOff
		{
			set
			{
				switch1.On = value;
			}

			get
			{
				return switch1.On;
			}

		}

		public int Level
		{
			set
			{
				levelIndicator1.IndicatorValue = value;
			}

			get
			{
				return levelIndicator1.IndicatorValue;
			}

		}

		/// <summary>
		/// InitializeComponent creates switch1 and levelIndicator1, so OnOff and Level can't be
		/// used before it has run.
		/// </summary>
		public SingleBandGraphG()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.alabel1 = new WeldeLin.AlphaLabel();
			this.alabel2 = new WeldeLin.AlphaLabel();
			this.bLabel = new WeldeLin.AlphaLabel();
			this.bLabel2 = new WeldeLin.AlphaLabel();
			this.cLabel = new WeldeLin.AlphaLabel();
			this.cLabel2 = new WeldeLin.AlphaLabel();
			this.dlabel = new WeldeLin.AlphaLabel();
			this.levelIndicator1 = new WeldeLin.LevelIndicator();
			this.switch1 = new WeldeLin.Switch();
			this.dLabel2 = new WeldeLin.AlphaLabel();
			this.offLabel = new WeldeLin.AlphaLabel();
			this.onlabel = new WeldeLin.AlphaLabel();
			this.buttonwindow = new System.Windows.Forms.Button();
			this.windowlabel = new WeldeLin.AlphaLabel();
			this.eLabel2 = new WeldeLin.AlphaLabel();
			this.SuspendLayout();
			// 
			// alabel1
			// 
			this.alabel1.Angle = 90F;
			this.alabel1.FontColor = System.Drawing.Color.Gold;
			this.alabel1.FontDescent = 3;
			this.alabel1.FontSize = 25.5F;
			this.alabel1.FontType = WeldeLin.AlphaLabel.FontTypes.Normal;
			this.alabel1.Location = new Point(8, 12);
			this.alabel1.Name = "alabel1";
			this.alabel1.Size = new Size(36, 32);
			this.alabel1.TabIndex = 0;
			// 
			// alabel2
			// 
			this.alabel2.Angle = 90F;
			this.alabel2.FontColor = System.Drawing.Color.Gold;
			this.alabel2.FontDescent = 3;
			this.alabel2.FontSize = 25.5F;
			this.alabel2.FontType = WeldeLin.AlphaLabel.FontTypes.Normal;
			this.alabel2.Location = new Point(8, 28);
			this.alabel2.Name = "alabel2";
			this.alabel2.Size = new Size(32, 32);
			this.alabel2.TabIndex = 1;
			// 
			// bLabel
			// 
			this.bLabel.Angle = 90F;
			this.bLabel.FontColor = System.Drawing.Color.Gold;
			this.bLabel.FontDescent = 3;
			this.bLabel.FontSize = 25.5F;
			this.bLabel.FontType = WeldeLin.AlphaLabel.FontTypes.Normal;
			this.bLabel.Location = new Point(28, 60);
			this.bLabel.Name = "bLabel";
			this.bLabel.Size = new Size(28, 32);
			this.bLabel.TabIndex = 4;
			// 
			// bLabel2
			// 
			this.bLabel2.Angle = 90F;
			this.bLabel2.FontColor = System.Drawing.Color.Gold;
			this.bLabel2.FontDescent = 3;
			this.bLabel2.FontSize = 25.5F;
			this.bLabel2.FontType = WeldeLin.AlphaLabel.FontTypes.Normal;
			this.bLabel2.Location = new Point(8, 36);
			this.bLabel2.Name = "bLabel2";
			this.bLabel2.Size = new Size(32, 32);
			this.bLabel2.TabIndex = 5;
			// 
			// cLabel
			// 
			this.cLabel.Angle = 90F;
			this.cLabel.FontColor = System.Drawing.Color.Gold;
			this.cLabel.FontDescent = 3;
			this.cLabel.FontSize = 25.5F;
			this.cLabel.FontType = WeldeLin.AlphaLabel.FontTypes.Normal;
			this.cLabel.Location = new Point(8, 60);
			this.cLabel.Name = "cLabel";
			this.cLabel.Size = new Size(16, 32);
			this.cLabel.TabIndex = 6;
			// 
			// cLabel2
			// 
			this.cLabel2.Angle = 90F;
			this.cLabel2.FontColor = System.Drawing.Color.Gold;
			this.cLabel2.FontDescent = 3;
			this.cLabel2.FontSize = 25.5F;
			this.cLabel2.FontType = WeldeLin.AlphaLabel.FontTypes.Normal;
			this.cLabel2.Location = new Point(8, 80);
			this.cLabel2.Name = "cLabel2";
			this.cLabel2.Size = new Size(35, 28);
			this.cLabel2.TabIndex = 8;
			// 
			// dlabel
			// 
			this.dlabel.Angle = 90F;
			this.dlabel.FontColor = System.Drawing.Color.Gold;
			this.dlabel.FontDescent = 3;
			this.dlabel.FontSize = 25.5F;
			this.dlabel.FontType = WeldeLin.AlphaLabel.FontTypes.Normal;
			this.dlabel.Location = new Point(28, 84);
			this.dlabel.Name = "dlabel";
			this.dlabel.Size = new Size(19, 24);
			this.dlabel.TabIndex = 10;
			// 
			// levelIndicator1
			// 
			this.levelIndicator1.BackColor = System.Drawing.Color.Black;
			this.levelIndicator1.Location = new Point(59, 46);
			this.levelIndicator1.Name = "levelIndicator1";
			this.levelIndicator1.Size = new Size(136, 31);
			this.levelIndicator1.TabIndex = 11;
			this.levelIndicator1.TrackVisible = true;
			// 
			// switch1
			// 
			this.switch1.BackColor = System.Drawing.Color.Black;
			this.switch1.BaseColor = System.Drawing.Color.WhiteSmoke;
			this.switch1.CapBottom = " ";
			this.switch1.CapColor = System.Drawing.Color.WhiteSmoke;
			this.switch1.CapTop = " ";
			this.switch1.Location = new Point(124, 12);
			this.switch1.Name = "switch1";
			this.switch1.On = false;
			this.switch1.Size = new Size(24, 24);
			this.switch1.TabIndex = 12;
			this.switch1.SwitchOnChanged += new System.EventHandler(this.OnOffHandler);
			// 
			// dLabel2
			// 
			this.dLabel2.Angle = 90F;
			this.dLabel2.FontColor = System.Drawing.Color.Gold;
			this.dLabel2.FontDescent = 3;
			this.dLabel2.FontSize = 25.5F;
			this.dLabel2.FontType = WeldeLin.AlphaLabel.FontTypes.Normal;
			this.dLabel2.Location = new Point(8, 88);
			this.dLabel2.Name = "dLabel2";
			this.dLabel2.Size = new Size(35, 24);
			this.dLabel2.TabIndex = 13;
			// 
			// offLabel
			// 
			this.offLabel.Angle = 0F;
			this.offLabel.FontColor = System.Drawing.Color.DimGray;
			this.offLabel.FontDescent = 3;
			this.offLabel.FontSize = 25.5F;
			this.offLabel.FontType = WeldeLin.AlphaLabel.FontTypes.Normal;
			this.offLabel.Location = new Point(92, 12);
			this.offLabel.Name = "offLabel";
			this.offLabel.Size = new Size(31, 25);
			this.offLabel.TabIndex = 45;
			this.offLabel.Text = "OFF";
			// 
			// onlabel
			// 
			this.onlabel.Angle = 0F;
			this.onlabel.FontColor = System.Drawing.Color.ForestGreen;
			this.onlabel.FontDescent = 3;
			this.onlabel.FontSize = 25.5F;
			this.onlabel.FontType = WeldeLin.AlphaLabel.FontTypes.Normal;
			this.onlabel.Location = new Point(93, 24);
			this.onlabel.Name = "onlabel";
			this.onlabel.Size = new Size(30, 32);
			this.onlabel.TabIndex = 44;
			this.onlabel.Text = "ON";
			// 
			// buttonwindow
			// 
			this.buttonwindow.BackColor = System.Drawing.Color.SlateGray;
			this.buttonwindow.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.buttonwindow.ForeColor = System.Drawing.Color.Black;
			this.buttonwindow.Location = new Point(107, 47);
			this.buttonwindow.Name = "buttonwindow";
			this.buttonwindow.Size = new Size(21, 25);
			this.buttonwindow.TabIndex = 46;
			this.buttonwindow.Text = "...";
			this.buttonwindow.UseVisualStyleBackColor = false;
			this.buttonwindow.Click += new System.EventHandler(this.OnWindowHandler);
			// 
			// windowlabel
			// 
			this.windowlabel.Angle = 0F;
			this.windowlabel.FontColor = System.Drawing.Color.DimGray;
			this.windowlabel.FontDescent = 3;
			this.windowlabel.FontSize = 25.5F;
			this.windowlabel.FontType = WeldeLin.AlphaLabel.FontTypes.Normal;
			this.windowlabel.Location = new Point(59, 48);
			this.windowlabel.Name = "windowlabel";
			this.windowlabel.Size = new Size(47, 23);
			this.windowlabel.TabIndex = 47;
			this.windowlabel.Text = "MORE";
			// 
			// eLabel2
			// 
			this.eLabel2.Angle = 90F;
			this.eLabel2.FontColor = System.Drawing.Color.Gold;
			this.eLabel2.FontDescent = 3;
			this.eLabel2.FontSize = 25.5F;
			this.eLabel2.FontType = WeldeLin.AlphaLabel.FontTypes.Normal;
			this.eLabel2.Location = new Point(8, 104);
			this.eLabel2.Name = "eLabel2";
			this.eLabel2.Size = new Size(30, 24);
			this.eLabel2.TabIndex = 48;
			// 
			// SingleBandGraphG
			// 
			this.AutoScaleDimensions = new SizeF(5F, 13F);
			this.BackColor = System.Drawing.Color.Black;
			this.Controls.Add(this.eLabel2);
			this.Controls.Add(this.bLabel);
			this.Controls.Add(this.dLabel2);
			this.Controls.Add(this.cLabel);
			this.Controls.Add(this.bLabel2);
			this.Controls.Add(this.alabel2);
			this.Controls.Add(this.alabel1);
			this.Controls.Add(this.cLabel2);
			this.Controls.Add(this.dlabel);
			this.Controls.Add(this.offLabel);
			this.Controls.Add(this.onlabel);
			this.Controls.Add(this.buttonwindow);
			this.Controls.Add(this.windowlabel);
			this.Controls.Add(this.switch1);
			this.Controls.Add(this.levelIndicator1);
			this.Name = "SingleBandGraphG";
			this.Size = new Size(160, 112);
			this.ResumeLayout(false);
		}
		#endregion

		public event EventHandler OnOffChanged;

		/// <summary>
		/// Wired to switch1.SwitchOnChanged in InitializeComponent; it re-raises the change as this
		/// control's OnOffChanged.
		/// </summary>
		private void OnOffHandler(object sender, EventArgs e)
		{
			OnOnOffChanged();

		}

		protected virtual void OnOnOffChanged()
		{
			// Invokes the delegates. 

			if (OnOffChanged != null)
				OnOffChanged(this, EventArgs.Empty);

		}

		public event EventHandler ShowWindow;

		/// <summary>
		/// Wired to buttonwindow.Click; it forwards the click as ShowWindow for the host to handle.
		/// </summary>
		private void OnWindowHandler(object sender, EventArgs e)
		{
			OnShowWindow();

		}

		protected virtual void OnShowWindow()
		{
			// Invokes the delegates. 

			if (ShowWindow != null)
				ShowWindow(this, EventArgs.Empty);

		}
	}
}
