/*
 * Shows seven fixed plant labels, a level indicator and an on/off switch. A change of the switch
 * is passed on as this control's OnOffChanged event, with this control as sender. OnOff and Level
 * read and write the switch and the indicator directly and keep no state of their own.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Analog.BaseLib;
namespace WeldeLin
{
    /// <summary>
    /// Summary description for SingleBandGraph.
    /// </summary>
    public class SingleBandGraph : System.Windows.Forms.UserControl
    {
        private AlphaLabel label15;
        private AlphaLabel label14;
        private AlphaLabel label13;
        private AlphaLabel label12;
        private AlphaLabel label11;
        private AlphaLabel label10;
        private AlphaLabel label1;
        private LevelIndicator levelIndicator1;
        private Switch switch1;
        private AlphaLabel label9;
        private AlphaLabel label8;
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private AlphaLabel label2;
        private AlphaLabel label3;
        private AlphaLabel label4;

        /// <summary>
        /// Backing delegate for OnOffChanged; it is null while nobody listens.
        /// </summary>
        private EventHandler onOffChanged;

        public bool OnOff
        {
            set { switch1.OnOff = value; }
            get { return switch1.OnOff; }
        }

        /// <summary>
        /// Passed straight to levelIndicator1.Value with no clamping here.
        /// </summary>
        public int Level
        {
            get
            {
                return levelIndicator1.Value;
            }
            set
            {
                levelIndicator1.Value = value;
            }
        }


        public SingleBandGraph()
        {
            //
            // Required for Windows Form Designer support
            //


            InitializeComponent();


        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SingleBandGraph));
            this.label15 = new AlphaLabel();
            this.label14 = new AlphaLabel();
            this.label13 = new AlphaLabel();
            this.label12 = new AlphaLabel();
            this.label11 = new AlphaLabel();
            this.label10 = new AlphaLabel();
            this.label1 = new AlphaLabel();
            this.levelIndicator1 = new WeldeLin.LevelIndicator();
            this.switch1 = new WeldeLin.Switch();
            this.label9 = new AlphaLabel();
            this.label8 = new AlphaLabel();
            this.label2 = new AlphaLabel();
            this.label3 = new AlphaLabel();
            this.label4 = new AlphaLabel();
            this.SuspendLayout();
            // 
            // label15
            // 
            this.label15.BallSize = 4;
            this.label15.Location = new System.Drawing.Point(1, 123);
            this.label15.Name = "label15";
            this.label15.OnOff = true;
            this.label15.PlantColor = System.Drawing.Color.Black;
            this.label15.Size = new System.Drawing.Size(264, 17);
            this.label15.Text = "Plant1 : Baffle Diffraction";
            this.label15.TextShow = "Plant1 : Baffle Diffraction ";
            // 
            // label14
            // 
            this.label14.BallSize = 4;
            this.label14.Location = new System.Drawing.Point(1, 105);
            this.label14.Name = "label14";
            this.label14.OnOff = true;
            this.label14.PlantColor = System.Drawing.Color.Black;
            this.label14.Size = new System.Drawing.Size(264, 17);
            this.label14.Text = "Plant2 : Baffle Edge Impedance";
            this.label14.TextShow = "Plant2 : Baffle Edge Impedance ";
            // 
            // label13
            // 
            this.label13.BallSize = 4;
            this.label13.Location = new System.Drawing.Point(1, 86);
            this.label13.Name = "label13";
            this.label13.OnOff = true;
            this.label13.PlantColor = System.Drawing.Color.Black;
            this.label13.Size = new System.Drawing.Size(264, 17);
            this.label13.Text = "Plant3 : Sealed Box FRQ";
            this.label13.TextShow = "Plant3 : Sealed Box FRQ ";
            // 
            // label12
            // 
            this.label12.BallSize = 4;
            this.label12.Location = new System.Drawing.Point(1, 66);
            this.label12.Name = "label12";
            this.label12.OnOff = true;
            this.label12.PlantColor = System.Drawing.Color.Black;
            this.label12.Size = new System.Drawing.Size(264, 17);
            this.label12.Text = "Plant4 : Ported Box FRQ";
            this.label12.TextShow = "Plant4 : Ported Box FRQ ";
            // 
            // label11
            // 
            this.label11.BallSize = 4;
            this.label11.Location = new System.Drawing.Point(1, 47);
            this.label11.Name = "label11";
            this.label11.OnOff = true;
            this.label11.PlantColor = System.Drawing.Color.Black;
            this.label11.Size = new System.Drawing.Size(264, 17);
            this.label11.Text = "Plant5 : Ported Mouth Impedance";
            this.label11.TextShow = "Plant5 : Ported Mouth Impedance ";
            // 
            // label10
            // 
            this.label10.BallSize = 4;
            this.label10.Location = new System.Drawing.Point(1, 28);
            this.label10.Name = "label10";
            this.label10.OnOff = true;
            this.label10.PlantColor = System.Drawing.Color.Black;
            this.label10.Size = new System.Drawing.Size(264, 17);
            this.label10.Text = "Plant6 : Radiation Impedance";
            this.label10.TextShow = "Plant6 : Radiation Impedance ";
            // 
            // label1
            // 
            this.label1.BallSize = 4;
            this.label1.Location = new System.Drawing.Point(1, 9);
            this.label1.Name = "label1";
            this.label1.OnOff = true;
            this.label1.PlantColor = System.Drawing.Color.Black;
            this.label1.Size = new System.Drawing.Size(264, 17);
            this.label1.Text = "Plant7 : Driver Response";
            this.label1.TextShow = "Plant7 : Driver Response ";
            // 
            // levelIndicator1
            // 
            this.levelIndicator1.BackColor = System.Drawing.Color.White;
            this.levelIndicator1.Location = new System.Drawing.Point(346, 21);
            this.levelIndicator1.Name = "levelIndicator1";
            this.levelIndicator1.Size = new System.Drawing.Size(208, 40);
            this.levelIndicator1.TabIndex = 23;
            // 
            // switch1
            // 
            this.switch1.BackColor = System.Drawing.Color.White;
            this.switch1.Location = new System.Drawing.Point(569, 21);
            this.switch1.Name = "switch1";
            this.switch1.OffImage = ((System.Drawing.Image)(resources.GetObject("switch1.OffImage")));
            this.switch1.OnImage = ((System.Drawing.Image)(resources.GetObject("switch1.OnImage")));
            this.switch1.OnOff = false;
            this.switch1.Size = new System.Drawing.Size(48, 24);
            this.switch1.TabIndex = 24;
            this.switch1.OnOffChanged += new System.EventHandler(this.switch1_OnOffChanged);
            // 
            // label9
            // 
            this.label9.BallSize = 4;
            this.label9.Location = new System.Drawing.Point(392, 9);
            this.label9.Name = "label9";
            this.label9.OnOff = false;
            this.label9.PlantColor = System.Drawing.Color.Black;
            this.label9.Size = new System.Drawing.Size(154, 14);
            this.label9.Text = "Box Resonance Level";
            this.label9.TextShow = "Box Resonance Level";
            // 
            // label8
            // 
            this.label8.BallSize = 4;
            this.label8.Location = new System.Drawing.Point(510, 49);
            this.label8.Name = "label8";
            this.label8.OnOff = false;
            this.label8.PlantColor = System.Drawing.Color.Black;
            this.label8.Size = new System.Drawing.Size(32, 14);
            this.label8.Text = "On/Off";
            this.label8.TextShow = "On/Off";
            // 
            // label2
            // 
            this.label2.BallSize = 4;
            this.label2.Location = new System.Drawing.Point(368, 12);
            this.label2.Name = "label2";
            this.label2.OnOff = false;
            this.label2.PlantColor = System.Drawing.Color.Black;
            this.label2.Size = new System.Drawing.Size(32, 14);
            this.label2.Text = "Min";
            this.label2.TextShow = "Min";
            // 
            // label3
            // 
            this.label3.BallSize = 4;
            this.label3.Location = new System.Drawing.Point(520, 12);
            this.label3.Name = "label3";
            this.label3.OnOff = false;
            this.label3.PlantColor = System.Drawing.Color.Black;
            this.label3.Size = new System.Drawing.Size(32, 14);
            this.label3.Text = "Max";
            this.label3.TextShow = "Max";
            // 
            // label4
            // 
            this.label4.BallSize = 4;
            this.label4.Location = new System.Drawing.Point(96, 165);
            this.label4.Name = "label4";
            this.label4.OnOff = false;
            this.label4.PlantColor = System.Drawing.Color.Black;
            this.label4.Size = new System.Drawing.Size(184, 11);
            this.label4.Text = "Plant Analysis";
            this.label4.TextShow = "Plant Analysis";
            // 
            // SingleBandGraph
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(5F, 13F);
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.switch1);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.levelIndicator1);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Name = "SingleBandGraph";
            this.Size = new System.Drawing.Size(631, 177);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public event EventHandler OnOffChanged
        {
            add
            {
                onOffChanged+=value;
            }
            remove
            {
                onOffChanged-=value;
            }
        }


        /// <summary>
        /// Calls all the subscriber functions when data has changed
        /// </summary>
        protected virtual void OnOnOffChanged()
        {
            // The null check keeps an event with no subscribers from throwing.
            if(onOffChanged!=null)
                onOffChanged(this,new EventArgs(  ));
        }
        private void switch1_OnOffChanged(object sender, System.EventArgs e)
        {
            // An exception from a subscriber is shown in a message box instead of escaping into
            // the switch's event.
            try
            {
                OnOnOffChanged();
            }
            catch(Exception ex_)
            {
                ShowError.DebugRelease(ex_);
            }
        }
    }
}
