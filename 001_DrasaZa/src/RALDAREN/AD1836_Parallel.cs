/*
 * Drivers derived from BaseHWdriver that pack a package's address and values into a BitVector32
 * control word and send it as SPI or I2C bytes. The parallel drivers work in order:
 * DoCommunicationInit enables port I/O and defines the byte sections, ThreadInit (or
 * DoCommunicationInit for AD1871) builds the converter that Write relies on, and then Write sends
 * two or three bytes. The USB driver differs: Cmd and PrintWaitTemp queue bytes in a shared
 * databuffer, and Submit sends them in one FT_Write and empties it. The I2C subclass changes only
 * Cmd, so the rest of the USB write and read path is reused.
 */
#region

using System;
using System.Collections;
using System.Collections.Specialized;
using System.Runtime.InteropServices;
using RALDARENLowLevelComms;
using Analog.BaseLib.Channel;
using Analog.BaseLib.IC;

#endregion

namespace DrasaZa.RALDAREN
{
    /// <summary>
    /// The control word is 16 bits: address in bits 12-15, reserved bits 10-11, value in bits 8-9
    /// and data in bits 0-7. The reserved bits are never assigned, so they stay zero. Reads are not
    /// supported, and both Read overloads return null.
    /// </summary>
    [PartNumber("AD1836")]
    [PartProtocol("SPI")]
    [PCprotocol("Parallel")]
    public class AD1836EB_Parallel : BaseHWdriver
    {
        #region Variable definitions

        /// <summary>
        /// Each CreateSection that is given a previous section starts just above it. A mask of 3
        /// gives a 2-bit section and a mask of 15 gives a 4-bit one.
        /// </summary>
        private static BitVector32.Section dataSection = BitVector32.CreateSection(0xFF);
        private static BitVector32.Section valueSection = BitVector32.CreateSection(3, dataSection);
        private static BitVector32.Section reservedSection = BitVector32.CreateSection(3, valueSection);
        protected static BitVector32.Section address = BitVector32.CreateSection(15, reservedSection);
        private CSmallConverterClass converter;
        protected BitVector32 length;
        private BitVector32 controlWord;

        #endregion

        #region BaseHWdriver implementation

