/*
 * Provides a register read/write window over a hashtable of address-to-bytes entries and
 * implements IReadWriteWin. Set Register walks the table in ascending address order, putting a
 * Package in WriteData for each entry and raising WritingData. Go does the same with read packages
 * in ReadData and ReadingData, then stores any returned bytes and lists every register. The
 * transfer itself happens in the event subscribers, which must read or fill the package during the
 * synchronous event call.
 */
using static EvviNex.WindowLayout;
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

    public class Win4x0ReadWrite : System.Windows.Forms.Form, IReadWriteWin
    {
        private System.Windows.Forms.NumericUpDown numAddress;
        /// <summary>
        /// The registers of this window: address (uint) to the bytes last written or read back.
        /// </summary>
        public System.Collections.Hashtable Table
        {
            // Returns the live table, not a copy, so changes a caller makes are what the next
            // write sends.
            get { return trapData; }
            set
            {
                // Setting the table to null makes the next Set Register or Go click fail when
                // Addresses reads its keys.
                trapData = value;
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
        /// Held for Table, given by the constructor that takes a hashtable or through Table.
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

        private BitVector32 registerMask;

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

        System.EventHandler ReadHandler;
        System.EventHandler WriteHandler;
        private bool m_SRAMScanStatus;
        private int[] m_TBAddress;
        private int[] m_BWPAddress;
        private int[] m_BRPAddress;
        private int[] m_ADCAddress;

        public Win4x0ReadWrite()
        {
            InitializeComponent();
            trapData = new System.Collections.Hashtable();
        }

        /// <summary>
        /// The hashtable is kept by reference, so reads from Go update the caller's table and edits
        /// the caller makes appear in later writes.
        /// </summary>
        public Win4x0ReadWrite(System.Collections.Hashtable trapdata)
        {
            InitializeComponent();
            trapData = trapdata;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// The Click handlers are attached after all the Place calls because btnSetRegister and
        /// btnGo are null until their own calls run. Set Register writes the table and Go reads it.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            Place(this.numAddress = new System.Windows.Forms.NumericUpDown(), this, "numAddress", 8, 64, 120, 20, null);
            Place(this.ValueList = new System.Windows.Forms.ListBox(), this, "ValueList", 8, 356, 420, 95, null);
            Place(this.lblAddress = new System.Windows.Forms.Label(), this, "lblAddress", 448, 64, 120, 16, "Address");
            Place(this.updnWait = new System.Windows.Forms.NumericUpDown(), this, "updnWait", 668, 64, 120, 20, null);
            Place(this.btnReadWriteScan = new System.Windows.Forms.Button(), this, "btnReadWriteScan", 8, 90, 120, 23, "Read/Write Scan");
            Place(this.lblWait = new System.Windows.Forms.Label(), this, "lblWait", 228, 90, 120, 16, "Wait");
            Place(this.updnStop = new System.Windows.Forms.NumericUpDown(), this, "updnStop", 448, 90, 120, 20, null);
            Place(this.lblStop = new System.Windows.Forms.Label(), this, "lblStop", 668, 90, 120, 16, "Stop");
            Place(this.lblStart = new System.Windows.Forms.Label(), this, "lblStart", 8, 116, 120, 16, "Start");
            Place(this.lblCount = new System.Windows.Forms.Label(), this, "lblCount", 228, 116, 120, 16, "Count");
            Place(this.updnCount = new System.Windows.Forms.NumericUpDown(), this, "updnCount", 448, 116, 120, 20, null);
            Place(this.btnGo = new System.Windows.Forms.Button(), this, "btnGo", 668, 116, 120, 23, "Go");
            Place(this.lblToggleBitBlockWait = new System.Windows.Forms.Label(), this, "lblToggleBitBlockWait", 8, 142, 120, 16, "Toggle Bit Block Wait");
            Place(this.lblPDLength = new System.Windows.Forms.Label(), this, "lblPDLength", 228, 142, 120, 16, "PDLength");
            Place(this.lblCTLength = new System.Windows.Forms.Label(), this, "lblCTLength", 448, 142, 120, 16, "CTLength");
            Place(this.lblBitBarrelWrite = new System.Windows.Forms.Label(), this, "lblBitBarrelWrite", 668, 142, 120, 16, "Bit Barrel Write");
            Place(this.lblBitBarrelRead = new System.Windows.Forms.Label(), this, "lblBitBarrelRead", 8, 168, 120, 16, "Bit Barrel Read");
            Place(this.updnStart = new System.Windows.Forms.NumericUpDown(), this, "updnStart", 228, 168, 120, 20, null);
            Place(this.updnGenericWait = new System.Windows.Forms.NumericUpDown(), this, "updnGenericWait", 448, 168, 120, 20, null);
            Place(this.updnPDLength = new System.Windows.Forms.NumericUpDown(), this, "updnPDLength", 668, 168, 120, 20, null);
            Place(this.updnCTLength = new System.Windows.Forms.NumericUpDown(), this, "updnCTLength", 8, 194, 120, 20, null);
            Place(this.updnReleaseTime = new System.Windows.Forms.NumericUpDown(), this, "updnReleaseTime", 228, 194, 120, 20, null);
            Place(this.updnAssertTime = new System.Windows.Forms.NumericUpDown(), this, "updnAssertTime", 448, 194, 120, 20, null);
            Place(this.lblAAFValues = new System.Windows.Forms.Label(), this, "lblAAFValues", 668, 194, 120, 16, "AAFValues");
            Place(this.analogBtnSet = new System.Windows.Forms.Button(), this, "analogBtnSet", 8, 220, 120, 23, "Set");
            Place(this.chkToggleBit = new System.Windows.Forms.CheckBox(), this, "chkToggleBit", 228, 220, 120, 20, "Toggle Bit");
            Place(this.lblPD = new System.Windows.Forms.Label(), this, "lblPD", 448, 220, 120, 16, "PD");
            Place(this.lblValue = new System.Windows.Forms.Label(), this, "lblValue", 668, 220, 120, 16, "Value");
            Place(this.lblCT = new System.Windows.Forms.Label(), this, "lblCT", 8, 246, 120, 16, "CT");
            Place(this.cmboAAFValue1 = new System.Windows.Forms.ComboBox(), this, "cmboAAFValue1", 228, 246, 120, 21, null);
            Place(this.cmboAAFValue2 = new System.Windows.Forms.ComboBox(), this, "cmboAAFValue2", 448, 246, 120, 21, null);
            Place(this.cmboAAFValue3 = new System.Windows.Forms.ComboBox(), this, "cmboAAFValue3", 668, 246, 120, 21, null);
            Place(this.cmboAAFValue4 = new System.Windows.Forms.ComboBox(), this, "cmboAAFValue4", 8, 272, 120, 21, null);
            Place(this.cmboAAFValue5 = new System.Windows.Forms.ComboBox(), this, "cmboAAFValue5", 228, 272, 120, 21, null);
            Place(this.cmbPeakBlockUpd = new System.Windows.Forms.ComboBox(), this, "cmbPeakBlockUpd", 448, 272, 120, 21, null);
            Place(this.btnSetRegister = new System.Windows.Forms.Button(), this, "btnSetRegister", 668, 272, 120, 23, "Set Register");
            Place(this.bitIn = new System.Windows.Forms.Button(), this, "bitIn", 8, 298, 120, 23, "In");
            Place(this.lblBitIn = new System.Windows.Forms.Label(), this, "lblBitIn", 228, 298, 120, 16, "Bit In");
            Place(this.bitOut = new System.Windows.Forms.Button(), this, "bitOut", 448, 298, 120, 23, "Out");
            Place(this.bitOut1 = new System.Windows.Forms.Button(), this, "bitOut1", 668, 298, 120, 23, "Out 1");
            Place(this.lblBitOut = new System.Windows.Forms.Label(), this, "lblBitOut", 8, 324, 120, 16, "Bit Out");
            Place(this.numDelay = new System.Windows.Forms.NumericUpDown(), this, "numDelay", 228, 324, 120, 20, null);
            this.WriteHandler = new System.EventHandler(this.WriteTable);
            this.ReadHandler = new System.EventHandler(this.ReadTable);
            this.btnSetRegister.Click += this.WriteHandler;
            this.btnGo.Click += this.ReadHandler;
            this.ClientSize = new System.Drawing.Size(896, 460);
            this.Name = "Win4x0ReadWrite";
            this.Text = "Win4x0ReadWrite";
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Copies the keys before sorting, so ReadTable can store into trapData while it loops
        /// without breaking the enumeration. ArrayList.Sort uses the default comparer, so the keys
        /// must be mutually comparable; mixing uint with another type throws
        /// InvalidOperationException.
        /// </summary>
        private ArrayList Addresses()
        {
            ArrayList a = new ArrayList(trapData.Keys);
            a.Sort();
            return a;
        }

        /// <summary>
        /// One package per register of Table, in address order, each handed out through WriteData
        /// and WritingData.
        /// </summary>
        private void WriteTable(object sender, EventArgs e)
        {
            // Each key is unboxed to uint, so a key stored as any other type, even int, throws
            // InvalidCastException here.
            foreach (uint address in Addresses())
            {
                // Each address gets a fresh Package, so a handler that kept an earlier package
                // does not see it changed.
                WriteData = new Package(this, null, address);
                // A value that is not a byte[] throws InvalidCastException; a null value is passed
                // on as null.
                WriteData.values = (byte[])trapData[address];
                OnWritingData();
            }
        }

        /// <summary>
        /// One read package per register of Table; the bytes the owner puts in ReadData go into
        /// Table and the value list.
        /// </summary>
        private void ReadTable(object sender, EventArgs e)
        {
            // Cleared first so the list shows only the result of this pass, in address order.
            ValueList.Items.Clear();
            foreach (uint address in Addresses())
            {
                ReadData = new Package(this, null, address);
                ReadData.read = true;
                OnReadingData();
                // Null means nothing was read back, so the old bytes stay in the table and are
                // listed. If the table also held null, BitConverter.ToString throws
                // ArgumentNullException on the next line.
                if (ReadData.values != null)
                    trapData[address] = ReadData.values;
                // Example: address 0x1A holding {0x01, 0xFF} is listed as "0x001A: 01-FF".
                ValueList.Items.Add(string.Format("0x{0:X4}: {1}", address, BitConverter.ToString((byte[])trapData[address])));
            }
        }

        public event EventHandler WritingData;
        protected virtual void OnWritingData()
        {
            // With no subscribers nothing happens, and WriteTable still steps through every
            // address.
            if (WritingData != null)
                WritingData(this, EventArgs.Empty);
        }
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
        public event EventHandler ReadingData;

        private Analog.BaseLib.IC.Package wData;
        private Analog.BaseLib.IC.Package rData;
        protected virtual void OnReadingData()
        {
            if (ReadingData != null)
                ReadingData(this, EventArgs.Empty);
        }
        /// <summary>
        /// A ReadingData handler may replace the package itself; ReadTable reads whatever ReadData
        /// holds after the event returns.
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
