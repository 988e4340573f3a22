/*
 * Groups three WeightedLink objects in a fixed first, second and third order with a distance that
 * starts at 0 and changes only through SetDistance; AverageWeight reads the width of each link
 * through its getter.
 */
namespace ErrorCorrection
{
	public class LinkTriad
	{
		private WeightedLink firstLink = null;
		private WeightedLink thirdLink = null;
		private WeightedLink secondLink = null;
		private double distance = 0;

		public LinkTriad(WeightedLink first, WeightedLink second, WeightedLink third)
		{
			this.firstLink = first;
			this.thirdLink = third;
			this.secondLink = second;
		}

		/// <summary>
		/// Mean of the three link widths, e.g. widths 2, 4 and 9 give 5.0; all three links must be
		/// non-null when this is called.
		/// </summary>
		public double AverageWeight()
		{
			return (this.GetFirstLink().GetWidth() + this.GetThirdLink().GetWidth() + this.GetSecondLink().GetWidth()) / 3.0;
		}

		public WeightedLink GetFirstLink()
		{
			return this.firstLink;
		}

		public void SetFirstLink(WeightedLink link)
		{
			this.firstLink = link;
		}

		public WeightedLink GetThirdLink()
		{
			return this.thirdLink;
		}

		public void SetThirdLink(WeightedLink link)
		{
			this.thirdLink = link;
		}

		public WeightedLink GetSecondLink()
		{
			return this.secondLink;
		}

		public void SetSecondLink(WeightedLink link)
		{
			this.secondLink = link;
		}

		public double GetDistance()
		{
			return this.distance;
		}

		public void SetDistance(double value)
		{
			this.distance = value;
		}
	}
}
