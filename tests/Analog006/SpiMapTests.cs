/*
 * Checks BaseSpiSpecMap: it collects a subclass's memory fields and register fields ordered by
 * start address, finds the field holding an address, and throws when two fields overlap.
 */
using System;
using Analog.Data;
using Analog.FixInt;
using Xunit;

namespace Tests.Analog006
{
	/// <summary>Job 6: a chip's SPI map.</summary>
	public class SpiMapTests
	{
		class ChipMap : BaseSpiSpecMap
		{
			public MemoryField Program = new MemoryField(1024, 2559, 5, 5);
			public MemoryField Param = new MemoryField(0, 1023, 4, 4);
			public Register Control = RegisterTests.NewReg("CTRL", 2642);
		}

		class OverlappingMap : BaseSpiSpecMap
		{
			public MemoryField Param = new MemoryField(0, 1023, 4, 4);
			public MemoryField Program = new MemoryField(1000, 2559, 5, 5);
		}

		[Fact]
		public void MemoryFieldsByAddressWithoutOverlap()
		{
			ChipMap map = new ChipMap();
			MemoryField[] fields = map.GetMemoryFields();
			// The register's field at 2642 is listed along with the memory fields, in address
			// order.
			Assert.Equal(new uint[] { 0, 1024, 2642 }, Array.ConvertAll(fields, f => f.Start));
			Assert.Equal(1024u, map.GetMemoryField(2000).Start);
			Assert.Equal(2642u, map.GetMemoryField(2642).Start);
			map.CheckForOverlap();
		}

		[Fact]
		public void OverlapAndMissingAddress()
		{
			// 1000..2559 overlaps 0..1023. An address no field covers gives an empty field, and a
			// map with no fields returns null.
			Assert.Throws<InvalidOperationException>(() => new OverlappingMap().CheckForOverlap());
			Assert.False(new ChipMap().GetMemoryField(3000).IsNotEmpty);
			Assert.Null(new BaseSpiSpecMap().GetMemoryFields());
		}
	}
}
