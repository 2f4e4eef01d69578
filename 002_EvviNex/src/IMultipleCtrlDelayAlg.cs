/*
 * Declares five interfaces: a resource pool that reports a count and reserves or returns by
 * number, two mixer algorithm shapes exposing two ComplexArr inputs, a mixer cell receiving such a
 * pair, and a sink for boost and compressor values.
 */
namespace EvviNex
{
	public interface IMultipleCtrlDelayAlg
	{
		int GetAvailableResources();
		bool ReserveResources(int i);
		void ReturnResources(int i);	
	}

	public interface IDynamicsMixerAlg
	{
		Analog.ComplexN.ComplexArr Input1{get;}
		Analog.ComplexN.ComplexArr Input2{get;}
	}

	public interface IDynamicsMixerAlgSingle
	{
		Analog.ComplexN.ComplexArr Input1{get;}
		Analog.ComplexN.ComplexArr Input2{get;}
	}

	public interface IDynamicsMixerCell
	{
		void ReceiveComplexInputs(Analog.ComplexN.ComplexArr input1,Analog.ComplexN.ComplexArr input2);
	}

	public interface IEnhanceShared
	{
		void SendBoostInfo(double frequency,double boost);
		void SendCompressorInfo(double timeconstant,double threshold);
	}
}
