/*
 * Drives DSP1940 and DSP1941 the way the design tool does. Tests read a memory map into the shared
 * AddressBook and build capture packages from it, hand address packets to a mother chip, list the
 * settings windows, and answer the message box shown before a download. The remaining tests place
 * single blocks through Toolbox and check what they send: sweep parameters and register writes,
 * bound pins, reverb values, seven-band detector parameters rebuilt after loading, and speaker
 * coefficients. AddressBook, MainWindow.Axd and the command event log are shared singletons, so
 * tests clear them or look only at entries added after a recorded point.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Analog.BaseIntf;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.IC;
using EvviNex;
using Xunit;

namespace Tests.EvviNex002
{
	/// <summary>The AD1940/AD1941 chip models and the blocks with logic of their own, as the design tool uses them.</summary>
	public class ChipTests
	{
		/// <summary>An AD1940 under a mother chip (the design tool sets mother).</summary>
		class Child : DSP1940
		{
			/// <summary>
			/// Sets the protected mother field; Set exposes the protected SetAddress.
			/// </summary>
			public Child(BaseIC m) { mother = m; }
			public bool Set(Package p) { return SetAddress(p); }
		}

		/// <summary>A sweep cell holding its algorithm (sweep_look.AddAlgorithm adds none).</summary>
		class SweepCell : sweep_look
		{
			/// <summary>
			/// Initialize binds the algorithm to this cell under "IC 1" at index 0.
			/// </summary>
			public SweepCell(BaseAlgorithm alg) { m_alg = alg; algs.Add(alg); alg.Initialize(this, "IC 1", 0); }
		}

		/// <summary>A cell that places any algorithm as BaseCell does (sin_look.AddAlgorithm adds none).</summary>
		class AnyCell : BaseCell { }

		/// <summary>
		/// CallerFilePath fills in this source file's path at compile time, so the map is found
		/// beside the test source rather than the output folder.
		/// </summary>
		static string Here([CallerFilePath] string f = "") { return Path.GetDirectoryName(f); }

		/// <summary>
		/// Single throws unless exactly one algorithm is offered for the cell on DSP1940.
		/// </summary>
		static Type Offered(Type cell) { return Toolbox.Algorithms(cell, typeof(DSP1940), typeof(DSP1940).Assembly).Single().Value; }

		static string Regs(params string[] names)
		{
			// Last is taken because a name can be listed more than once; each register renders as
			// Memory followed by Add, for example PM96.
			return string.Join(" ", names.Select(n => AddressBook.GetInstance().Regs.Last(r => r.Name == n)).Select(r => r.Memory + r.Add));
		}

		/// <summary>Runs a, answering from a background thread the message box it shows; the box's caption, or null.</summary>
		static string Answer(DialogResult answer, Action a)
		{
			string caption = null;
			bool done = false;
			using (Form owner = new Form())
			{
				// Reading Handle creates the window handle, which BeginInvoke needs.
				IntPtr handle = owner.Handle;
				Thread t = new Thread(delegate()
				{
					while (!done)
					{
						Thread.Sleep(100);
						// Every 100 ms a scan is posted to the UI thread, where the forms live.
						owner.BeginInvoke(new MethodInvoker(delegate
						{
							foreach (Form f in Application.OpenForms)
								if (f.GetType().Name.Contains("MessageBox")) { caption = f.Text; f.DialogResult = answer; break; }
						}));
					}
				});
				t.Start();
				// a runs on the test thread and blocks while the box is modal; the posted scans
				// run in the box's message loop.
				a();
				done = true;
				t.Join();
				// After the join, DoEvents runs scans still queued before owner is disposed.
				Application.DoEvents();
			}
			return caption;
		}

		/// <summary>Job 1.</summary>
		[Fact]
		public void Ad1940ReadsItsMapsAndBuildsItsCapturePackages()
		{
			// Clearing the singleton keeps registers from other tests out of the Last lookups.
			AddressBook.GetInstance().Clear();
			DSP1940 chip = new DSP1940();
			// Forward slashes from the caller path are turned into backslashes so the whole path
			// uses one separator.
			chip.ReadMemoryAddresses(Here().Replace('/', '\\') + "\\ChipMaps\\dm.map");
			Assert.Equal("DM128 DM129 DM131 PM32 PM32 PM96 PM96", Regs("Cntrl1", "MeasureTrap", "Levels", "REG1", "Trap1", "REG2", "Trap2"));
			Package value = new Package(null, chip, 7u);
			Package[] packs = chip.DataCapturePacking(3, "Trap2", value, TrapRegisterControlPort.Data);
			// 96, 128 and 129 are Trap2 (PM96), Cntrl1 (DM128) and MeasureTrap (DM129) from the
			// map, followed by 3 and then 7 from the value package.
			Assert.Equal(new uint[] { 96, 128, 129, 3, 7 }, packs.Select(p => p.address));
			// The package at address 3 carries four zero bytes.
			Assert.Equal(new byte[4], packs[3].values);
			Assert.Equal(3, chip.DataCapturePacking("Trap2", value).Length);
			Assert.Equal("ADC1L HWInputs 0", string.Join(",", chip.Inputs().Select(h => h.name + " " + h.key + " " + h.number)));
			Assert.Equal("OUT1L OUT1R OUT2L OUT2R DIGOUT", string.Join(" ", chip.Outputs().Select(h => h.name)));
			Assert.Equal("AMP_ON True,AMP_OFF True,O1LVOL False,O1RVOL False,O2LVOL False,O2RVOL False,ADC1LVOL False",
				string.Join(",", chip.Volctrls().Select(h => h.name + " " + h.shared)));
			DSP1940 mother = new DSP1940();
			Child child = new Child(mother);
			// With Space 99 nothing is stored on the mother.
			Assert.True(child.Set(new Package(null, child, 0u) { StartAddress = 100, Space = 99 }));
			Assert.Empty(mother.PacketHandler.Stored);
			child.Set(new Package(null, child, 0u) { StartAddress = 100, Space = 98 });
			// With Space 98 one entry is stored, keyed 102.
			Assert.Equal(102u, mother.PacketHandler.Stored.Single().Key);
			Assert.Equal(1, mother.PacketHandler.Stored.Single().Value[1]);
		}

		/// <summary>Job 1: the chip's forms are those of the open DSP settings window.</summary>
		[Fact]
		public void Ad1940GivesTheFormsOfTheOpenDspSettings()
		{
			using (DspSettings settings = new DspSettings())
			using (Form page = new Form())
			{
				// The window must be shown to count as open; page follows it because its Owner is
				// settings.
				settings.Show();
				page.Owner = settings;
				Assert.Equal(new Form[] { settings, page }, new DSP1940().GetICForms());
			}
		}

		/// <summary>Job 2.</summary>
		[Fact]
		public void Ad1941AsksBeforeDownloadingAfterAFailure()
		{
			DSP1941 chip = new DSP1941();
			chip.CompilationStatus = BaseIC.Status.DownloadError;
			// After a download error the box is shown, and answering No makes OnContextClick
			// return false.
			Assert.Equal("DSP Chip", Answer(DialogResult.No, () => Assert.False(chip.OnContextClick(null, null))));
			chip.CompilationStatus = BaseIC.Status.CompileError;
			Assert.Equal("DSP Chip", Answer(DialogResult.Yes, () => Assert.False(chip.OnContextClick(null, null))));
			// Answering Yes after a compile error still returns false and leaves the status
			// unchanged.
			Assert.Equal(BaseIC.Status.CompileError, chip.CompilationStatus);
			chip.CompilationStatus = BaseIC.Status.NoError;
			// With no error no box appears, so the caption stays null.
			Assert.Null(Answer(DialogResult.No, () => chip.OnContextClick(null, null)));
		}

		/// <summary>Job 3.</summary>
		[Fact]
		public void FrequencySweepBuildsItsParametersWritesThePllAndSpansTheBand()
		{
			sweep_lookup_Alg alg = new sweep_lookup_Alg();
			SweepCell cell = new SweepCell(alg);
			alg.iSource = 2;
			alg.ReceiveData(new ArrayList { 0, 1, 2, 3, 4, 5, 6 }, 0);
			// Seven inputs yield 13 entries, and the last seven are the inputs unchanged.
			Assert.Equal(new object[] { 6, 0, 1, 2, 3, 5, 0, 1, 2, 3, 4, 5, 6 }, alg.arr1.ToArray());
			alg.ReceiveData(new ArrayList { 1 }, 0);
			// Fewer than seven values empty arr1 and log the message below.
			Assert.Empty(alg.arr1);
			Assert.Equal("Sweep: at least seven sweep parameters are needed.", ModelLib.AD1940.Commands.Events.Last());
			List<KeyValuePair<uint, uint>> writes = MainWindow.Axd.registers.Writes;
			// The count is taken first so only this sweep's writes are compared.
			int n = writes.Count;
			alg.Sweep(new ArrayList { 0, 0, 0, 10, 40, 50, 60, 80, 44 });
			// The nine writes to MainWindow.Axd.registers, as key=value pairs in order.
			Assert.Equal("5=0 7=1 4=40 5=50 6=60 8=80 4=44 5=1 7=0", string.Join(" ", writes.Skip(n).Select(w => w.Key + "=" + w.Value)));
			alg.SamplingRate = 44100;
			cell.Sweep(null, null);
			Assert.Same(alg, MainWindow.Axd.CoefUpdates.Last().Key);
			Assert.Equal(512, alg.Freq.Frequencies.Length);
			Assert.Equal(20, alg.Freq.Frequencies[0], 6);
			// 512 points from 20 up to 22050, half of the 44100 sampling rate.
			Assert.Equal(22050, alg.Freq.Frequencies[511], 6);
		}

		/// <summary>Job 4.</summary>
		[Fact]
		public void SineSourceAndPinkFilterHaveTheirPinsBound()
		{
			Assert.Equal(typeof(sin_lookupAlg1940), Offered(typeof(sin_look)));
			AnyCell cell = new AnyCell();
			sin_lookupAlg1940 sine = (sin_lookupAlg1940)cell.AddAlgorithm(typeof(sin_lookupAlg1940), "IC 1");
			// The sampling rate is set before the output pin is checked.
			sine.SetInitialSamplingRate(44100);
			Assert.Same(cell, sine.aoutputs.Single().Cell);
			PinkF pink = new PinkF();
			BaseAlgorithm filter = pink.AddAlgorithm(Offered(typeof(PinkF)), "IC 1");
			Assert.True(filter.ainputs.Concat(filter.aoutputs).All(p => p.Cell == pink && p.DspName == "IC 1"));
		}

		/// <summary>Job 5.</summary>
		[Fact]
		public void ReverbSendsItsChangedValuesPerChannel()
		{
			Reverb cell = new Reverb();
			Reverb1940 alg = (Reverb1940)cell.AddAlgorithm(Offered(typeof(Reverb)), "IC 1");
			alg.ChangeReverbTime(2.5);
			alg.ChangeBassReverbTime(1.5);
			ArrayList arr = new ArrayList();
			alg.ReceiveData(arr, 0);
			// Each setting goes out twice, once per channel: 2.5, the 1000.0 this test never set,
			// then 1.5.
			Assert.Equal(new object[] { 2.5, 2.5, 1000.0, 1000.0, 1.5, 1.5 }, arr.ToArray());
		}

		/// <summary>Job 6.</summary>
		[Fact]
		public void SevenBandDetectorHandsItsBlockSizeAndInitParametersToItsAlgorithmAfterLoading()
		{
			SevenBandDetector cell = new SevenBandDetector();
			SevenBandLevelDet alg = (SevenBandLevelDet)cell.AddAlgorithm(Offered(typeof(SevenBandDetector)), "IC 1");
			alg.Params.m_dictParms["OutputParamList"] = new ArrayList(Enumerable.Range(0, 7).Select(i => new OutParm { m_sName = "B" + i, m_lValue = 100 + i }).ToArray());
			ControlProps size = new ControlProps { m_sName = "m_iBlockSize" };
			size.m_sb.Append("64");
			CellDataType stored = new CellDataType { m_sData1 = "Algorithm Values" };
			stored.m_arrDat.Add(size);
			// Stores a block size of 64 under the cell's name as "Algorithm Values", for
			// FinishDeserialize to pick up.
			Persistence.Instance.Store(0, cell.Name, stored);
			cell.FinishDeserialize();
			ParmList parms = null;
			// The list appears after a delay, so it is polled for up to 50 × 100 ms = 5 s.
			for (int t = 0; t < 50 && parms == null; t++)
			{
				Thread.Sleep(100);
				parms = alg.Params.m_dictParms["InputParamList"] as ParmList;
			}
			// The seven outputs B0..B6 with values 100..106 come back as B0 and B1, then SAMPLES
			// 64, then values 102..106 renamed S1..S5.
			Assert.Equal("B0 100,B1 101,SAMPLES 64,S1 102,S2 103,S3 104,S4 105,S5 106",
				string.Join(",", Enumerable.Range(0, parms.Count).Select(i => parms[i][0] + " " + parms[i][1])));
		}

		/// <summary>Job 6: the readback block is placed; the speaker simulation sends its coefficients.</summary>
		[Fact]
		public void ReadbackIsPlacedAndSpeakerSimulationSendsItsCoefficients()
		{
			ReadBack readBack = new ReadBack();
			BaseAlgorithm capture = readBack.AddAlgorithm(Offered(typeof(ReadBack)), "IC 1");
			Assert.True(capture is ReadBackAlg && capture.ainputs.Concat(capture.aoutputs).All(p => p.Cell == readBack));
			SpeakerSimulation speaker = new SpeakerSimulation();
			BaseAlgorithm sim = speaker.AddAlgorithm(typeof(SpeakerSimulationAlg), "IC 1");
			speaker.PackData(null, EventArgs.Empty);
			// PackData queues the speaker algorithm and its cell as the latest coefficient update
			// on MainWindow.Axd.
			Assert.Equal(new KeyValuePair<BaseAlgorithm, BaseCell>(sim, speaker), MainWindow.Axd.CoefUpdates.Last());
		}

		/// <summary>The AD1940 family is offered and placed through the toolbox like the other chips'.</summary>
		[Fact]
		public void EveryAlgorithmOfThe1940FamilyIsPlacedAndCompiled()
		{
			// Runs the shared loop from BlockTests for DSP1941.
			int placed = BlockTests.PlaceAll(typeof(DSP1941));
			Assert.True(placed > 40, placed.ToString());
		}
	}
}
