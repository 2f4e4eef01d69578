/*
 * Exercises the cells and algorithms of LinGain's assembly the way the design tool uses them.
 * Toolbox lists the cell types and the algorithms each chip offers a cell, AddAlgorithm places one
 * on a new cell, ReceiveData feeds it values, and BinaryFormatter saves and reloads the cell. The
 * tests check pin binding, the code built from received values, bypass routing, and that a
 * reloaded cell matches the original in name, algorithm, binding, pins and values.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using Analog.BaseLib.Algorithm;
using Analog.BaseLib.Cell;
using Analog.BaseLib.IC;
using Analog.BaseLib.Pin;
using EvviNex;
using Xunit;

namespace Tests.EvviNex002
{
	/// <summary>002's blocks as the design tool places them: offered, added, fed, saved.</summary>
	public class BlockTests
	{
		static string[] Offered(Type cell, Type chip)
		{
			// Offer keys are display names; sorting them keeps the comparison independent of
			// Toolbox's order.
			return Toolbox.Algorithms(cell, chip, typeof(LinGain).Assembly).Select(p => p.Key).OrderBy(n => n).ToArray();
		}

		/// <summary>Job 1.</summary>
		[Fact]
		public void EveryCellIsMadeAndOffersTheAlgorithmsOfItsChip()
		{
			List<Type> cells = Toolbox.Cells(typeof(LinGain).Assembly);
			// More than 40 cell types must be found, and each must build with its parameterless
			// constructor.
			Assert.True(cells.Count > 40);
			foreach (Type t in cells)
				Assert.IsAssignableFrom(t, Activator.CreateInstance(t));
			Assert.Equal(new[] { "HW Gain 1953" }, Offered(typeof(LinGain), typeof(DSP1953)));
			Assert.Equal(new[] { "Gain (no slew)" }, Offered(typeof(LinGain), typeof(DSPSigma100)));
			Assert.Equal(new[] { "1953/54" }, Offered(typeof(TwoChannelXMixer), typeof(DSP1953)));
		}

		/// <summary>Job 2.</summary>
		[Fact]
		public void AnAddedAlgorithmHasItsPinsBoundToTheCell()
		{
			Invert cell = new Invert();
			// The DSP name given here is the one every pin must report afterwards.
			BaseAlgorithm alg = cell.AddAlgorithm(typeof(EQ1940Invert), "IC 1");
			Assert.Same(alg, cell.MyAlg());
			Assert.Single(alg.ainputs);
			Assert.Single(alg.aoutputs);
			foreach (BasePin pin in alg.ainputs.Concat(alg.aoutputs))
				Assert.True(pin.Cell == cell && pin.DspName == "IC 1" && pin.AlgCellIdx == 0);
			// For this algorithm ReserveResources(1) is expected to return false and Code to be
			// null, yet ReturnResources and CalculateTF must still run without throwing.
			Assert.False(alg.ReserveResources(1));
			Assert.Null(alg.Code);
			alg.ReturnResources();
			alg.CalculateTF();
		}

		/// <summary>Places every algorithm the chips offer to every cell, checks its pins and compiles it as written; how many were placed.</summary>
		internal static int PlaceAll(params Type[] chips)
		{
			int placed = 0;
			foreach (Type cellType in Toolbox.Cells(typeof(LinGain).Assembly))
				foreach (Type chip in chips)
					foreach (KeyValuePair<string, Type> offer in Toolbox.Algorithms(cellType, chip, typeof(LinGain).Assembly))
					{
						BaseCell cell = (BaseCell)Activator.CreateInstance(cellType);
						BaseAlgorithm alg = cell.AddAlgorithm(offer.Value, "IC 1");
						// An offer that AddAlgorithm declines returns null; it is skipped and not
						// counted.
						if (alg == null)
							continue;
						// Every offered algorithm type must carry PinsAttribute, and its counts
						// must equal the pin arrays that AddAlgorithm built.
						PinsAttribute pins = (PinsAttribute)Attribute.GetCustomAttribute(offer.Value, typeof(PinsAttribute));
						Assert.Equal(pins.Inputs, alg.ainputs.Length);
						Assert.Equal(pins.Outputs, alg.aoutputs.Length);
						// Code is read between reserving and returning resources, so any exception
						// while building it fails the test.
						alg.ReserveResources(1);
						ArrayList code = alg.Code;
						alg.ReturnResources();
						alg.CalculateTF();
						placed++;
					}
			return placed;
		}

		/// <summary>Job 2: every algorithm the two chips offer to every cell is placed and compiled as written.</summary>
		[Fact]
		public void EveryOfferedAlgorithmIsPlacedAndCompiled()
		{
			int placed = PlaceAll(typeof(DSP1953), typeof(DSPSigma100));
			Assert.True(placed > 40, placed.ToString());
		}

		/// <summary>Job 3.</summary>
		[Fact]
		public void AGainGivesBackTheValuesItReceivesAsItsCode()
		{
			LinGain cell = new LinGain();
			GainAlg alg = (GainAlg)cell.AddAlgorithm(typeof(GainAlg), "IC 1");
			// The doubles fed to repetition 0 come back in Code as the floats 0.5f and 0.25f, and
			// GetHwParam shows the first value as text.
			alg.ReceiveData(new ArrayList { 0.5, 0.25 }, 0);
			Assert.Equal(new object[] { 0.5f, 0.25f }, alg.Code.ToArray());
			Assert.Equal("0.5", alg.GetHwParam());
			alg.CalculateTF();
			Assert.Equal(new object[] { 0.5f, 0.25f }, alg.Code.ToArray());
		}

		/// <summary>Job 3: each repetition keeps its own values; new ones replace only their own.</summary>
		[Fact]
		public void EveryGainKeepsTheValuesOfEachRepetition()
		{
			foreach (Type t in new[] { typeof(Gain1940Alg), typeof(GainAlg), typeof(HWGain1940Alg) })
			{
				BaseAlgorithm alg = new LinGain().AddAlgorithm(t, "IC 1");
				alg.ReceiveData(new ArrayList { 1.0 }, 0);
				alg.ReceiveData(new ArrayList { 2.0 }, 1);
				// The third call replaces repetition 0's 1.0 but leaves repetition 1's 2.0, so
				// Code reads 3, 2.
				alg.ReceiveData(new ArrayList { 3.0 }, 0);
				alg.CalculateTF();
				Assert.Equal(new object[] { 3f, 2f }, alg.Code.ToArray());
			}
		}

		/// <summary>Job 4.</summary>
		[Fact]
		public void MixersAndTheDelayRouteTheirChannelsAroundWhenBypassed()
		{
			var channels = new Dictionary<Type, int> {
				{ typeof(TwoChanXMixer1940Alg), 2 }, { typeof(ThreeChanXMixer1940Alg), 3 }, { typeof(EightChanXMixer1940Alg), 8 },
				{ typeof(MultCtrlDel1940Alg), 1 }, { typeof(DCBlockAlg), 1 }, { typeof(Deemphasis), 1 } };
			foreach (KeyValuePair<Type, int> c in channels)
			{
				// The algorithm is made without a cell, yet its bypass route must already name
				// this instance and its channel count.
				BaseAlgorithm alg = (BaseAlgorithm)Activator.CreateInstance(c.Key);
				Assert.Same(alg, alg.BypassRoute.Algorithm);
				Assert.Equal(c.Value, alg.BypassRoute.NoOfChannels);
			}
		}

		/// <summary>What a placed cell and its algorithm hold: name, algorithm, binding, pins, values.</summary>
		static string Held(BaseCell c)
		{
			BaseAlgorithm a = c.MyAlg();
			// All the fields are joined into one string, so a single comparison covers them;
			// OutputData's lists, one per repetition, are flattened into one comma-separated list.
			return string.Join(" ", c.Name, a.GetType().Name, a.InstanceName, a.DspName, a.Cell == c, a.ainputs.Length, a.aoutputs.Length,
				a.ainputs.Concat(a.aoutputs).All(p => p.Cell == c && p.DspName == "IC 1"), string.Join(",", a.OutputData.Cast<ArrayList>().SelectMany(l => l.Cast<object>())));
		}

		/// <summary>Job 5: every cell with each algorithm the toolbox offers it is placed (bound to the cell, counting the inputs it has), fed, saved, loaded and finished as the design tool does.</summary>
		[Fact]
		public void EveryCellWithEachOfferedAlgorithmSavesAndLoadsBack()
		{
			List<string> failed = new List<string>();
			BinaryFormatter bf = new BinaryFormatter();
			foreach (Type cellType in Toolbox.Cells(typeof(LinGain).Assembly))
				foreach (Type chip in new[] { typeof(DSP1940), typeof(DSP1953), typeof(DSPSigma100) })
					foreach (KeyValuePair<string, Type> offer in Toolbox.Algorithms(cellType, chip, typeof(LinGain).Assembly))
						try
						{
							BaseCell cell = (BaseCell)Activator.CreateInstance(cellType);
							cell.Name = "Block 7";
							BaseAlgorithm placed = cell.AddAlgorithm(offer.Value, "IC 1");
							placed.ReceiveData(new ArrayList { 0.5, 0.25 }, 0);
							// InputPinCount must agree with the number of input pins AddAlgorithm
							// built.
							if (placed.Cell != cell || placed.InputPinCount != placed.ainputs.Length)
								failed.Add(cellType.Name + "/" + offer.Value.Name + ": placed unbound or with another input count");
							MemoryStream ms = new MemoryStream();
							bf.Serialize(ms, cell);
							ms.Position = 0;
							BaseCell loaded = (BaseCell)bf.Deserialize(ms);
							// FinishDeserialize runs before the comparison, so Held reads the
							// state the loaded cell has once it is finished.
							loaded.FinishDeserialize();
							if (Held(loaded) != Held(cell))
								failed.Add(cellType.Name + "/" + offer.Value.Name + ": " + Held(loaded) + " | " + Held(cell));
						}
						catch (Exception e)
						{
							// Activator.CreateInstance wraps constructor exceptions in
							// TargetInvocationException, so the inner message names the real
							// cause.
							failed.Add(cellType.Name + "/" + offer.Value.Name + ": " + (e.InnerException ?? e).Message);
						}
			// Failures are collected rather than thrown, so one run reports every broken cell and
			// algorithm pair.
			Assert.True(failed.Count == 0, string.Join("\n", failed));
		}
	}
}
