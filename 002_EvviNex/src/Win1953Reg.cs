/*
 * Builds a register window with a row of pipe, block, elbow, Trianlge3D, arrow and line pieces,
 * two group boxes of check boxes, combo boxes and radio buttons, and two FixWord registers tied to
 * two text boxes. Register values reach the window only through the BindDataString calls that the
 * constructor makes. Each control is created inline and passed to Place from the statically
 * imported WindowLayout, along with its parent, a name, four numbers and an optional caption.
 */
using static EvviNex.WindowLayout;
namespace EvviNex
{
    using Analog.FixInt;
    using WeldeLin;
    using ControlTest;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class Win1953Reg : System.Windows.Forms.Form
    {
        private WeldeLin.Pipe3D pipe1;
        private WeldeLin.Block3D block1;
        private WeldeLin.Pipe3D pipe2;
        private WeldeLin.Pipe3D pipe3;
        private WeldeLin.Block3D block2;
        private WeldeLin.Block3D block3;
        private WeldeLin.Block3D block4;
        private WeldeLin.Pipe3D pipe4;
        private WeldeLin.Elbow3D elbow1;
        private WeldeLin.Pipe3D pipe5;
        private WeldeLin.Elbow3D elbow2;
        private WeldeLin.Pipe3D pipe6;
        private WeldeLin.Pipe3D pipe7;
        /// <summary>
        /// txtValue1 is handed to register1.BindDataString and txtValue2 to
        /// register2.BindDataString, both in the constructor.
        /// </summary>
        private System.Windows.Forms.TextBox txtValue1;
        private System.Windows.Forms.TextBox txtValue2;
        private WeldeLin.Pipe3D pipe8;
        private ControlTest.Trianlge3D triangle1;
        private WeldeLin.Pipe3D pipe9;
        private WeldeLin.Arrow arrow1;
        private WeldeLin.Line line1;
        private WeldeLin.Arrow arrow2;
        private WeldeLin.Line line2;
        private WeldeLin.Arrow arrow3;
        private WeldeLin.Line line3;
        private WeldeLin.Pipe3D pipe10;
        private WeldeLin.Arrow arrow4;
        private WeldeLin.Line line4;
        private WeldeLin.Line line5;
        private WeldeLin.Line line6;
        private WeldeLin.Arrow arrow5;
        private WeldeLin.Pipe3D pipe11;
        private ControlTest.Trianlge3D triangle2;
        private WeldeLin.Pipe3D pipe12;
        private ControlTest.Trianlge3D triangle3;
        private WeldeLin.Pipe3D pipe13;
        /// <summary>
        /// The controls inside groupBox1 and groupBox2 are placed with the group box, not the form,
        /// as their parent.
        /// </summary>
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.ComboBox comboBox7;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.CheckBox checkBox4;
        private System.Windows.Forms.ComboBox comboBox8;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private WeldeLin.Pipe3D pipe14;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private WeldeLin.Pipe3D pipe15;
        private WeldeLin.Pipe3D pipe16;
        private System.Windows.Forms.Label label22;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Set once by the constructor from its two arguments.
        /// </summary>
        private Analog.FixInt.FixWord register1;
        private Analog.FixInt.FixWord register2;

        /// <summary>
        /// Order matters: txtValue1 and txtValue2 are null until InitializeComponent creates them,
        /// so binding first would hand BindDataString null text boxes.
        /// </summary>
        public Win1953Reg(Analog.FixInt.FixWord register1, Analog.FixInt.FixWord register2)
        {
            // this. is needed because the parameters shadow the fields of the same name.
            this.register1 = register1;
            this.register2 = register2;
            InitializeComponent();
            // register1 here is the parameter, the same object just stored in the field.
            register1.BindDataString(txtValue1);
            register2.BindDataString(txtValue2);
        }

        /// <summary>
        /// Only the Form base class's disposal runs; this override adds no cleanup of its own.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// SuspendLayout holds layout while the controls are added, and ResumeLayout(false) lifts
        /// it without forcing an immediate layout pass. Each group box is placed before its
        /// children because their Place calls pass this.groupBox1 or this.groupBox2, which stays
        /// null until the group box's own call assigns it. AutoScroll makes the form scroll when
        /// its controls reach past the 896 by 350 client area.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            Place(this.pipe1 = new WeldeLin.Pipe3D(), this, "pipe1", 8, 24, 40, 8, null);
            Place(this.block1 = new WeldeLin.Block3D(), this, "block1", 52, 8, 48, 40, null);
            Place(this.pipe2 = new WeldeLin.Pipe3D(), this, "pipe2", 104, 24, 40, 8, null);
            Place(this.pipe3 = new WeldeLin.Pipe3D(), this, "pipe3", 148, 24, 40, 8, null);
            Place(this.block2 = new WeldeLin.Block3D(), this, "block2", 192, 8, 48, 40, null);
            Place(this.block3 = new WeldeLin.Block3D(), this, "block3", 244, 8, 48, 40, null);
            Place(this.block4 = new WeldeLin.Block3D(), this, "block4", 296, 8, 48, 40, null);
            Place(this.pipe4 = new WeldeLin.Pipe3D(), this, "pipe4", 348, 24, 40, 8, null);
            Place(this.elbow1 = new WeldeLin.Elbow3D(), this, "elbow1", 392, 20, 16, 16, null);
            Place(this.pipe5 = new WeldeLin.Pipe3D(), this, "pipe5", 412, 24, 40, 8, null);
            Place(this.elbow2 = new WeldeLin.Elbow3D(), this, "elbow2", 456, 20, 16, 16, null);
            Place(this.pipe6 = new WeldeLin.Pipe3D(), this, "pipe6", 476, 24, 40, 8, null);
            Place(this.pipe7 = new WeldeLin.Pipe3D(), this, "pipe7", 520, 24, 40, 8, null);
            Place(this.pipe8 = new WeldeLin.Pipe3D(), this, "pipe8", 564, 24, 40, 8, null);
            Place(this.triangle1 = new ControlTest.Trianlge3D(), this, "triangle1", 608, 16, 24, 24, null);
            Place(this.pipe9 = new WeldeLin.Pipe3D(), this, "pipe9", 636, 24, 40, 8, null);
            Place(this.arrow1 = new WeldeLin.Arrow(), this, "arrow1", 680, 20, 16, 16, null);
            Place(this.line1 = new WeldeLin.Line(), this, "line1", 700, 26, 40, 4, null);
            Place(this.arrow2 = new WeldeLin.Arrow(), this, "arrow2", 744, 20, 16, 16, null);
            Place(this.line2 = new WeldeLin.Line(), this, "line2", 764, 26, 40, 4, null);
            Place(this.arrow3 = new WeldeLin.Arrow(), this, "arrow3", 808, 20, 16, 16, null);
            Place(this.line3 = new WeldeLin.Line(), this, "line3", 828, 26, 40, 4, null);
            Place(this.pipe10 = new WeldeLin.Pipe3D(), this, "pipe10", 8, 72, 40, 8, null);
            Place(this.arrow4 = new WeldeLin.Arrow(), this, "arrow4", 52, 68, 16, 16, null);
            Place(this.line4 = new WeldeLin.Line(), this, "line4", 72, 74, 40, 4, null);
            Place(this.line5 = new WeldeLin.Line(), this, "line5", 116, 74, 40, 4, null);
            Place(this.line6 = new WeldeLin.Line(), this, "line6", 160, 74, 40, 4, null);
            Place(this.arrow5 = new WeldeLin.Arrow(), this, "arrow5", 204, 68, 16, 16, null);
            Place(this.pipe11 = new WeldeLin.Pipe3D(), this, "pipe11", 224, 72, 40, 8, null);
            Place(this.triangle2 = new ControlTest.Trianlge3D(), this, "triangle2", 268, 64, 24, 24, null);
            Place(this.pipe12 = new WeldeLin.Pipe3D(), this, "pipe12", 296, 72, 40, 8, null);
            Place(this.triangle3 = new ControlTest.Trianlge3D(), this, "triangle3", 340, 64, 24, 24, null);
            Place(this.pipe13 = new WeldeLin.Pipe3D(), this, "pipe13", 368, 72, 40, 8, null);
            Place(this.pipe14 = new WeldeLin.Pipe3D(), this, "pipe14", 412, 72, 40, 8, null);
            Place(this.pipe15 = new WeldeLin.Pipe3D(), this, "pipe15", 456, 72, 40, 8, null);
            Place(this.pipe16 = new WeldeLin.Pipe3D(), this, "pipe16", 500, 72, 40, 8, null);
            Place(this.txtValue1 = new System.Windows.Forms.TextBox(), this, "txtValue1", 8, 112, 120, 20, null);
            Place(this.txtValue2 = new System.Windows.Forms.TextBox(), this, "txtValue2", 228, 112, 120, 20, null);
            Place(this.groupBox1 = new System.Windows.Forms.GroupBox(), this, "groupBox1", 8, 146, 212, 196, null);
            Place(this.checkBox1 = new System.Windows.Forms.CheckBox(), this.groupBox1, "checkBox1", 8, 20, 180, 20, null);
            Place(this.comboBox1 = new System.Windows.Forms.ComboBox(), this.groupBox1, "comboBox1", 8, 44, 180, 21, null);
            Place(this.comboBox2 = new System.Windows.Forms.ComboBox(), this.groupBox1, "comboBox2", 8, 68, 180, 21, null);
            Place(this.comboBox3 = new System.Windows.Forms.ComboBox(), this.groupBox1, "comboBox3", 8, 92, 180, 21, null);
            Place(this.checkBox2 = new System.Windows.Forms.CheckBox(), this.groupBox1, "checkBox2", 8, 116, 180, 20, null);
            Place(this.radioButton1 = new System.Windows.Forms.RadioButton(), this.groupBox1, "radioButton1", 8, 140, 180, 20, null);
            Place(this.radioButton2 = new System.Windows.Forms.RadioButton(), this.groupBox1, "radioButton2", 8, 164, 180, 20, null);
            Place(this.groupBox2 = new System.Windows.Forms.GroupBox(), this, "groupBox2", 228, 146, 212, 196, null);
            Place(this.comboBox4 = new System.Windows.Forms.ComboBox(), this.groupBox2, "comboBox4", 8, 20, 180, 21, null);
            Place(this.comboBox5 = new System.Windows.Forms.ComboBox(), this.groupBox2, "comboBox5", 8, 44, 180, 21, null);
            Place(this.comboBox6 = new System.Windows.Forms.ComboBox(), this.groupBox2, "comboBox6", 8, 68, 180, 21, null);
            Place(this.comboBox7 = new System.Windows.Forms.ComboBox(), this.groupBox2, "comboBox7", 8, 92, 180, 21, null);
            Place(this.checkBox3 = new System.Windows.Forms.CheckBox(), this.groupBox2, "checkBox3", 8, 116, 180, 20, null);
            Place(this.checkBox4 = new System.Windows.Forms.CheckBox(), this.groupBox2, "checkBox4", 8, 140, 180, 20, null);
            Place(this.comboBox8 = new System.Windows.Forms.ComboBox(), this.groupBox2, "comboBox8", 8, 164, 180, 21, null);
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(896, 350);
            this.Name = "Win1953Reg";
            this.Text = "Win1953Reg";
            this.ResumeLayout(false);
        }
    }
}
