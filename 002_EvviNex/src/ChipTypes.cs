// The AD1940 family's own types: the chip's memories and program word (Sigma1xx), and the
// namespaces 002 imports for its controls and maths, which hold no type these files use.
namespace EvviNex.Sigma1xx
{
	/// <summary>The chip's program memory and data memory.</summary>
	public enum ProMemory { PM, DM }

	/// <summary>Control codes of a program word; DataInext stops the word from executing.</summary>
	public enum ProToDataCtrl { DataInext = 1 }

	/// <summary>The program word.</summary>
	public static class ProgWordLike
	{
		/// <summary>Words of a program entry.</summary>
		public const int WordLength = 5;
	}

	/// <summary>Bit index of each hardware resource within the mask of its kind (inputs, outputs, volume controls).</summary>
	public enum DSP1940_params
	{
		Use_ADC1L = 0,
		Use_Out1L = 0, Use_Out1R, Use_Out2L, Use_Out2R, Use_DigOut,
		Use_AMP_ON = 0, Use_AMP_OFF, Use_Out1LVol, Use_Out1RVol, Use_Out2LVol, Use_Out2RVol, Use_ADC1LVol
	}
}

namespace EvviNex.DSPMath
{
	public static class DSPMathNamespace002 { }
}
