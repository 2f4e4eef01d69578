using System.Collections;

namespace WeldeLin.Graphing
{
	/// <summary>
	/// A curve of a Graph split into the lists the curve editors walk through. UnitySlopeKnee
	/// holds the curve's own points followed by four outline points that close the area under
	/// the curve along the frame; CompressorSlopeKnee holds the points of a second slope, if any.
	/// The lists are new on each call, the points in them are the curve's own.
	/// </summary>
	public class ActiveCurve
	{
		private ArrayList unityslopeknee;
		private ArrayList compressorslopeknee;
		private PointCollection allpoints;

		public ArrayList UnitySlopeKnee
		{
			get { return unityslopeknee; }
		}

		public ArrayList CompressorSlopeKnee
		{
			get { return compressorslopeknee; }
		}

		public PointCollection AllPoints
		{
			get { return allpoints; }
		}

		public ActiveCurve(ArrayList unityslopeknee, ArrayList compressorslopeknee, PointCollection allpoints)
		{
			this.unityslopeknee = unityslopeknee;
			this.compressorslopeknee = compressorslopeknee;
			this.allpoints = allpoints;
		}
	}
}
