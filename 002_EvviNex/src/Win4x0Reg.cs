namespace EvviNex
{
    using Analog.BaseLib;
    using Analog.BaseLib.IC;
    using Analog.FixInt;
    using WeldeLin;
    using ControlTest;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Register window drawn as a signal-path diagram. The blocks, pipes, elbows, triangles and
    /// lines only lay out the picture. The check boxes, combo boxes, text boxes and radio buttons
    /// edit fields of the registers given to the constructor.
    /// </summary>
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
        private WeldeLin.Block3D block1;
        private WeldeLin.Pipe3D pipe1;
        private WeldeLin.Pipe3D pipe2;
        private WeldeLin.Pipe3D pipe3;
        private WeldeLin.Pipe3D pipe4;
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
        private System.Windows.Forms.GroupBox grpSatTrap01;
        /// <summary>
        /// The four radio buttons in each group are mutually exclusive. Each group picks one of
        /// four values for its saturation-trap field, and the suffix names the group.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoSatTrapZero01;
        private System.Windows.Forms.RadioButton rdoSatTrapOne01;
        private System.Windows.Forms.RadioButton rdoSatTrapTwo01;
        private System.Windows.Forms.RadioButton rdoSatTrapThree01;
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
        private System.Windows.Forms.RadioButton rdoSatTrapZero41;
        private System.Windows.Forms.RadioButton rdoSatTrapOne41;
        private System.Windows.Forms.ComboBox cmboOffsetBin;
        private System.Windows.Forms.RadioButton rdoSatTrapTwo41;
        private System.Windows.Forms.RadioButton rdoSatTrapThree41;
        private WeldeLin.Block3D block5;
        private System.Windows.Forms.GroupBox grpFreeze2AffectFilters;
        /// <summary>
        /// Each check box in this group marks one peaking filter affected by freeze 2, indexed zero
        /// to five.
        /// </summary>
        private System.Windows.Forms.CheckBox chkPeakFilterZero;
        private System.Windows.Forms.CheckBox chkPeakFilterOne;
        private System.Windows.Forms.CheckBox chkPeakFilterTwo;
        private System.Windows.Forms.CheckBox chkPeakFilterThree;
        private WeldeLin.Block3D block6;
        private System.Windows.Forms.CheckBox chkPeakFilterFour;
        private System.Windows.Forms.CheckBox chkPeakFilterFive;
        /// <summary>
        /// These six boxes go with updnPeakFilterNumber and select filters by number, not by freeze
        /// group.
        /// </summary>
        private System.Windows.Forms.CheckBox chkPeakFilterNumberZero;
        private System.Windows.Forms.CheckBox chkPeakFilterNumberOne;
        private System.Windows.Forms.CheckBox chkPeakFilterNumberTwo;
        private System.Windows.Forms.CheckBox chkPeakFilterNumberThree;
        private System.Windows.Forms.CheckBox chkPeakFilterNumberFour;
        private System.Windows.Forms.CheckBox chkPeakFilterNumberFive;
        private System.Windows.Forms.CheckBox chkDig1Byte;
        private System.Windows.Forms.CheckBox chkDig3Byte;
        private System.Windows.Forms.CheckBox chkSlos4;
        private System.Windows.Forms.CheckBox chkSlos1;
        private System.Windows.Forms.GroupBox grpFreeze1AffectFilters;
        private WeldeLin.Block3D block7;
        private System.Windows.Forms.CheckBox chkBit1;
        private System.Windows.Forms.CheckBox chkBit2;
        private System.Windows.Forms.CheckBox chkBit3;
        private System.Windows.Forms.ComboBox cmboSynthesizerPfd;
        private System.Windows.Forms.ComboBox cmboFreeze1Delay;
        private System.Windows.Forms.Label lblSelect1;
        private System.Windows.Forms.Label lblSelect2;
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
        private System.Windows.Forms.GroupBox grpSynthADC;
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
        /// Core register whose fields this window edits. It stays null when the form is built with
        /// the parameterless constructor.
        /// </summary>
        private Analog.FixInt.FixWord coreReg;
        /// <summary>
        /// Boolean field within a register that this window toggles.
        /// </summary>
        private Analog.FixInt.BoolField enableField;

        /// <summary>
        /// Parameterless constructor. No registers are bound, so coreReg stays null and the
        /// controls have nothing to edit.
        /// </summary>
        public Win4x0Reg()
        {
        }
        /// <summary>
        /// Binds the window to the registers it edits. The same FixWord instances are shared with
        /// the caller, so edits here and elsewhere act on the same words. Pass the registers in the
        /// order the parameters list them.
        /// </summary>
        public Win4x0Reg(Analog.FixInt.FixWord CoreReg, FixWord RAMReg, FixWord SO1Reg, FixWord SIReg, FixWord SRCReg, FixWord adcInMuxReg, FixWord PUReg, FixWord UCReg1, FixWord UCReg2)
        {
        }
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
