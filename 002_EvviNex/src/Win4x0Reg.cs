/*
 * Builds a scrolling register form. InitializeComponent creates every control inline and passes it
 * to the statically imported Place helper, along with a parent, a name, four numbers and an
 * optional caption. It then loads twelve picture box images from the form's embedded resources.
 * The diagram pieces come first, then the input controls placed on the form, then the captioned
 * group boxes, each placed before the controls that name it as parent. The nine-register
 * constructor builds the controls and then keeps its first register in coreReg; the parameterless
 * constructor only builds the controls.
 */
using static EvviNex.WindowLayout;
namespace EvviNex
{
    using Analog.BaseLib;
    using Analog.BaseLib.IC;
    using Analog.FixInt;
    using WeldeLin;
    using ControlTest;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class Win4x0Reg : System.Windows.Forms.Form
    {
        private System.ComponentModel.Container components;
        private System.Windows.Forms.CheckBox chkDig3RFEnable;
        private System.Windows.Forms.CheckBox chkDig2UServerN;
        private System.Windows.Forms.CheckBox chkDig1UServerN;
        private System.Windows.Forms.CheckBox chkDig0Byte;
        private System.Windows.Forms.CheckBox chkDig0SImux1;
        private System.Windows.Forms.ComboBox cmboDigPMux;
        private System.Windows.Forms.ComboBox cmboDigSMux;
        private System.Windows.Forms.TextBox txtSRAMAddress;
        private System.Windows.Forms.NumericUpDown numSRAMData;
        private System.Windows.Forms.TextBox txtSRAMTag;
        private System.Windows.Forms.GroupBox grpSlos;
        /// <summary>
        /// chkSlos7, chkSlos6 and chkSlos5, together with chkSlos4 and chkSlos1 declared further
        /// down, are the five children of grpSlos, in that order.
        /// </summary>
        private System.Windows.Forms.CheckBox chkSlos7;
        private System.Windows.Forms.CheckBox chkSlos6;
        private System.Windows.Forms.CheckBox chkSlos5;
        private System.Windows.Forms.ComboBox cmboDigADCcfg;
        private System.Windows.Forms.ComboBox cmboIqsynthpd;
        private System.Windows.Forms.ComboBox cmboIChpMux;
        private System.Windows.Forms.ComboBox cmboIdiv2;
        private System.Windows.Forms.TextBox txtPD;
        private System.Windows.Forms.TextBox txtCT;
        private System.Windows.Forms.ComboBox cmboVsupMd;
        private System.Windows.Forms.TextBox txtFreeze1;
        private System.Windows.Forms.Label lblPD;
        private System.Windows.Forms.Label lblCT;
        /// <summary>
        /// The Block3D, Pipe3D, Elbow3D, Arrow, Line and Trianlge3D fields are the diagram pieces;
        /// InitializeComponent places them first, all with the form as parent.
        /// </summary>
        private WeldeLin.Block3D block1;
        private WeldeLin.Pipe3D pipe1;
        private WeldeLin.Pipe3D pipe2;
        private WeldeLin.Pipe3D pipe3;
        private WeldeLin.Pipe3D pipe4;
        /// <summary>
        /// Parent of chkPeakFilterNumberZero through chkPeakFilterNumberFive and then
        /// updnPeakFilterNumber. The similarly named chkPeakFilterZero through chkPeakFilterFive
        /// belong to grpFreeze2AffectFilters instead.
        /// </summary>
        private System.Windows.Forms.GroupBox grpPeakingFilter;
        private WeldeLin.Block3D block2;
        private WeldeLin.Block3D block3;
        private WeldeLin.Pipe3D pipe5;
        private WeldeLin.Pipe3D pipe6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private WeldeLin.Pipe3D pipe7;
        private WeldeLin.Pipe3D pipe8;
        private WeldeLin.Pipe3D pipe9;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private WeldeLin.Pipe3D pipe10;
        private System.Windows.Forms.Label label8;
        private ControlTest.Trianlge3D triangle1;
        private ControlTest.Trianlge3D triangle2;
        private ControlTest.Trianlge3D triangle3;
        private ControlTest.Trianlge3D triangle4;
        private System.Windows.Forms.ComboBox cmboPDClkPhase;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        /// <summary>
        /// Holds rdoSatTrapZero01 to rdoSatTrapThree01. Radio buttons that share a parent act as
        /// one choice, so checking one clears the others; each set of four has its own group box,
        /// so the sets never clear each other.
        /// </summary>
        private System.Windows.Forms.GroupBox grpSatTrap01;
        private System.Windows.Forms.RadioButton rdoSatTrapZero01;
        private System.Windows.Forms.RadioButton rdoSatTrapOne01;
        private System.Windows.Forms.RadioButton rdoSatTrapTwo01;
        private System.Windows.Forms.RadioButton rdoSatTrapThree01;
        /// <summary>
        /// Holds rdoSatTrapZero23 to rdoSatTrapThree23. cmboControlTrapCurrent and
        /// lblControlTrapCurrent, declared among them, are placed on the form itself.
        /// </summary>
        private System.Windows.Forms.GroupBox grpSatTrap23;
        private System.Windows.Forms.RadioButton rdoSatTrapZero23;
        private System.Windows.Forms.RadioButton rdoSatTrapOne23;
        private System.Windows.Forms.ComboBox cmboControlTrapCurrent;
        private System.Windows.Forms.Label lblControlTrapCurrent;
        private System.Windows.Forms.RadioButton rdoSatTrapTwo23;
        private System.Windows.Forms.RadioButton rdoSatTrapThree23;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox grpRfILPFPowerDown;
        private System.Windows.Forms.GroupBox grpPreselPower;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        /// <summary>
        /// picture1 through picture12 are placed among the diagram pieces and get their images only
        /// at the end of InitializeComponent.
        /// </summary>
        private System.Windows.Forms.PictureBox picture1;
        private System.Windows.Forms.PictureBox picture2;
        private System.Windows.Forms.PictureBox picture3;
        private System.Windows.Forms.PictureBox picture4;
        private System.Windows.Forms.PictureBox picture5;
        private System.Windows.Forms.PictureBox picture6;
        private System.Windows.Forms.PictureBox picture7;
        private System.Windows.Forms.PictureBox picture8;
        private System.Windows.Forms.GroupBox grpMixerPower;
        private System.Windows.Forms.GroupBox grpTunePLLPower;
        private System.Windows.Forms.GroupBox grpIfPkPower;
        private System.Windows.Forms.PictureBox picture9;
        private System.Windows.Forms.PictureBox picture10;
        private System.Windows.Forms.GroupBox grpIfAAFPower;
        private System.Windows.Forms.PictureBox picture11;
        private System.Windows.Forms.PictureBox picture12;
        private WeldeLin.Block3D block4;
        private System.Windows.Forms.Label label19;
        private WeldeLin.Pipe3D pipe11;
        private System.Windows.Forms.ComboBox cmboIqoffset;
        /// <summary>
        /// rdoSatTrapZero41 to rdoSatTrapThree41 go into grpClockOffset rather than a SatTrap group
        /// box, so they form one choice there. cmboIqoffset and cmboOffsetBin, declared among them,
        /// are placed on the form.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoSatTrapZero41;
        private System.Windows.Forms.RadioButton rdoSatTrapOne41;
        private System.Windows.Forms.ComboBox cmboOffsetBin;
        private System.Windows.Forms.RadioButton rdoSatTrapTwo41;
        private System.Windows.Forms.RadioButton rdoSatTrapThree41;
        private WeldeLin.Block3D block5;
        /// <summary>
        /// Parent of chkPeakFilterZero through chkPeakFilterFive, in that order.
        /// </summary>
        private System.Windows.Forms.GroupBox grpFreeze2AffectFilters;
        private System.Windows.Forms.CheckBox chkPeakFilterZero;
        private System.Windows.Forms.CheckBox chkPeakFilterOne;
        private System.Windows.Forms.CheckBox chkPeakFilterTwo;
        private System.Windows.Forms.CheckBox chkPeakFilterThree;
        private WeldeLin.Block3D block6;
        private System.Windows.Forms.CheckBox chkPeakFilterFour;
        private System.Windows.Forms.CheckBox chkPeakFilterFive;
        private System.Windows.Forms.CheckBox chkPeakFilterNumberZero;
        private System.Windows.Forms.CheckBox chkPeakFilterNumberOne;
        private System.Windows.Forms.CheckBox chkPeakFilterNumberTwo;
        private System.Windows.Forms.CheckBox chkPeakFilterNumberThree;
        private System.Windows.Forms.CheckBox chkPeakFilterNumberFour;
        private System.Windows.Forms.CheckBox chkPeakFilterNumberFive;
        /// <summary>
        /// chkDig1Byte and chkDig3Byte are placed on the form itself, like the other chkDig check
        /// boxes.
        /// </summary>
        private System.Windows.Forms.CheckBox chkDig1Byte;
        private System.Windows.Forms.CheckBox chkDig3Byte;
        private System.Windows.Forms.CheckBox chkSlos4;
        private System.Windows.Forms.CheckBox chkSlos1;
        /// <summary>
        /// Parent of txtFreeze1 and cmboFreeze1Delay; txtFreeze1 is declared far above but is
        /// placed here.
        /// </summary>
        private System.Windows.Forms.GroupBox grpFreeze1AffectFilters;
        private WeldeLin.Block3D block7;
        /// <summary>
        /// chkBit1 through chkBit15 are all placed on the form, each captioned "Bit" followed by
        /// its own number.
        /// </summary>
        private System.Windows.Forms.CheckBox chkBit1;
        private System.Windows.Forms.CheckBox chkBit2;
        private System.Windows.Forms.CheckBox chkBit3;
        private System.Windows.Forms.ComboBox cmboSynthesizerPfd;
        private System.Windows.Forms.ComboBox cmboFreeze1Delay;
        private System.Windows.Forms.Label lblSelect1;
        private System.Windows.Forms.Label lblSelect2;
        /// <summary>
        /// Parent of cmboSynthesizerPfd alone.
        /// </summary>
        private System.Windows.Forms.GroupBox grpSynthesizerPfd;
        private System.Windows.Forms.CheckBox chkBit4;
        private System.Windows.Forms.CheckBox chkBit5;
        private WeldeLin.Block3D block8;
        private System.Windows.Forms.TextBox txtValue1;
        private System.Windows.Forms.TextBox txtValue2;
        private System.Windows.Forms.TextBox txtValue3;
        private System.Windows.Forms.TextBox txtValue4;
        private System.Windows.Forms.CheckBox chkBit6;
        private System.Windows.Forms.CheckBox chkBit7;
        private System.Windows.Forms.CheckBox chkBit8;
        /// <summary>
        /// Placed in grpPeakingFilter after the six number check boxes.
        /// </summary>
        private System.Windows.Forms.NumericUpDown updnPeakFilterNumber;
        private System.Windows.Forms.Label lblSelect3;
        private System.Windows.Forms.Label lblSelect4;
        private System.Windows.Forms.Label lblSelect5;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Label lblReferenceRegisters;
        private WeldeLin.Pipe3D pipe12;
        private WeldeLin.Pipe3D pipe13;
        private WeldeLin.Pipe3D pipe14;
        private WeldeLin.Pipe3D pipe15;
        private System.Windows.Forms.Label lblConfiguration;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label22;
        private WeldeLin.Block3D block9;
        /// <summary>
        /// Parent of rdoSatTrapZero53 to rdoSatTrapThree53, despite their SatTrap names.
        /// </summary>
        private System.Windows.Forms.GroupBox grpSynthADC;
        /// <summary>
        /// Parent of cmboPDClkPhase alone.
        /// </summary>
        private System.Windows.Forms.GroupBox grpClockPhase;
        private WeldeLin.Pipe3D pipe16;
        private WeldeLin.Pipe3D pipe17;
        private WeldeLin.Block3D block10;
        private WeldeLin.Block3D block11;
        private System.Windows.Forms.RadioButton rdoSatTrapZero53;
        private System.Windows.Forms.RadioButton rdoSatTrapOne53;
        private System.Windows.Forms.RadioButton rdoSatTrapTwo53;
        private System.Windows.Forms.RadioButton rdoSatTrapThree53;
        private WeldeLin.Pipe3D pipe18;
        private WeldeLin.Pipe3D pipe19;
        private WeldeLin.Line line1;
        private WeldeLin.Line line2;
        private System.Windows.Forms.CheckBox chkBit9;
        private System.Windows.Forms.CheckBox chkBit10;
        private System.Windows.Forms.CheckBox chkBit11;
        private System.Windows.Forms.CheckBox chkBit12;
        private WeldeLin.Pipe3D pipe20;
        private WeldeLin.Pipe3D pipe21;
        private WeldeLin.Pipe3D pipe22;
        private ControlTest.Trianlge3D triangle5;
        private ControlTest.Trianlge3D triangle6;
        private ControlTest.Trianlge3D triangle7;
        private WeldeLin.Pipe3D pipe23;
        private ControlTest.Trianlge3D triangle8;
        private WeldeLin.Line line3;
        private WeldeLin.Line line4;
        private WeldeLin.Pipe3D pipe24;
        private WeldeLin.Pipe3D pipe25;
        private System.Windows.Forms.GroupBox grpClockOffset;
        private WeldeLin.Elbow3D elbow1;
        private WeldeLin.Arrow arrow1;
        private ControlTest.Trianlge3D triangle9;
        private WeldeLin.Pipe3D pipe26;
        private System.Windows.Forms.CheckBox chkBit13;
        private WeldeLin.Pipe3D pipe27;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private WeldeLin.Pipe3D pipe28;
        private System.Windows.Forms.CheckBox chkBit14;
        private System.Windows.Forms.Label label29;
        private ControlTest.Trianlge3D triangle10;
        private System.Windows.Forms.Label label30;
        private WeldeLin.Pipe3D pipe29;
        private ControlTest.Trianlge3D triangle11;
        private System.Windows.Forms.Label label31;
        private WeldeLin.Pipe3D pipe30;
        private ControlTest.Trianlge3D triangle12;
        private WeldeLin.Pipe3D pipe31;
        private WeldeLin.Elbow3D elbow2;
        private WeldeLin.Pipe3D pipe32;
        private System.Windows.Forms.Label label32;
        private ControlTest.Trianlge3D triangle13;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.CheckBox chkBit15;
        private System.Windows.Forms.Label label34;
        private WeldeLin.Elbow3D elbow3;
        private WeldeLin.Elbow3D elbow4;
        private System.Windows.Forms.GroupBox grpRegisterPower;
        /// <summary>
        /// Set only by the nine-register constructor; after the parameterless constructor it stays
        /// null.
        /// </summary>
        private Analog.FixInt.FixWord coreReg;
        private Analog.FixInt.BoolField enableField;

        public Win4x0Reg()
        {
            InitializeComponent();
        }
        public Win4x0Reg(Analog.FixInt.FixWord CoreReg, FixWord RAMReg, FixWord SO1Reg, FixWord SIReg, FixWord SRCReg, FixWord adcInMuxReg, FixWord PUReg, FixWord UCReg1, FixWord UCReg2)
        {
            // InitializeComponent runs before coreReg is assigned, so nothing it builds can see
            // the register during construction.
            InitializeComponent();
            this.coreReg = CoreReg;
        }
        protected override void Dispose(bool disposing)
        {
            // Only the base Form disposal runs here.
            base.Dispose(disposing);
        }

        /// <summary>
        /// A ComponentResourceManager for this type reads the picture images by keys such as
        /// "picture1.Image". If no resources are embedded for the form, GetObject throws
        /// MissingManifestResourceException; a missing key gives null, and that box shows no image.
        /// The images are assigned after every Place call because each picture field is null until
        /// its own Place call runs, and group boxes come before their children for the same reason.
        /// With AutoScroll on, the form scrolls when its controls reach past the 896 by 640 client
        /// area.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Win4x0Reg));
            this.SuspendLayout();
            Place(this.block1 = new WeldeLin.Block3D(), this, "block1", 8, 8, 48, 40, null);
            Place(this.pipe1 = new WeldeLin.Pipe3D(), this, "pipe1", 60, 24, 40, 8, null);
            Place(this.pipe2 = new WeldeLin.Pipe3D(), this, "pipe2", 104, 24, 40, 8, null);
            Place(this.pipe3 = new WeldeLin.Pipe3D(), this, "pipe3", 148, 24, 40, 8, null);
            Place(this.pipe4 = new WeldeLin.Pipe3D(), this, "pipe4", 192, 24, 40, 8, null);
            Place(this.block2 = new WeldeLin.Block3D(), this, "block2", 236, 8, 48, 40, null);
            Place(this.block3 = new WeldeLin.Block3D(), this, "block3", 288, 8, 48, 40, null);
            Place(this.pipe5 = new WeldeLin.Pipe3D(), this, "pipe5", 340, 24, 40, 8, null);
            Place(this.pipe6 = new WeldeLin.Pipe3D(), this, "pipe6", 384, 24, 40, 8, null);
            Place(this.pipe7 = new WeldeLin.Pipe3D(), this, "pipe7", 428, 24, 40, 8, null);
            Place(this.pipe8 = new WeldeLin.Pipe3D(), this, "pipe8", 472, 24, 40, 8, null);
            Place(this.pipe9 = new WeldeLin.Pipe3D(), this, "pipe9", 516, 24, 40, 8, null);
            Place(this.pipe10 = new WeldeLin.Pipe3D(), this, "pipe10", 560, 24, 40, 8, null);
            Place(this.triangle1 = new ControlTest.Trianlge3D(), this, "triangle1", 604, 16, 24, 24, null);
            Place(this.triangle2 = new ControlTest.Trianlge3D(), this, "triangle2", 632, 16, 24, 24, null);
            Place(this.triangle3 = new ControlTest.Trianlge3D(), this, "triangle3", 660, 16, 24, 24, null);
            Place(this.triangle4 = new ControlTest.Trianlge3D(), this, "triangle4", 688, 16, 24, 24, null);
            Place(this.picture1 = new System.Windows.Forms.PictureBox(), this, "picture1", 716, 16, 24, 24, null);
            Place(this.picture2 = new System.Windows.Forms.PictureBox(), this, "picture2", 744, 16, 24, 24, null);
            Place(this.picture3 = new System.Windows.Forms.PictureBox(), this, "picture3", 772, 16, 24, 24, null);
            Place(this.picture4 = new System.Windows.Forms.PictureBox(), this, "picture4", 800, 16, 24, 24, null);
            Place(this.picture5 = new System.Windows.Forms.PictureBox(), this, "picture5", 828, 16, 24, 24, null);
            Place(this.picture6 = new System.Windows.Forms.PictureBox(), this, "picture6", 856, 16, 24, 24, null);
            Place(this.picture7 = new System.Windows.Forms.PictureBox(), this, "picture7", 8, 64, 24, 24, null);
            Place(this.picture8 = new System.Windows.Forms.PictureBox(), this, "picture8", 36, 64, 24, 24, null);
            Place(this.picture9 = new System.Windows.Forms.PictureBox(), this, "picture9", 64, 64, 24, 24, null);
            Place(this.picture10 = new System.Windows.Forms.PictureBox(), this, "picture10", 92, 64, 24, 24, null);
            Place(this.picture11 = new System.Windows.Forms.PictureBox(), this, "picture11", 120, 64, 24, 24, null);
            Place(this.picture12 = new System.Windows.Forms.PictureBox(), this, "picture12", 148, 64, 24, 24, null);
            Place(this.block4 = new WeldeLin.Block3D(), this, "block4", 176, 56, 48, 40, null);
            Place(this.pipe11 = new WeldeLin.Pipe3D(), this, "pipe11", 228, 72, 40, 8, null);
            Place(this.block5 = new WeldeLin.Block3D(), this, "block5", 272, 56, 48, 40, null);
            Place(this.block6 = new WeldeLin.Block3D(), this, "block6", 324, 56, 48, 40, null);
            Place(this.block7 = new WeldeLin.Block3D(), this, "block7", 376, 56, 48, 40, null);
            Place(this.block8 = new WeldeLin.Block3D(), this, "block8", 428, 56, 48, 40, null);
            Place(this.pipe12 = new WeldeLin.Pipe3D(), this, "pipe12", 480, 72, 40, 8, null);
            Place(this.pipe13 = new WeldeLin.Pipe3D(), this, "pipe13", 524, 72, 40, 8, null);
            Place(this.pipe14 = new WeldeLin.Pipe3D(), this, "pipe14", 568, 72, 40, 8, null);
            Place(this.pipe15 = new WeldeLin.Pipe3D(), this, "pipe15", 612, 72, 40, 8, null);
            Place(this.block9 = new WeldeLin.Block3D(), this, "block9", 656, 56, 48, 40, null);
            Place(this.pipe16 = new WeldeLin.Pipe3D(), this, "pipe16", 708, 72, 40, 8, null);
            Place(this.pipe17 = new WeldeLin.Pipe3D(), this, "pipe17", 752, 72, 40, 8, null);
            Place(this.block10 = new WeldeLin.Block3D(), this, "block10", 796, 56, 48, 40, null);
            Place(this.block11 = new WeldeLin.Block3D(), this, "block11", 8, 104, 48, 40, null);
            Place(this.pipe18 = new WeldeLin.Pipe3D(), this, "pipe18", 60, 120, 40, 8, null);
            Place(this.pipe19 = new WeldeLin.Pipe3D(), this, "pipe19", 104, 120, 40, 8, null);
            Place(this.line1 = new WeldeLin.Line(), this, "line1", 148, 122, 40, 4, null);
            Place(this.line2 = new WeldeLin.Line(), this, "line2", 192, 122, 40, 4, null);
            Place(this.pipe20 = new WeldeLin.Pipe3D(), this, "pipe20", 236, 120, 40, 8, null);
            Place(this.pipe21 = new WeldeLin.Pipe3D(), this, "pipe21", 280, 120, 40, 8, null);
            Place(this.pipe22 = new WeldeLin.Pipe3D(), this, "pipe22", 324, 120, 40, 8, null);
            Place(this.triangle5 = new ControlTest.Trianlge3D(), this, "triangle5", 368, 112, 24, 24, null);
            Place(this.triangle6 = new ControlTest.Trianlge3D(), this, "triangle6", 396, 112, 24, 24, null);
            Place(this.triangle7 = new ControlTest.Trianlge3D(), this, "triangle7", 424, 112, 24, 24, null);
            Place(this.pipe23 = new WeldeLin.Pipe3D(), this, "pipe23", 452, 120, 40, 8, null);
            Place(this.triangle8 = new ControlTest.Trianlge3D(), this, "triangle8", 496, 112, 24, 24, null);
            Place(this.line3 = new WeldeLin.Line(), this, "line3", 524, 122, 40, 4, null);
            Place(this.line4 = new WeldeLin.Line(), this, "line4", 568, 122, 40, 4, null);
            Place(this.pipe24 = new WeldeLin.Pipe3D(), this, "pipe24", 612, 120, 40, 8, null);
            Place(this.pipe25 = new WeldeLin.Pipe3D(), this, "pipe25", 656, 120, 40, 8, null);
            Place(this.elbow1 = new WeldeLin.Elbow3D(), this, "elbow1", 700, 116, 16, 16, null);
            Place(this.arrow1 = new WeldeLin.Arrow(), this, "arrow1", 720, 116, 16, 16, null);
            Place(this.triangle9 = new ControlTest.Trianlge3D(), this, "triangle9", 740, 112, 24, 24, null);
            Place(this.pipe26 = new WeldeLin.Pipe3D(), this, "pipe26", 768, 120, 40, 8, null);
            Place(this.pipe27 = new WeldeLin.Pipe3D(), this, "pipe27", 812, 120, 40, 8, null);
            Place(this.pipe28 = new WeldeLin.Pipe3D(), this, "pipe28", 8, 168, 40, 8, null);
            Place(this.triangle10 = new ControlTest.Trianlge3D(), this, "triangle10", 52, 160, 24, 24, null);
            Place(this.pipe29 = new WeldeLin.Pipe3D(), this, "pipe29", 80, 168, 40, 8, null);
            Place(this.triangle11 = new ControlTest.Trianlge3D(), this, "triangle11", 124, 160, 24, 24, null);
            Place(this.pipe30 = new WeldeLin.Pipe3D(), this, "pipe30", 152, 168, 40, 8, null);
            Place(this.triangle12 = new ControlTest.Trianlge3D(), this, "triangle12", 196, 160, 24, 24, null);
            Place(this.pipe31 = new WeldeLin.Pipe3D(), this, "pipe31", 224, 168, 40, 8, null);
            Place(this.elbow2 = new WeldeLin.Elbow3D(), this, "elbow2", 268, 164, 16, 16, null);
            Place(this.pipe32 = new WeldeLin.Pipe3D(), this, "pipe32", 288, 168, 40, 8, null);
            Place(this.triangle13 = new ControlTest.Trianlge3D(), this, "triangle13", 332, 160, 24, 24, null);
            Place(this.elbow3 = new WeldeLin.Elbow3D(), this, "elbow3", 360, 164, 16, 16, null);
            Place(this.elbow4 = new WeldeLin.Elbow3D(), this, "elbow4", 380, 164, 16, 16, null);
            Place(this.chkDig3RFEnable = new System.Windows.Forms.CheckBox(), this, "chkDig3RFEnable", 8, 208, 120, 20, "Dig 3RFEnable");
            Place(this.chkDig2UServerN = new System.Windows.Forms.CheckBox(), this, "chkDig2UServerN", 228, 208, 120, 20, "Dig 2UServer N");
            Place(this.chkDig1UServerN = new System.Windows.Forms.CheckBox(), this, "chkDig1UServerN", 448, 208, 120, 20, "Dig 1UServer N");
            Place(this.chkDig0Byte = new System.Windows.Forms.CheckBox(), this, "chkDig0Byte", 668, 208, 120, 20, "Dig 0Byte");
            Place(this.chkDig0SImux1 = new System.Windows.Forms.CheckBox(), this, "chkDig0SImux1", 8, 234, 120, 20, "Dig 0SImux 1");
            Place(this.cmboDigPMux = new System.Windows.Forms.ComboBox(), this, "cmboDigPMux", 228, 234, 120, 21, null);
            Place(this.cmboDigSMux = new System.Windows.Forms.ComboBox(), this, "cmboDigSMux", 448, 234, 120, 21, null);
            Place(this.txtSRAMAddress = new System.Windows.Forms.TextBox(), this, "txtSRAMAddress", 668, 234, 120, 20, null);
            Place(this.numSRAMData = new System.Windows.Forms.NumericUpDown(), this, "numSRAMData", 8, 260, 120, 20, null);
            Place(this.txtSRAMTag = new System.Windows.Forms.TextBox(), this, "txtSRAMTag", 228, 260, 120, 20, null);
            Place(this.cmboDigADCcfg = new System.Windows.Forms.ComboBox(), this, "cmboDigADCcfg", 448, 260, 120, 21, null);
            Place(this.cmboIqsynthpd = new System.Windows.Forms.ComboBox(), this, "cmboIqsynthpd", 668, 260, 120, 21, null);
            Place(this.cmboIChpMux = new System.Windows.Forms.ComboBox(), this, "cmboIChpMux", 8, 286, 120, 21, null);
            Place(this.cmboIdiv2 = new System.Windows.Forms.ComboBox(), this, "cmboIdiv2", 228, 286, 120, 21, null);
            Place(this.txtPD = new System.Windows.Forms.TextBox(), this, "txtPD", 448, 286, 120, 20, null);
            Place(this.txtCT = new System.Windows.Forms.TextBox(), this, "txtCT", 668, 286, 120, 20, null);
            Place(this.cmboVsupMd = new System.Windows.Forms.ComboBox(), this, "cmboVsupMd", 8, 312, 120, 21, null);
            Place(this.lblPD = new System.Windows.Forms.Label(), this, "lblPD", 228, 312, 120, 16, "PD");
            Place(this.lblCT = new System.Windows.Forms.Label(), this, "lblCT", 448, 312, 120, 16, "CT");
            Place(this.cmboControlTrapCurrent = new System.Windows.Forms.ComboBox(), this, "cmboControlTrapCurrent", 668, 312, 120, 21, null);
            Place(this.lblControlTrapCurrent = new System.Windows.Forms.Label(), this, "lblControlTrapCurrent", 8, 338, 120, 16, "Control Trap Current");
            Place(this.cmboIqoffset = new System.Windows.Forms.ComboBox(), this, "cmboIqoffset", 228, 338, 120, 21, null);
            Place(this.cmboOffsetBin = new System.Windows.Forms.ComboBox(), this, "cmboOffsetBin", 448, 338, 120, 21, null);
            Place(this.chkDig1Byte = new System.Windows.Forms.CheckBox(), this, "chkDig1Byte", 668, 338, 120, 20, "Dig 1Byte");
            Place(this.chkDig3Byte = new System.Windows.Forms.CheckBox(), this, "chkDig3Byte", 8, 364, 120, 20, "Dig 3Byte");
            Place(this.chkBit1 = new System.Windows.Forms.CheckBox(), this, "chkBit1", 228, 364, 120, 20, "Bit 1");
            Place(this.chkBit2 = new System.Windows.Forms.CheckBox(), this, "chkBit2", 448, 364, 120, 20, "Bit 2");
            Place(this.chkBit3 = new System.Windows.Forms.CheckBox(), this, "chkBit3", 668, 364, 120, 20, "Bit 3");
            Place(this.lblSelect1 = new System.Windows.Forms.Label(), this, "lblSelect1", 8, 390, 120, 16, "Select 1");
            Place(this.lblSelect2 = new System.Windows.Forms.Label(), this, "lblSelect2", 228, 390, 120, 16, "Select 2");
            Place(this.chkBit4 = new System.Windows.Forms.CheckBox(), this, "chkBit4", 448, 390, 120, 20, "Bit 4");
            Place(this.chkBit5 = new System.Windows.Forms.CheckBox(), this, "chkBit5", 668, 390, 120, 20, "Bit 5");
            Place(this.txtValue1 = new System.Windows.Forms.TextBox(), this, "txtValue1", 8, 416, 120, 20, null);
            Place(this.txtValue2 = new System.Windows.Forms.TextBox(), this, "txtValue2", 228, 416, 120, 20, null);
            Place(this.txtValue3 = new System.Windows.Forms.TextBox(), this, "txtValue3", 448, 416, 120, 20, null);
            Place(this.txtValue4 = new System.Windows.Forms.TextBox(), this, "txtValue4", 668, 416, 120, 20, null);
            Place(this.chkBit6 = new System.Windows.Forms.CheckBox(), this, "chkBit6", 8, 442, 120, 20, "Bit 6");
            Place(this.chkBit7 = new System.Windows.Forms.CheckBox(), this, "chkBit7", 228, 442, 120, 20, "Bit 7");
            Place(this.chkBit8 = new System.Windows.Forms.CheckBox(), this, "chkBit8", 448, 442, 120, 20, "Bit 8");
            Place(this.lblSelect3 = new System.Windows.Forms.Label(), this, "lblSelect3", 668, 442, 120, 16, "Select 3");
            Place(this.lblSelect4 = new System.Windows.Forms.Label(), this, "lblSelect4", 8, 468, 120, 16, "Select 4");
            Place(this.lblSelect5 = new System.Windows.Forms.Label(), this, "lblSelect5", 228, 468, 120, 16, "Select 5");
            Place(this.lblValue = new System.Windows.Forms.Label(), this, "lblValue", 448, 468, 120, 16, "Value");
            Place(this.lblReferenceRegisters = new System.Windows.Forms.Label(), this, "lblReferenceRegisters", 668, 468, 120, 16, "Reference Registers");
            Place(this.lblConfiguration = new System.Windows.Forms.Label(), this, "lblConfiguration", 8, 494, 120, 16, "Configuration");
            Place(this.chkBit9 = new System.Windows.Forms.CheckBox(), this, "chkBit9", 228, 494, 120, 20, "Bit 9");
            Place(this.chkBit10 = new System.Windows.Forms.CheckBox(), this, "chkBit10", 448, 494, 120, 20, "Bit 10");
            Place(this.chkBit11 = new System.Windows.Forms.CheckBox(), this, "chkBit11", 668, 494, 120, 20, "Bit 11");
            Place(this.chkBit12 = new System.Windows.Forms.CheckBox(), this, "chkBit12", 8, 520, 120, 20, "Bit 12");
            Place(this.chkBit13 = new System.Windows.Forms.CheckBox(), this, "chkBit13", 228, 520, 120, 20, "Bit 13");
            Place(this.chkBit14 = new System.Windows.Forms.CheckBox(), this, "chkBit14", 448, 520, 120, 20, "Bit 14");
            Place(this.chkBit15 = new System.Windows.Forms.CheckBox(), this, "chkBit15", 668, 520, 120, 20, "Bit 15");
            Place(this.grpSlos = new System.Windows.Forms.GroupBox(), this, "grpSlos", 8, 580, 212, 148, "Slos");
            Place(this.chkSlos7 = new System.Windows.Forms.CheckBox(), this.grpSlos, "chkSlos7", 8, 20, 180, 20, "Slos 7");
            Place(this.chkSlos6 = new System.Windows.Forms.CheckBox(), this.grpSlos, "chkSlos6", 8, 44, 180, 20, "Slos 6");
            Place(this.chkSlos5 = new System.Windows.Forms.CheckBox(), this.grpSlos, "chkSlos5", 8, 68, 180, 20, "Slos 5");
            Place(this.chkSlos4 = new System.Windows.Forms.CheckBox(), this.grpSlos, "chkSlos4", 8, 92, 180, 20, "Slos 4");
            Place(this.chkSlos1 = new System.Windows.Forms.CheckBox(), this.grpSlos, "chkSlos1", 8, 116, 180, 20, "Slos 1");
            Place(this.grpPeakingFilter = new System.Windows.Forms.GroupBox(), this, "grpPeakingFilter", 228, 580, 212, 196, "Peaking Filter");
            Place(this.chkPeakFilterNumberZero = new System.Windows.Forms.CheckBox(), this.grpPeakingFilter, "chkPeakFilterNumberZero", 8, 20, 180, 20, "Peak Filter Number Zero");
            Place(this.chkPeakFilterNumberOne = new System.Windows.Forms.CheckBox(), this.grpPeakingFilter, "chkPeakFilterNumberOne", 8, 44, 180, 20, "Peak Filter Number One");
            Place(this.chkPeakFilterNumberTwo = new System.Windows.Forms.CheckBox(), this.grpPeakingFilter, "chkPeakFilterNumberTwo", 8, 68, 180, 20, "Peak Filter Number Two");
            Place(this.chkPeakFilterNumberThree = new System.Windows.Forms.CheckBox(), this.grpPeakingFilter, "chkPeakFilterNumberThree", 8, 92, 180, 20, "Peak Filter Number Three");
            Place(this.chkPeakFilterNumberFour = new System.Windows.Forms.CheckBox(), this.grpPeakingFilter, "chkPeakFilterNumberFour", 8, 116, 180, 20, "Peak Filter Number Four");
            Place(this.chkPeakFilterNumberFive = new System.Windows.Forms.CheckBox(), this.grpPeakingFilter, "chkPeakFilterNumberFive", 8, 140, 180, 20, "Peak Filter Number Five");
            Place(this.updnPeakFilterNumber = new System.Windows.Forms.NumericUpDown(), this.grpPeakingFilter, "updnPeakFilterNumber", 8, 164, 180, 20, null);
            Place(this.grpSatTrap01 = new System.Windows.Forms.GroupBox(), this, "grpSatTrap01", 448, 580, 212, 124, "Sat Trap 01");
            Place(this.rdoSatTrapZero01 = new System.Windows.Forms.RadioButton(), this.grpSatTrap01, "rdoSatTrapZero01", 8, 20, 180, 20, "Sat Trap Zero 01");
            Place(this.rdoSatTrapOne01 = new System.Windows.Forms.RadioButton(), this.grpSatTrap01, "rdoSatTrapOne01", 8, 44, 180, 20, "Sat Trap One 01");
            Place(this.rdoSatTrapTwo01 = new System.Windows.Forms.RadioButton(), this.grpSatTrap01, "rdoSatTrapTwo01", 8, 68, 180, 20, "Sat Trap Two 01");
            Place(this.rdoSatTrapThree01 = new System.Windows.Forms.RadioButton(), this.grpSatTrap01, "rdoSatTrapThree01", 8, 92, 180, 20, "Sat Trap Three 01");
            Place(this.grpSatTrap23 = new System.Windows.Forms.GroupBox(), this, "grpSatTrap23", 668, 580, 212, 124, "Sat Trap 23");
            Place(this.rdoSatTrapZero23 = new System.Windows.Forms.RadioButton(), this.grpSatTrap23, "rdoSatTrapZero23", 8, 20, 180, 20, "Sat Trap Zero 23");
            Place(this.rdoSatTrapOne23 = new System.Windows.Forms.RadioButton(), this.grpSatTrap23, "rdoSatTrapOne23", 8, 44, 180, 20, "Sat Trap One 23");
            Place(this.rdoSatTrapTwo23 = new System.Windows.Forms.RadioButton(), this.grpSatTrap23, "rdoSatTrapTwo23", 8, 68, 180, 20, "Sat Trap Two 23");
            Place(this.rdoSatTrapThree23 = new System.Windows.Forms.RadioButton(), this.grpSatTrap23, "rdoSatTrapThree23", 8, 92, 180, 20, "Sat Trap Three 23");
            Place(this.grpRfILPFPowerDown = new System.Windows.Forms.GroupBox(), this, "grpRfILPFPowerDown", 8, 784, 212, 28, "Rf ILPFPower Down");
            Place(this.grpPreselPower = new System.Windows.Forms.GroupBox(), this, "grpPreselPower", 228, 784, 212, 28, "Presel Power");
            Place(this.grpMixerPower = new System.Windows.Forms.GroupBox(), this, "grpMixerPower", 448, 784, 212, 28, "Mixer Power");
            Place(this.grpTunePLLPower = new System.Windows.Forms.GroupBox(), this, "grpTunePLLPower", 668, 784, 212, 28, "Tune PLLPower");
            Place(this.grpIfPkPower = new System.Windows.Forms.GroupBox(), this, "grpIfPkPower", 8, 820, 212, 28, "If Pk Power");
            Place(this.grpIfAAFPower = new System.Windows.Forms.GroupBox(), this, "grpIfAAFPower", 228, 820, 212, 28, "If AAFPower");
            Place(this.grpFreeze2AffectFilters = new System.Windows.Forms.GroupBox(), this, "grpFreeze2AffectFilters", 448, 820, 212, 172, "Freeze 2Affect Filters");
            Place(this.chkPeakFilterZero = new System.Windows.Forms.CheckBox(), this.grpFreeze2AffectFilters, "chkPeakFilterZero", 8, 20, 180, 20, "Peak Filter Zero");
            Place(this.chkPeakFilterOne = new System.Windows.Forms.CheckBox(), this.grpFreeze2AffectFilters, "chkPeakFilterOne", 8, 44, 180, 20, "Peak Filter One");
            Place(this.chkPeakFilterTwo = new System.Windows.Forms.CheckBox(), this.grpFreeze2AffectFilters, "chkPeakFilterTwo", 8, 68, 180, 20, "Peak Filter Two");
            Place(this.chkPeakFilterThree = new System.Windows.Forms.CheckBox(), this.grpFreeze2AffectFilters, "chkPeakFilterThree", 8, 92, 180, 20, "Peak Filter Three");
            Place(this.chkPeakFilterFour = new System.Windows.Forms.CheckBox(), this.grpFreeze2AffectFilters, "chkPeakFilterFour", 8, 116, 180, 20, "Peak Filter Four");
            Place(this.chkPeakFilterFive = new System.Windows.Forms.CheckBox(), this.grpFreeze2AffectFilters, "chkPeakFilterFive", 8, 140, 180, 20, "Peak Filter Five");
            Place(this.grpFreeze1AffectFilters = new System.Windows.Forms.GroupBox(), this, "grpFreeze1AffectFilters", 668, 820, 212, 76, "Freeze 1Affect Filters");
            Place(this.txtFreeze1 = new System.Windows.Forms.TextBox(), this.grpFreeze1AffectFilters, "txtFreeze1", 8, 20, 180, 20, null);
            Place(this.cmboFreeze1Delay = new System.Windows.Forms.ComboBox(), this.grpFreeze1AffectFilters, "cmboFreeze1Delay", 8, 44, 180, 21, null);
            Place(this.grpSynthesizerPfd = new System.Windows.Forms.GroupBox(), this, "grpSynthesizerPfd", 8, 1000, 212, 52, "Synthesizer Pfd");
            Place(this.cmboSynthesizerPfd = new System.Windows.Forms.ComboBox(), this.grpSynthesizerPfd, "cmboSynthesizerPfd", 8, 20, 180, 21, null);
            Place(this.grpSynthADC = new System.Windows.Forms.GroupBox(), this, "grpSynthADC", 228, 1000, 212, 124, "Synth ADC");
            Place(this.rdoSatTrapZero53 = new System.Windows.Forms.RadioButton(), this.grpSynthADC, "rdoSatTrapZero53", 8, 20, 180, 20, "Sat Trap Zero 53");
            Place(this.rdoSatTrapOne53 = new System.Windows.Forms.RadioButton(), this.grpSynthADC, "rdoSatTrapOne53", 8, 44, 180, 20, "Sat Trap One 53");
            Place(this.rdoSatTrapTwo53 = new System.Windows.Forms.RadioButton(), this.grpSynthADC, "rdoSatTrapTwo53", 8, 68, 180, 20, "Sat Trap Two 53");
            Place(this.rdoSatTrapThree53 = new System.Windows.Forms.RadioButton(), this.grpSynthADC, "rdoSatTrapThree53", 8, 92, 180, 20, "Sat Trap Three 53");
            Place(this.grpClockPhase = new System.Windows.Forms.GroupBox(), this, "grpClockPhase", 448, 1000, 212, 52, "Clock Phase");
            Place(this.cmboPDClkPhase = new System.Windows.Forms.ComboBox(), this.grpClockPhase, "cmboPDClkPhase", 8, 20, 180, 21, null);
            Place(this.grpClockOffset = new System.Windows.Forms.GroupBox(), this, "grpClockOffset", 668, 1000, 212, 124, "Clock Offset");
            Place(this.rdoSatTrapZero41 = new System.Windows.Forms.RadioButton(), this.grpClockOffset, "rdoSatTrapZero41", 8, 20, 180, 20, "Sat Trap Zero 41");
            Place(this.rdoSatTrapOne41 = new System.Windows.Forms.RadioButton(), this.grpClockOffset, "rdoSatTrapOne41", 8, 44, 180, 20, "Sat Trap One 41");
            Place(this.rdoSatTrapTwo41 = new System.Windows.Forms.RadioButton(), this.grpClockOffset, "rdoSatTrapTwo41", 8, 68, 180, 20, "Sat Trap Two 41");
            Place(this.rdoSatTrapThree41 = new System.Windows.Forms.RadioButton(), this.grpClockOffset, "rdoSatTrapThree41", 8, 92, 180, 20, "Sat Trap Three 41");
            Place(this.grpRegisterPower = new System.Windows.Forms.GroupBox(), this, "grpRegisterPower", 8, 1132, 212, 28, "Register Power");
            this.picture1.Image = ((System.Drawing.Image)(resources.GetObject("picture1.Image")));
            this.picture2.Image = ((System.Drawing.Image)(resources.GetObject("picture2.Image")));
            this.picture3.Image = ((System.Drawing.Image)(resources.GetObject("picture3.Image")));
            this.picture4.Image = ((System.Drawing.Image)(resources.GetObject("picture4.Image")));
            this.picture5.Image = ((System.Drawing.Image)(resources.GetObject("picture5.Image")));
            this.picture6.Image = ((System.Drawing.Image)(resources.GetObject("picture6.Image")));
            this.picture7.Image = ((System.Drawing.Image)(resources.GetObject("picture7.Image")));
            this.picture8.Image = ((System.Drawing.Image)(resources.GetObject("picture8.Image")));
            this.picture9.Image = ((System.Drawing.Image)(resources.GetObject("picture9.Image")));
            this.picture10.Image = ((System.Drawing.Image)(resources.GetObject("picture10.Image")));
            this.picture11.Image = ((System.Drawing.Image)(resources.GetObject("picture11.Image")));
            this.picture12.Image = ((System.Drawing.Image)(resources.GetObject("picture12.Image")));
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(896, 640);
            this.Name = "Win4x0Reg";
            this.Text = "Win4x0Reg";
            this.ResumeLayout(false);
        }
    }
}
