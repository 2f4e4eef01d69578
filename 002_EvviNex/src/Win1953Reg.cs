namespace EvviNex
{
    using Analog.FixInt;
    using WeldeLin;
    using ControlTest;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Diagram window for two registers. The pipes, blocks, elbows, arrows, lines and triangles
    /// draw the signal path, and the check boxes, combo boxes, radio buttons and text boxes edit
    /// bits of the two registers.
    /// </summary>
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
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ComboBox comboBox2;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.CheckBox checkBox2;
        /// <summary>
        /// radioButton1 and radioButton2 sit in the same container, so at most one of them is
        /// checked.
        /// </summary>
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
        /// The two registers edited here. They are supplied by the constructor and shared with the
        /// caller.
        /// </summary>
        private Analog.FixInt.FixWord register1;
        private Analog.FixInt.FixWord register2;

        /// <summary>
        /// Both register arguments are kept by reference, so changes made through this window show
        /// up in the caller's FixWord objects. Pass non-null registers, since the controls edit
        /// their fields.
        /// </summary>
        public Win1953Reg(Analog.FixInt.FixWord register1, Analog.FixInt.FixWord register2)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
