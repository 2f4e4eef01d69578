namespace EvviNex
{
    using Analog.BaseLib;
    using Analog.BaseLib.IC;
    using Analog.FixInt;
    using WeldeLin;
    using System;
    using System.Collections;
    using System.Collections.Specialized;
    using System.ComponentModel;
    using System.Windows.Forms;

    /// <summary>
    /// Register read and write window for the chip. It exposes the package to write and the package
    /// read back through WriteData and ReadData, and raises WritingData and ReadingData so the
    /// owner can carry out the transfer.
    /// </summary>
    public class Win4x0ReadWrite : System.Windows.Forms.Form, IReadWriteWin
    {
        private System.Windows.Forms.NumericUpDown numAddress;
        /// <summary>
        /// Table always returns null, and whatever is assigned is dropped. Callers must not expect
        /// a stored hashtable to come back from it.
        /// </summary>
        public System.Collections.Hashtable Table
        {
            get { return null; }
            set
            {
            }
        }
        private System.Windows.Forms.ListBox ValueList;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.NumericUpDown updnWait;
        private System.Windows.Forms.Button btnReadWriteScan;
        private System.Windows.Forms.Label lblWait;
        private System.Windows.Forms.NumericUpDown updnStop;
        private System.Windows.Forms.Label lblStop;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.NumericUpDown updnCount;
        private System.Windows.Forms.Button btnGo;
        private System.Windows.Forms.Label lblToggleBitBlockWait;
        private System.Windows.Forms.Label lblPDLength;
        private System.Windows.Forms.Label lblCTLength;
        private System.Windows.Forms.Label lblBitBarrelWrite;
        private System.Windows.Forms.Label lblBitBarrelRead;
        private System.Windows.Forms.NumericUpDown updnStart;
        private System.Windows.Forms.NumericUpDown updnGenericWait;
        private System.Windows.Forms.NumericUpDown updnPDLength;
        private System.Windows.Forms.NumericUpDown updnCTLength;
        private System.Windows.Forms.NumericUpDown updnReleaseTime;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown updnAssertTime;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblAAFValues;
        /// <summary>
        /// Kept apart from Table: the constructor that takes a hashtable is the only way this form
        /// is given trap data.
        /// </summary>
        private System.Collections.Hashtable trapData;
        private System.ComponentModel.Container components;

        private System.Windows.Forms.Button analogBtnSet;
        private System.Windows.Forms.CheckBox chkToggleBit;
        private System.Windows.Forms.Label lblPD;
        private System.Windows.Forms.Label lblValue;
        private System.Windows.Forms.Label lblCT;
        private System.Windows.Forms.ComboBox cmboAAFValue1;
        private System.Windows.Forms.ComboBox cmboAAFValue2;
        private System.Windows.Forms.ComboBox cmboAAFValue3;
        private System.Windows.Forms.ComboBox cmboAAFValue4;
        private System.Windows.Forms.ComboBox cmboAAFValue5;
        private System.Windows.Forms.ComboBox cmbPeakBlockUpd;
        private System.Windows.Forms.Button btnSetRegister;
        private System.Collections.ArrayList FilterParameters;

        /// <summary>
        /// Bit mask for register fields. It is split into the static sections declared below.
        /// </summary>
        private BitVector32 registerMask;

        /// <summary>
        /// The sections are static, so every instance carves its mask the same way. Their layout
        /// has to be set up before any registerMask is read through them.
        /// </summary>
        private static BitVector32.Section generic;

        private static BitVector32.Section toggle;

        private static BitVector32.Section slow;

        private System.Windows.Forms.Button bitIn;
        private System.Windows.Forms.Label lblBitIn;

        private System.Windows.Forms.Button bitOut;
        private System.Windows.Forms.Button bitOut1;

        private System.Windows.Forms.Label lblBitOut;

        private System.Windows.Forms.NumericUpDown numDelay;

        private static BitVector32.Section barrel;

        /// <summary>
        /// Handlers kept as fields so the same delegate instances can be attached and later
        /// detached.
        /// </summary>
        System.EventHandler ReadHandler;
        System.EventHandler WriteHandler;
        private bool m_SRAMScanStatus;
        /// <summary>
        /// Address tables for the toggle-bit, barrel-write, barrel-read and ADC groups. Each one is
        /// indexed in step with its controls.
        /// </summary>
        private int[] m_TBAddress;
        private int[] m_BWPAddress;
        private int[] m_BRPAddress;
        private int[] m_ADCAddress;

        public Win4x0ReadWrite()
        {
        }

        public Win4x0ReadWrite(System.Collections.Hashtable trapdata)
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Raised when a write is requested. Handlers should take the package from WriteData.
        /// </summary>
        public event EventHandler WritingData;
        protected virtual void OnWritingData()
        {
        }
        /// <summary>
        /// Package to be sent to the chip. It is set before WritingData fires, and the getter
        /// returns whatever was last assigned.
        /// </summary>
        public Analog.BaseLib.IC.Package WriteData
        {
            get
            {
                return wData;
            }
            set
            {
                wData = value;
            }
        }
        /// <summary>
        /// Raised when a read is requested. Handlers place the result in ReadData.
        /// </summary>
        public event EventHandler ReadingData;

        private Analog.BaseLib.IC.Package wData;
        private Analog.BaseLib.IC.Package rData;
        protected virtual void OnReadingData()
        {
        }
        /// <summary>
        /// Package holding the last values read back. It stays null until something assigns it.
        /// </summary>
        public Analog.BaseLib.IC.Package ReadData
        {
            get
            {
                return rData;
            }
            set
            {
                rData = value;
            }
        }

    }
}
