/*
 * Joins a start and an end PointChain with a width fixed at construction and a penalty derived
 * from the end chain, which SetPenalty may later replace.
 */
namespace ErrorCorrection
{
	public class WeightedLink
	{
		public PointChain Start;
		public PointChain End;
		private double width = 0;
		private double penalty = 0;

		public WeightedLink(PointChain start, PointChain end, double linkWidth)
		{
			this.Start = start;
			this.End = end;
			this.width = linkWidth;
			// The penalty is the end chain's point count times 7/24, e.g. 48 points give 14.0; end
			// must be non-null.
			this.penalty = end.GetPointCount() / 24.0 * 7;
		}

		public double GetWidth()
		{
			return this.width;
		}

		public PointChain GetStart()
		{
			return this.Start;
		}

		public void SetStart(PointChain chain)
		{
			this.Start = chain;
		}

		public PointChain GetEnd()
		{
			return this.End;
		}

		public void SetEnd(PointChain chain)
		{
			this.End = chain;
		}

		public double GetPenalty()
		{
			return this.penalty;
		}

		public void SetPenalty(double value)
		{
			this.penalty = value;
		}
	}
}
