/*
 * Drives registers and register groups through the static PackageHost, which records every package
 * it sends in Sent and passes it to an optional IPackageDriver. Because that host is static, the
 * constructor and Dispose both drop the driver and clear it, so each fact starts with an empty
 * Sent list. For the same reason the facts must not run in parallel. Board stands in for hardware:
 * it logs writes and answers every read with a copy of Answer, so a fact can provoke a read-back
 * mismatch.
 */
using System;
using System.Collections.Generic;
using Analog.BaseLib;
using Analog.BaseLib.IC;
using Analog.Data;
using Analog.FixInt;
using Xunit;
using static Tests.Analog006.RegisterTests;

namespace Tests.Analog006
{
	/// <summary>Jobs 4 and 5: writing registers and groups to the chip. The tests share the
	/// host's package sending, so they stay in this one class (run one after another).</summary>
	public class ChipTests : IDisposable
	{
		/// <summary>A board that keeps what is written and answers reads with Answer.</summary>
		class Board : IPackageDriver
		{
			public List<Package> Written = new List<Package>();
			public byte[] Answer;

			public bool Write(Package pack)
			{
				Written.Add(pack);
				return true;
			}

			public PackageReturn Read(Package pack)
			{
				PackageReturn ret = new PackageReturn();
				// Cloned so each read returns its own array and a caller changing it cannot alter
				// later answers.
				ret.ReturnBytes = (byte[])Answer.Clone();
				return ret;
			}
		}

		public ChipTests()
		{
			PackageHost.Driver = null;
			PackageHost.Clear();
		}

		public void Dispose()
		{
			PackageHost.Driver = null;
			PackageHost.Clear();
		}

		[Fact]
		public void WriteWithReadBackAndSnapshot()
		{
			Register reg = NewReg("CTRL", 0x10);
			reg.ReadBackOnChange = true;
			int changing = 0, changed = 0, readBacks = 0;
			reg.Changing += delegate { changing++; };
			reg.DataChanged += delegate { changed++; };
			reg.ReadBack += delegate { readBacks++; };

			// One change writes 0x1234 as a single big-endian package to address 0x10. It raises
			// Changing, DataChanged and ReadBack once each, and ReadBack fires because
			// ReadBackOnChange is set.
			Assert.True(reg.PerformChange(0x1234, false, true, true));

			Package sent = PackageHost.Sent[PackageHost.Sent.Length - 1];
			Assert.Equal(0x10u, sent.address);
			Assert.False(sent.read);
			Assert.Equal(new byte[] { 0x12, 0x34 }, sent.values);
			Assert.Equal(new[] { 1, 1, 1 }, new[] { changing, changed, readBacks });
			// With no driver set, the read package is expected to come back with the bytes last
			// written.
			Package read = reg.CreatePack("CTRL", false);
			Assert.True(read.read);
			Assert.True(read.Read());
			Assert.Equal(sent.values, read.values);

			// The snapshot holds the value 0x1234, and applying it restores that value after
			// DataInt was cleared.
			RegisterSnapShot snap = reg.GetSnapShot();
			reg.DataInt = 0;
			reg.SetToSnapShot(null, snap);
			Assert.Equal(0x1234, reg.DataInt);
		}

		[Fact]
		public void UnchangedValueIsWrittenOnlyWhenForced()
		{
			Register reg = NewReg("CTRL", 0x10);
			// 0 equals the current value, so nothing is sent and false is returned. Setting the
			// first flag forces the write anyway.
			Assert.False(reg.PerformChange(0, false, false, false));
			Assert.Empty(PackageHost.Sent);
			Assert.True(reg.PerformChange(0, true, false, false));
			Assert.Single(PackageHost.Sent);
		}

		[Fact]
		public void FrozenOrUnreadableValueIsNotWritten()
		{
			Register reg = NewReg("CTRL", 0x10);
			// A frozen register refuses the write and sets HasErrors, as does the unparsable text
			// "1 9 0". Nothing is sent and the value stays 0.
			reg.Freeze = true;
			Assert.False(reg.PerformChange(5, false, false, false));
			Assert.True(reg.HasErrors);
			reg.Freeze = false;
			Assert.False(reg.PerformChange("1 9 0", false, false, false));
			Assert.True(reg.HasErrors);
			Assert.Empty(PackageHost.Sent);
			Assert.Equal(0, reg.DataInt);
		}

		[Fact]
		public void SnapshotOfAnotherRegisterIsNotApplied()
		{
			// Both registers are named R but are built with a different third argument. b ignores
			// a's snapshot, while a snapshot whose info reads "R[0]" matches a and is applied.
			Register a = new Register("R", new MemoryField(0x10, 1, 1), 0, new FixInt32Field("V", new FixIntSize(8, 0, false)));
			Register b = new Register("R", new MemoryField(0x11, 1, 1), 1, new FixInt32Field("V", new FixIntSize(8, 0, false)));
			a.DataInt = 7;
			b.SetToSnapShot(null, a.GetSnapShot());
			Assert.Equal(0, b.DataInt);
			a.DataInt = 0;
			a.SetToSnapShot(null, new RegisterSnapShot(new RegisterSnapInfo("R[0]"), 9));
			Assert.Equal(9, a.DataInt);
		}