        /// <summary>
        /// byte1 is bits 0-7 and byte0 is bits 8-15 of the control word, so Write sends the high
        /// byte first. Any exception while enabling I/O makes this return false.
        /// </summary>
        public override bool DoCommunicationInit()
        {
            // HW Interface init
            try
            {
                CUtilitiesClass util = new CUtilitiesClass();
                util.AllowIO();

                byte1 = BitVector32.CreateSection(0xFF);
                byte0 = BitVector32.CreateSection(0xFF, byte1);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Write uses the converter, so this must succeed before any Write. The clock, latch and
        /// data positions are 0, 5 and 2 here; AD1852 differs only in the latch position.
        /// </summary>
        public override bool ThreadInit()
        {
            try
            {
                CUtilitiesClass util = new CUtilitiesClass();
                util.AllowIO();

                converter = new CSmallConverterClass();
                converter.SetPortAddress((ushort)portAddress);
                converter.SetCCLKPosition(0);
                converter.SetCLATCHPosition(5);
                converter.SetCDATAPosition(2);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Both register accessors throw unconditionally on this part, so callers must go through
        /// Write instead.
        /// </summary>
        public override byte[] GetControlReg(int registerNum)
        {
            throw (new Exception("Not implemented yet"));
        }

        public override void SetControlReg(int registerNum, params byte[] val)
        {
            throw (new Exception("Not implemented yet"));
        }

        /// <summary>
        /// Example: address 3, values[0] 1 and values[1] 0x40 give 0x3000 | 0x100 | 0x40 = 0x3140,
        /// which is sent as 0x31 and then 0x40. values must hold at least two entries.
        /// </summary>
        public override bool Write(Package pack)
        {
            SetPackPartProtocol(pack);
            // controlWord persists between calls. Every named section is overwritten on each
            // write, so nothing carries over from an earlier package.
            controlWord[address] = (int)pack.address;
            controlWord[valueSection] = (int)pack.values[0];
            controlWord[dataSection] = (int)pack.values[1];

            byte[] sendBytes;
            sendBytes = new byte[] { (byte)controlWord[byte0], (byte)controlWord[byte1] };

            // The converter receives the first array element by reference, together with a count
            // of 2.
            converter.WriteSPI(ref sendBytes[0], 2);
            return true;
        }

        /// <summary>
        /// Each package goes out as its own two-byte transfer, and the result is true however many
        /// packages there are.
        /// </summary>
        public override bool Write(Package[] packs)
        {
            SetPackPartProtocol(packs);
            foreach (Package pack in packs)
            {
                Write(pack);
            }
            return true;
        }

        public override PackageReturn Read(Package pack)
        {
            return null;
        }

        /// <summary>
        /// The individual Read results are discarded, and null is returned.
        /// </summary>
        public override PackageReturn Read(Package[] packs)
        {
            SetPackPartProtocol(packs);
            foreach (Package pack in packs)
            {
                Read(pack);
            }
            return null;
        }

        #endregion
    }

    /// <summary>
    /// Uses the same 16-bit layout and byte order as AD1836, but a latch position of 4.
    /// </summary>
    [PCprotocol("Parallel")]
    [PartNumber("AD1852")]
    [PartProtocol("SPI")]
    public class AD1852_Parallel : BaseHWdriver
    {
        #region Variable definitions

        private CSmallConverterClass converter;
        /// <summary>
        /// Static, so all AD1852 instances write into one shared word.
        /// </summary>
        private static BitVector32 controlWord; 
        private static BitVector32.Section dataSection = BitVector32.CreateSection(0xFF);
        private static BitVector32.Section valueSection = BitVector32.CreateSection(3, dataSection);
        /// <summary>
        /// The inner unnamed 2-bit section reserves bits 10-11, which places the address at bits
        /// 12-15. Nothing ever writes those reserved bits.
        /// </summary>
        private static BitVector32.Section addressSection = BitVector32.CreateSection(15, BitVector32.CreateSection(3, valueSection));

        #endregion

        #region BaseHWdriver Implementation

        public override bool DoCommunicationInit()
        {
            try
            {
                CUtilitiesClass util = new CUtilitiesClass();
                util.AllowIO();

                // As on the AD1836, byte0 is the high byte, which goes first.
                byte1 = BitVector32.CreateSection(0xFF);
                byte0 = BitVector32.CreateSection(0xFF, byte1);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Positions are 0, 4 and 2. Write uses the converter, so this must run before any Write.
        /// </summary>
        public override bool ThreadInit()
        {
            try
            {
                CUtilitiesClass util = new CUtilitiesClass();
                util.AllowIO();

                converter = new CSmallConverterClass();
                converter.SetPortAddress((ushort)portAddress);
                converter.SetCCLKPosition(0);
                converter.SetCLATCHPosition(4);
                converter.SetCDATAPosition(2);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override byte[] GetControlReg(int registerNum)
        {
            throw new Exception("Not implemented yet");
        }

        public override void SetControlReg(int registerNum, params byte[] val)
        {
            throw new Exception("Not implemented yet");
        }

        public override bool Write(Package pack)
        {
            SetPackPartProtocol(pack);

            // Example: address 9, values[0] 2 and values[1] 0x7F give 0x927F, which is sent as
            // 0x92 and then 0x7F.
            controlWord[addressSection] = (int)pack.address;
            controlWord[valueSection] = (int)pack.values[0];
            controlWord[dataSection] = (int)pack.values[1];

            byte[] sendBytes;
            sendBytes = new byte[] { (byte)controlWord[byte0], (byte)controlWord[byte1] };
            converter.WriteSPI(ref sendBytes[0], 2);
            return true;
        }

        public override bool Write(Package[] packs)
        {
            SetPackPartProtocol(packs);
            foreach (Package pack in packs)
            {
                Write(pack);
            }
            return true;
        }

        public override PackageReturn Read(Package pack)
        {
            return null;
        }

        public override PackageReturn Read(Package[] packs)
        {
            SetPackPartProtocol(packs);
            foreach (Package pack in packs)
            {
                Read(pack);
            }
            return null;
        }
        #endregion
    }

    /// <summary>
    /// Note: This interface class needs to support 4-wire communication
    ///		  in order for Loopback to work.
    /// </summary>
    [PartProtocol("SPI")]
    [PCprotocol("Parallel")]
    [PartNumber("AD1871")]
    public class AD1871_Parallel : BaseHWdriver
    {
        #region Variable definitions

        /// <summary>
        /// Created in DoCommunicationInit rather than ThreadInit, and given only the port address.
        /// </summary>
        private CSmallConverterClass converter;
        private BitVector32 controlWord;
        /// <summary>
        /// Unlike the other parts, these sections are per instance and exist only after
        /// DoCommunicationInit has run.
        /// </summary>
        private BitVector32.Section dataSection;
        private BitVector32.Section valueSection;
        private BitVector32.Section readWriteSection;
        private BitVector32.Section addressSection;

        #endregion

        #region BaseHWdriver Implementation

        public override bool DoCommunicationInit()
        {
            try
            {
                converter = new CSmallConverterClass();
                converter.SetPortAddress((ushort)portAddress);
                CUtilitiesClass util = new CUtilitiesClass();
                util.AllowIO();

                // The control word is laid out as on the AD1836, with the read/write bits in
                // place of the reserved ones; byte0 is the high byte, which goes first.
                dataSection = BitVector32.CreateSection(0xFF);
                valueSection = BitVector32.CreateSection(3, dataSection);
                readWriteSection = BitVector32.CreateSection(3, valueSection);
                addressSection = BitVector32.CreateSection(15, readWriteSection);
                byte1 = BitVector32.CreateSection(0xFF);
                byte0 = BitVector32.CreateSection(0xFF, byte1);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override byte[] GetControlReg(int registerNum)
        {
            throw new Exception("Not implemented yet");
        }

        public override void SetControlReg(int registerNum, params byte[] val)
        {
            throw new Exception("Not implemented yet");
        }

        public override bool Write(Package pack)
        {
            SetPackPartProtocol(pack);
            controlWord[addressSection] = (int)pack.address;
            // A read/write field of 0 marks a write. The fields do not overlap, so setting data
            // before value gives the same word.
            controlWord[readWriteSection] = 0;
            controlWord[dataSection] = (int)pack.values[1];
            controlWord[valueSection] = (int)pack.values[0];

            byte[] sendBytes;
            // Example: address 2, values[0] 1 and values[1] 0x10 give 0x2110, which is sent as
            // 0x21 and then 0x10.
            sendBytes = new byte[] { (byte)controlWord[byte0], (byte)controlWord[byte1] };
            converter.WriteSPI(ref sendBytes[0], 2);
            return true;
        }

        public override bool Write(Package[] packs)
        {
            SetPackPartProtocol(packs);
            foreach (Package pack in packs)
            {
                Write(pack);
            }
            return true;
        }

        public override PackageReturn Read(Package pack)
        {
            return null;
        }

        /// <summary>
        /// Returns null without touching the converter or the packages.
        /// </summary>
        public override PackageReturn Read(Package[] packs)
        {
            return null;
        }
        #endregion
    }

    [PartProtocol("SPI")]
    [PCprotocol("Parallel")]
    [PartNumber("AD1938")]
    public class AD1938EB_Parallel : BaseHWdriver
    {
        #region Variable definitions

        /// <summary>
        /// The word is 24 bits: data in bits 0-7, register address in bits 8-15, the read/write
        /// flag at bit 16 and a 7-bit chip field in bits 17-23.
        /// </summary>
        private static BitVector32.Section dataSection = BitVector32.CreateSection(0xFF);
        private static BitVector32.Section addressSection = BitVector32.CreateSection(0xFF, dataSection);
        private static BitVector32.Section readWriteSection = BitVector32.CreateSection(1, addressSection);
        private static BitVector32.Section chipSection = BitVector32.CreateSection(127, readWriteSection);
        private CSmallConverterClass converter;
        private BitVector32 controlWord;

        #endregion

        #region BaseHWdriver Implementation

        /// <summary>
        /// Only enables port I/O. The converter is made in ThreadInit, which must run before Write
        /// or Read.
        /// </summary>
        public override bool DoCommunicationInit()
        {
            {
                try
                {
                    CUtilitiesClass util = new CUtilitiesClass();
                    util.AllowIO();
                    return true;
                }
                catch
                {
                    return false;
                }
            }
        }

        public override bool ThreadInit()
        {
            try
            {
                CUtilitiesClass util = new CUtilitiesClass();
                util.AllowIO();

                converter = new CSmallConverterClass();
                converter.SetPortAddress((ushort)portAddress);
                return true;
            }
            catch
            {
                return false;
            }
        }

        public override byte[] GetControlReg(int registerNum)
        {
            throw new Exception("Not implemented yet");
        }

        public override void SetControlReg(int registerNum, params byte[] val)
        {
            throw new Exception("Not implemented yet");
        }

        public override bool Write(Package pack)
        {
            SetPackPartProtocol(pack);

            // With chip 4 and read/write 0, bits 16-23 equal 0x08. Example: address 0x05 and data
            // 0x3C give 0x08053C.
            controlWord[chipSection] = 4;
            controlWord[readWriteSection] = 0;
            controlWord[addressSection] = (int)pack.address; // register address
            controlWord[dataSection] = (int)pack.values[0];

            byte[] sendBytes;
            // Three bytes are sent, taken from the byte2, byte1 and byte0 sections in that order.
            sendBytes = new byte[] { (byte)controlWord[byte2], (byte)controlWord[byte1], (byte)controlWord[byte0] };
            converter.WriteSPI(ref sendBytes[0], 3);

            return true;
        }

        public override bool Write(Package[] packs)
        {
            SetPackPartProtocol(packs);
            foreach (Package pack in packs)
            {
                Write(pack);
            }
            return true;
        }

        /// <summary>
        /// Setting the flag to 1 changes bits 16-23 to 0x09. Only byte2 and byte1 are sent, and one
        /// byte is clocked back into receiveBytes, which becomes ReturnData.
        /// </summary>
        public override PackageReturn Read(Package pack)
        {
            SetPackPartProtocol(pack);

            controlWord[chipSection] = 4;
            controlWord[readWriteSection] = 1;
            controlWord[addressSection] = (int)pack.address; // register address
            controlWord[dataSection] = (int)pack.values[0];

            byte[] sendBytes = new byte[] { (byte)controlWord[byte2], (byte)controlWord[byte1] };
            byte[] receiveBytes = new byte[] { 0 };
            converter.ReadSPI(ref sendBytes[0], 2, ref receiveBytes[0], 1);

            PackageReturn ret = new PackageReturn();
            ret.ReturnData = receiveBytes;
            return ret;
        }

        /// <summary>
        /// The per-package replies are dropped, and null is returned.
        /// </summary>
        public override PackageReturn Read(Package[] packs)
        {
            SetPackPartProtocol(packs);
            foreach (Package pack in packs)
            {
                Read(pack);
            }
            return null;
        }
        #endregion
    }

    [PartNumber("AD1938")]
    [PCprotocol("USB")]
    [PartProtocol("SPI")]
    public class AD1938EB_USB : BaseHWdriver
    {
        #region Variable definitions

        /// <summary>
        /// Native entry points return a uint status. FT_Write and FT_Read take a managed byte array
        /// marshalled as a pointer, plus a 64-bit length.
        /// </summary>
        [DllImport("AID.dll")]
        private static extern uint FT_ListDevices();

        [DllImport("AID.dll")]
        private static extern uint FT_Open();

        [DllImport("AID.dll")]
        private static extern uint FT_Close();

        [DllImport("AID.dll")]
        private static extern uint FT_Write([MarshalAs(UnmanagedType.LPArray)] byte[] buffer, UInt64 length);

        [DllImport("AID.dll")]
        private static extern uint FT_GetStatus(ref UInt64 rxBytes, ref UInt64 txBytes);

        [DllImport("AID.dll")]
        private static extern uint FT_SetBitMode(byte mask, byte enable);

        [DllImport("AID.dll")]
        private static extern uint FT_Read([MarshalAs(UnmanagedType.LPArray)] byte[] buffer, UInt64 length);

        [DllImport("AID.dll")]
        private static extern uint FT_PurgeRX();

        [DllImport("AID.dll")]
        private static extern uint FT_PurgeTX();

        /// <summary>
        /// Same 24-bit layout as the parallel AD1938 driver.
        /// </summary>
        private static BitVector32.Section dataSection = BitVector32.CreateSection(0xFF);
        private static BitVector32.Section addressSection = BitVector32.CreateSection(0xFF, dataSection);
        private static BitVector32.Section readWriteSection = BitVector32.CreateSection(1, addressSection);
        private static BitVector32.Section chipSection = BitVector32.CreateSection(127, readWriteSection);
        private BitVector32 controlWord;
        /// <summary>
        /// Cmd and PrintWaitTemp append boxed bytes here, and Submit sends them and clears the
        /// list.
        /// </summary>
        protected ArrayList databuffer = new ArrayList();
        private int MAX_INST_CLKS;
        #endregion

        #region BaseHWdriver Implementation

        /// <summary>
        /// With no devices listed this returns false. Otherwise a status of 0 returns true, a
        /// status of 1 leads to FT_Close and a second FT_Open followed by true, and any other
        /// nonzero status returns false.
        /// </summary>
        public override bool DoCommunicationInit()
        {
            uint num = FT_ListDevices();
            uint status = 0;
            if (num > 0)
            {
                status = FT_Open();
                if (status == 1)
                {
                    Close();
                    status = FT_Open();
                    return true;
                }
                else if (status > 0)
                {
                    return false;
                }
                else if (status == 0)
                {
                    return true;
                }
            }
            return false;
        }

        public override byte[] GetControlReg(int registerNum)
        {
            throw new Exception("Not implemented yet");
        }

        public override void SetControlReg(int registerNum, params byte[] val)
        {
            throw new Exception("Not implemented yet");
        }

        public override bool Write(Package pack)
        {
            return WriteTemp(pack, true);
        }

        /// <summary>
        /// Each call queues the command and any wait, then submits, so every package becomes one
        /// FT_Write. A negative waitTime blocks in PrintWait before Submit, so the pause comes
        /// before this package's bytes are sent.
        /// </summary>
        public bool WriteTemp(Package pack, bool alone)
        {
            SetPackPartProtocol(pack);
            controlWord[chipSection] = 4;
            controlWord[readWriteSection] = 0;
            controlWord[addressSection] = (int)pack.address; // register address
            controlWord[dataSection] = (int)pack.values[0];
            Cmd((byte)controlWord[byte2], (byte)controlWord[byte1], (byte)controlWord[byte0]);
            PrintWait(pack.waitTime);
            Submit();
            return true;
        }

        /// <summary>
        /// Unlike the parallel drivers, this sends one USB write per package through WriteTemp,
        /// which sets the protocol on each package.
        /// </summary>
        public override bool Write(Package[] packs)
        {
            foreach (Package pack in packs)
            {
                WriteTemp(pack, false);
            }
            return true;
        }

        /// <summary>
        /// A timeout of -1 makes the overload below retry until the reply matches.
        /// </summary>
        public bool ReadUntil(Package pack, params byte[] masks)
        {
            return ReadUntil(pack, -1, masks);
        }

        /// <summary>
        /// timeOut counts read attempts, and -1 retries without limit. A value of 0 or any other
        /// negative value skips the loop and returns false immediately.
        /// </summary>
        public bool ReadUntil(Package pack, int timeOut, params byte[] masks)
        {
            while (timeOut > 0 || timeOut == -1)
            {
                // A read that timed out (null) counts as a miss and is tried again.
                PackageReturn reply = Read(pack);
                Array ret = reply == null ? null : reply.ReturnData;
                bool found = reply != null;
                if (ret != null)
                {
                    int i = 0;
                    foreach (byte rcv in ret)
                    {
                        // The package's values hold the expected reply bytes. Read puts values[0]
                        // in the data section but sends only the first two bytes.
                        byte rdy = pack.values[i];
                        // Masks apply only when there is one per received byte. Example: mask
                        // 0x80, expected 0x80 and received 0x81 compare 0x80 with 0x80, which is a
                        // match.
                        if (masks != null && masks.Length == ret.Length)
                        {
                            byte mask = masks[i++];
                            found &= ((mask & rdy) == (mask & rcv));
                        }
                        else
                        {
                            found &= rdy == rcv;
                        }
                    }
                }
                if (found) { return true; }
                if (timeOut != -1) { timeOut--; }
            }
            return false;
        }

        /// <summary>
        /// Builds the read word (bits 16-23 become 0x09), sends the command, then waits for the
        /// adapter to report exactly one received byte and returns it with the package's
        /// parameterName as Name.
        /// </summary>
        public override PackageReturn Read(Package pack)
        {
            SetPackPartProtocol(pack);
            controlWord[chipSection] = 4;
            controlWord[readWriteSection] = 1;
            controlWord[addressSection] = (int)pack.address; // register address
            controlWord[dataSection] = (int)pack.values[0];
            Cmd((byte)controlWord[byte2], (byte)controlWord[byte1]);
            Submit();

            ulong rx = 0, tx = 0;
            FT_GetStatus(ref rx, ref tx);
            int i = 0;
            // The loop exits only when exactly one byte is pending. After more than 50000
            // additional status polls it returns null, which ReadUntil counts as a miss.
            while (rx != 1)
            {
                FT_GetStatus(ref rx, ref tx);
                i++;
                if (i > 50000)
                {
                    return null;
                }
            }

            PackageReturn ret = new PackageReturn();
            ret.Name = pack.parameterName;
            byte[] buffer = new byte[rx];

            if (rx > 0)
            {
                FT_Read(buffer, rx);
                ret.ReturnData = buffer;
            }
            else
            { return null; }
            return ret;
        }

        public override PackageReturn Read(Package[] packs)
        {
            return null;
        }

        public override PackageReturn ReadWrite(Package[] packs)
        {
            return null;
        }
        #endregion

        /// <summary>
        /// Queues eight bytes: 1, _chipAddress, 2, 0, 1, then the chip/read-write byte, the address
        /// byte and the data byte.
        /// </summary>
        protected virtual void Cmd(byte chip, byte addr, byte data)
        {
            // The literals are cast so the list holds boxed bytes. Submit unboxes each element as
            // byte, which fails for a boxed int.
            databuffer.Add((byte)1);
            databuffer.Add((byte)_chipAddress);
            databuffer.Add((byte)2);
            databuffer.Add((byte)0);
            databuffer.Add((byte)1);
            databuffer.Add(chip);
            databuffer.Add(addr);
            databuffer.Add(data);
        }

        /// <summary>
        /// The read form queues 2, _chipAddress, 2, 0, 1, 0, then the chip/read-write byte and the
        /// address byte, with no data byte.
        /// </summary>
        protected virtual void Cmd(byte chip, byte addr)
        {
            databuffer.Add((byte)2);
            databuffer.Add((byte)_chipAddress);
            databuffer.Add((byte)2);
            databuffer.Add((byte)0);
            databuffer.Add((byte)1);
            databuffer.Add((byte)0);
            databuffer.Add(chip);
            databuffer.Add(addr);
        }

        /// <summary>
        /// Copies the queued bytes into an array, sends them in one FT_Write, then clears the list
        /// so the next command starts empty.
        /// </summary>
        private void Submit()
        {
            byte[] xfers = new byte[databuffer.Count];
            for (int i = 0; i < databuffer.Count; i++)
            {
                xfers[i] = (byte)databuffer[i];
            }
            FT_Write(xfers, (ulong)databuffer.Count);
            databuffer.Clear();
        }

        /// <summary>
        /// A positive time is queued as adapter bytes and a negative time sleeps for -time
        /// milliseconds on the calling thread. Zero does nothing.
        /// </summary>
        private void PrintWait(int time)
        {
            if (time > 0)
            {
                PrintWaitTemp(time);

            }
            else if (time < 0)
            {
                System.Threading.Thread.Sleep(-time);
            }
        }

        /// <summary>
        /// Rejects times above MAX_INST_CLKS. Otherwise it queues a 4 followed by the low byte of
        /// time, then one extra 4, 255 pair per unit of time &gt;&gt; 8 when that count is nonzero
        /// and below MAX_INST_CLKS. Example: 300 queues 4 and 44, then 4 and 255 once.
        /// </summary>
        private void PrintWaitTemp(int time)
        {
            if (time > MAX_INST_CLKS)
            { throw new Exception("No more than " + MAX_INST_CLKS + " mcu tick allowed"); }
            if (time > 0)
            {
                databuffer.Add((byte)4);
                databuffer.Add((byte)time);
            }
            int t16 = time >> 8;
            if (t16 != 0 && t16 < MAX_INST_CLKS)
            {
                while (t16 > 0)
                {
                    databuffer.Add((byte)4);
                    databuffer.Add((byte)255);
                    t16--;
                }
            }
        }

        /// <summary>
        /// Closes the device opened by DoCommunicationInit.
        /// </summary>
        public void Close()
        {
            FT_Close();
        }
    }

    [PartProtocol("I2C")]
    [PartAddresses(0x8, 0xA, 0xC, 0xE)]
    [PCprotocol("USB")]
    [PartNumber("AD1938")]
    public class AD1938EB_USB_I2C : AD1938EB_USB
    {
        /// <summary>
        /// Only the command framing changes here, so WriteTemp, Read, PrintWait and Submit are
        /// inherited. The chip argument is ignored, so the chip/read-write byte built by the base
        /// is never sent. The write frame is 9, _chipAddress, 0, 2, then the address and data
        /// bytes.
        /// </summary>
        protected override void Cmd(byte chip, byte addr, byte data)
        {
            databuffer.Add((byte)9);
            databuffer.Add((byte)_chipAddress);
            databuffer.Add((byte)0);
            databuffer.Add((byte)2);
            databuffer.Add(addr);
            databuffer.Add(data);
        }

        /// <summary>
        /// The read frame is 10, _chipAddress, 1, 0, 1, then the address byte. The inherited Read
        /// still waits for exactly one returned byte.
        /// </summary>
        protected override void Cmd(byte chip, byte addr)
        {
            databuffer.Add((byte)10);
            databuffer.Add((byte)_chipAddress);
            databuffer.Add((byte)1);
            databuffer.Add((byte)0);
            databuffer.Add((byte)1);
            databuffer.Add(addr);
        }
    }
}
