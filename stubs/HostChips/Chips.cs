// Stand-in for the design tool's own chips of the IDsp1953 and IDspSigma100 families, which are
// not in the project: plain chips that name their family, so that the algorithms of those
// families can be placed. Not the real host code.
using System;
using System.Drawing;
using EvviNex;

namespace Analog.BaseLib.IC
{
	[Serializable]
	[ICSupport(KnownColor.LightSteelBlue, typeof(IDsp1953), 2L, 2L)]
	public class DSP1953 : BaseIC
	{
	}

	[Serializable]
	[ICSupport(KnownColor.Khaki, typeof(IDspSigma100), 8L, 8L)]
	public class DSPSigma100 : BaseIC
	{
	}
}