		[Fact]
		public void RegisterMovesBetweenGroupsButNotFromAnotherOwner()
		{
			RegisterGroup group = new RegisterGroup("G");
			// Building a register with a group sets its Owner, and handing it to another group's
			// constructor moves it there. An owner that is not a RegisterGroup blocks any move
			// with InvalidCastException.
			Register reg = new Register(group, "A", new MemoryField(0x10, 1, 1), new BoolField("EN"));
			Assert.Same(group, reg.Owner);
			RegisterGroup other = new RegisterGroup("H", reg);
			Assert.Same(other, reg.Owner);
			Register owned = NewReg("B", 0x11);
			owned.Owner = this;
			Assert.Throws<InvalidCastException>(() => owned.Owner = group);
		}

		[Fact]
		public void AutoReadBackMismatchRaisesReadBackOrCancels()
		{
			Board board = new Board();
			board.Answer = new byte[] { 0, 0 };
			PackageHost.Driver = board;
			Register reg = NewReg("A", 0x10);
			RegisterGroup group = new RegisterGroup("G", reg);
			int readBacks = 0, autoChanged = 0;
			group.ReadBack += delegate { readBacks++; };
			group.AutoReadBackChanged += delegate { autoChanged++; };
			// With AutoReadBack on, each write is read back through Board, which answers zeros.
			// The mismatch with 0x0101 raises ReadBack and AutoReadBackChanged once, but DataInt
			// keeps the written value.
			group.AutoReadBack = true;

			Assert.True(reg.PerformChange(0x0101, false, false, false));
			Assert.Equal(1, readBacks);
			Assert.Equal(1, autoChanged);
			Assert.Equal(0x0101, reg.DataInt);

			Register other = NewReg("B", 0x11);
			group.Add(other);
			// A register with Canceling set is instead marked Canceled and keeps 0. Its write
			// still reached the board, making two writes in all.
			other.Canceling = true;
			Assert.False(other.PerformChange(0x0202, false, false, false));
			Assert.True(other.Canceled);
			Assert.Equal(0, other.DataInt);
			Assert.Equal(2, board.Written.Count);
		}

		[Fact]
		public void GroupPackagesIndexersAndReadBack()
		{
			Register a = NewReg("A", 0x20), b = NewReg("B", 0x21);
			// Two 16-bit registers at 0x20 and 0x21 follow each other, so the group is Contiguous
			// and packs as one package of four bytes in register order. CreatePackArray instead
			// yields one read package per register.
			RegisterGroup group = new RegisterGroup("G", a, b);
			a.DataInt = 0x0102;
			b.DataInt = 0x0304;
			Assert.True(group.Contiguous);
			Assert.Same(a, group[0]);
			Assert.Same(b, group["B"]);
			RegisterGroup outer = new RegisterGroup("OUT");
			outer.Add(group);
			// The outer group's indexer takes a path: first the nested group's name, then the
			// register's name.
			Assert.Same(b, outer["G", "B"]);

			Package pack = group.CreatePack("G", true);
			Assert.Equal(0x20u, pack.address);
			Assert.Equal(new byte[] { 1, 2, 3, 4 }, pack.values);
			Package[] packs = group.CreatePackArray("G", false);
			Assert.Equal(new[] { 0x20u, 0x21u }, new[] { packs[0].address, packs[1].address });
			Assert.True(packs[1].read);

			int readBacks = 0;
			outer.ReadBack += delegate { readBacks++; };
			// A read-back on the outer group reaches each register once, giving 2 events.
			outer.PerformReadBack();
			Assert.Equal(2, readBacks);
			Assert.True(group.PerformChange(false, false, false, false));
			Assert.Equal(new byte[] { 1, 2, 3, 4 }, PackageHost.Sent[0].values);
		}

		[Fact]
		public void GapOrOverlapMakesGroupNotContiguous()
		{
			// 0x20 followed by 0x22 leaves a gap, and two registers at 0x20 overlap. Either case
			// logs "does not follow" to ExceptionFacility and makes CreatePack throw. Once one
			// register remains, the group is contiguous.
			RegisterGroup gap = new RegisterGroup("GAP", NewReg("A", 0x20), NewReg("B", 0x22));
			RegisterGroup overlap = new RegisterGroup("OVER", NewReg("A", 0x20), NewReg("B", 0x20));
			Assert.False(gap.Contiguous);
			Assert.False(overlap.Contiguous);
			Assert.Contains(ExceptionFacility.Entries, e => e.Contains("does not follow"));
			Assert.Throws<InvalidOperationException>(() => gap.CreatePack("GAP", true));
			gap.RemoveAt(1);
			Assert.True(gap.Contiguous);
		}
	}
}
