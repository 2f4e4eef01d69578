/*
 * Declares a WinForms form for a level-detector design view: public spin-text and grid controls, a
 * graph, labels and a combo box, fields for a sample rate, a frequency array and four complex
 * responses, and three events for parameter, time-constant and decay changes. Subscribers to
 * ParametersChanged receive an index alongside the usual sender and arguments.
 */
namespace EvviNex {
    using Analog.ComplexN;
    using WeldeLin;
    using WeldeLin.CustomGrid;
    using WeldeLin.Graphing;
    using ControlTest;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;

    public class LevelDetectorDesignWnd : System.Windows.Forms.Form {
        /// <summary>
        /// Puts an int index before the standard sender and EventArgs pair; OnParametersChanged
        /// takes the same index.
        /// </summary>
        public delegate void LevelDetectorDesignerHandler(int index, object sender, EventArgs e);

        /// <summary>
        /// mySpinText1, mySpinText3 and myDataGrid1 are public fields, so code outside the form can
        /// read and set these controls directly.
        /// </summary>
        public WeldeLin.MySpinText mySpinText1;
        public WeldeLin.MySpinText mySpinText3;
        private WeldeLin.Graphing.Graph graph;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        public WeldeLin.CustomGrid.MyDataGrid myDataGrid1;
        private System.Windows.Forms.Label label3;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label7;
        private double fs;
        /// <summary>
        /// frequencies and response1 to response4 use Analog.ComplexN types: one wArray and four
        /// ComplexArr values held by each form.
        /// </summary>
        private Analog.ComplexN.wArray frequencies;
        private Analog.ComplexN.ComplexArr response1;
        private Analog.ComplexN.ComplexArr response2;
        private Analog.ComplexN.ComplexArr response3;
        private Analog.ComplexN.ComplexArr response4;

        public double FS {
            get {
                return 0d;
            }
            set {
            }
        }

        public LevelDetectorDesignWnd() {
        }

        protected override void Dispose(bool disposing) {
            base.Dispose(disposing);
        }

        public void SetNumberOfBands(long count) {
        }

        public void SetBands(FilterSettings[] fsettings) {
        }

        public event LevelDetectorDesignerHandler ParametersChanged;
        protected virtual void OnParametersChanged(int index) {
        }

        public event System.EventHandler TimeConstantChanged;
        protected virtual void OnTimeConstantChanged() {
        }

        public event System.EventHandler DecayChanged;
        protected virtual void OnDecayChanged() {
        }
    }
}
