using System;
using System.Drawing;
using SELTANIA.Vision;


namespace ErrorCorrection
{
	/// <summary>
	/// 
	/// Chain of connected points traced from a seed point
	/// 
	/// </summary>
	public class PointChain
	{
		/// <summary>
		/// Seed coordinates
		/// </summary>
		private PointD seedPoint = null;
		/// <summary>
		/// Centre of gravity coordinates
		/// (Averaging of the connection coordinates)
		/// </summary>
		private PointD centroid = null;
		/// <summary>
		/// number of connections
		/// </summary>
		private int pointCount = 0;
		private Segment fitSegment = null;
		private Segment primarySegment = null;
		
		private PointD[] boundaryPoints=null;
		private double fitLength=0;
		
		// Extreme values of the distance from the origin
		// min : on the upper left
		// max : bottom right
		
		internal PointD MinMagnitudePoint = new PointD(999999,999999);
		internal double MinMagnitude = 999999;
        internal PointD MaxMagnitudePoint = new PointD(0,0);		
        internal double MaxMagnitude = 0;

		public double MinX = 1000000;
		public double MinY = 1000000;
        public double MaxY = 0;
        public double MaxX = 0;
		
		protected bool MarkerReached=false;
		
		/// <summary>
		/// Leftmost coordinates
		/// </summary>
		public double LeftmostX = -1;
		public double LeftmostY = -1;
		/// <summary>
		/// Rightmost coordinates
		/// </summary>
		public double RightmostX = -1;
		public double RightmostY = -1;
		/// <summary>
		/// Topmost coordinates
		/// </summary>
		public double TopmostX = -1;
		public double TopmostY = -1;
		/// <summary>
		/// Bottommost coordinates
		/// </summary>
		public double BottommostX = -1;
		public double BottommostY = -1;
		/// <summary>
		/// Tracing runs here and leaves every reached pixel marked visited in the image.
		/// </summary>
		public PointChain(RImage image,PointD seed){
			seedPoint = seed;
			this.Trace(image,seed,null);
		}
		
		public PointChain(RImage image,PointD seed,PointD marker){
			seedPoint = seed;
			this.Trace(image,seed,marker);
		}
		
		private void Trace(RImage image,PointD seed,PointD marker){
				PathTracer tracer = new PathTracer(image,seed,false);
				double sumY = 0;
				double sumX = 0;
				// The seed is always the first point popped, so pointCount is at least 1 and the
				// centroid divisor is never zero.
				MinX = seed.X;
				MaxX = seed.X;
				MinY = seed.Y;
				MaxY = seed.Y;
				pointCount = 0;
                this.LeftmostX = (int)seed.X;
	            this.LeftmostY = (int)seed.Y;
                this.TopmostX = (int)seed.X;
                this.TopmostY = (int)seed.Y;
                this.RightmostX = (int)seed.X;
                this.RightmostY = (int)seed.Y;
                this.BottommostX = (int)seed.X;
                this.BottommostY = (int)seed.Y;
				ObjectList boundary = new ObjectList();
				PointD current = tracer.PopNextPoint();
				while(current!=null){
					
					// The marker must match both coordinates exactly.
					if(marker!=null){// does the region reach the marker point
						if(current.X==marker.X && current.Y==marker.Y)MarkerReached=true;
					}
					
					if(current.X<MinX)MinX=current.X;
					if(current.Y<MinY)MinY=current.Y;
					if(current.X>MaxX)MaxX=current.X;
					if(current.Y>MaxY)MaxY=current.Y;
					
					// Leftmost coordinates
					if(current.X <this.LeftmostX){
						this.LeftmostX=(int)current.X;
						this.LeftmostY=(int)current.Y;
					}
					// Rightmost coordinates
					if(current.X >this.RightmostX){
						this.RightmostX=(int)current.X;
						this.RightmostY=(int)current.Y;
					}
					// Topmost coordinates
					if(current.Y <this.TopmostY){
						this.TopmostX=(int)current.X;
						this.TopmostY=(int)current.Y;
					}
					// Bottommost coordinates
					if(current.Y >this.BottommostY){
						this.BottommostX=(int)current.X;
						this.BottommostY=(int)current.Y;
					}
					
					// Distance from (0,0); the nearest and farthest points become a DetectedLine's
					// start and end.
					double magnitude=System.Math.Sqrt(current.X*current.X + current.Y*current.Y);
					if(magnitude<MinMagnitude){
						this.MinMagnitude=magnitude;
						MinMagnitudePoint = current;
					}
					if(magnitude>MaxMagnitude){
						MaxMagnitude=magnitude;
						MaxMagnitudePoint = current;
					}
					pointCount++;
					// Truncated coordinates, so the centroid averages whole pixels.
					sumY += (int)current.Y;
					sumX += (int)current.X;
					// Only points with a black neighbour take part in the line fit.
					if(image.HasBlackNeighbor(current))boundary.Append(current);
					current = tracer.PopNextPoint();
				}
				boundaryPoints=new PointD[boundary.GetCount()];
				for(int index=0;index<boundaryPoints.Length;index++){
					boundaryPoints[index]=(PointD)boundary.GetAt(index);
				}
				centroid = new PointD(sumX/pointCount,sumY/pointCount);
		}
		/// <summary>
		/// Methods to retrieve the seed coordinates
		/// </summary>
		/// <returns>Seed coordinates</returns>
		public PointD GetSeedPoint(){
			return seedPoint;
		}
		/// <summary>
		/// Methods to retrieve the center of gravity coordinates
		/// </summary>
		/// <returns>Centre of gravity coordinates</returns>
		public PointD GetCentroid(){
			return centroid;
		}
		/// <summary>
		/// Methods to retrieve the number of connections
		/// </summary>
		/// <returns>Number of connected</returns>
		public int GetPointCount(){
			return pointCount;
		}
		/// <summary>
		/// Number of boundary points
		/// </summary>
		/// <returns>Number of boundary points</returns>
		public int GetSampleCount(){
			// Valid only before RefineSegment, which releases the boundary array.
			return boundaryPoints.Length;
		}
		/// <summary>
		/// Method for obtaining a straight line
		///  which best fit the linked points
		/// </summary>
		/// <returns>Best fit line</returns>
		public Segment GetPrimarySegment(){
			return primarySegment;
		}
		/// <summary>
		/// Fits the primary segment along the boundary points
		/// </summary>
		/// <param name="image">Image used</param>
		public void RefineSegment(RImage image){
			// Runs once. At least one boundary point must have Y at most centroid.Y+0.5, or first
			// stays null and DistanceTo below throws.
			if(fitSegment!=null)return;
			double best = -1;
			PointD first = null;
			// First end: the boundary point not below the centroid whose line to the centroid has
			// the least sum of squared boundary distances. Each trial scans every boundary point,
			// so cost is quadratic.
			for(int index=0; index<boundaryPoints.Length;index++){
				PointD candidate = boundaryPoints[index];
				if(candidate.Y <= centroid.Y+0.5){
					Segment trial=new Segment(centroid.X,centroid.Y,candidate.X,candidate.Y);
					double error = this.SumSquaredDistances(image,trial);
					if(error<best || best == -1){
						best = error;
						first = candidate;
					}
				}
			}
			
			// The second end must lie farther from the first end than the centroid does.
			double	minDistance = first.DistanceTo(centroid);
			
			// then the second end point
			best = -1;
			// With no qualifying candidate the second end stays at the centroid.
			PointD second = centroid;
			
			for(int index=0;index<boundaryPoints.Length;index++){
				PointD candidate = boundaryPoints[index];
				if(candidate.Y >= centroid.Y-0.5){
					double distance = first.DistanceTo(candidate);
					if(distance>minDistance){
						Segment trial=new Segment(first.X,first.Y,candidate.X,candidate.Y);
						double error = this.SumSquaredDistances(image,trial);
						if(error<best || best == -1){
							best = error;
							second = candidate;
						}
					}
				}
			}
			double farthest = 0;
			
			
			// prepare the second straight line search
			primarySegment = new Segment(first.X,first.Y,second.X,second.Y);
			Segment guide = primarySegment;
			
			for(int index=0;index<boundaryPoints.Length;index++){
				PointD candidate = boundaryPoints[index];
				if(candidate.Y >= centroid.Y-0.5){
					double distance = first.DistanceTo(candidate);
					if(distance>minDistance){
						// Distance to the infinite guide line; points within 1 pixel qualify.
						double offset = guide.DistanceTo(candidate);
						if(offset<=1 &&distance>farthest){
							second = candidate;
							farthest = distance;
						}
					}
				}
			}
			// The first end is searched from the updated second end, so the two passes must run in
			// this order.
			farthest = 0;
			for(int index=0;index<boundaryPoints.Length;index++){
				PointD candidate = boundaryPoints[index];
				if(candidate.Y <= centroid.Y+0.5){
					double distance = second.DistanceTo(candidate);
					if(distance>minDistance){
						double offset = guide.DistanceTo(candidate);
						if(offset<=1 &&distance>farthest){
							first = candidate;
							farthest = distance;
						}
					}
				}
			}
			
			fitSegment = new Segment(first.X,first.Y,second.X,second.Y);
			fitLength=fitSegment.GetLength();
			// SumSquaredDistances and GetSampleCount need the boundary points and must not run
			// after this.
			boundaryPoints=null;
		}
		/// <summary>
		/// Maximum distance from a point to the boundary points
		/// </summary>
		/// <param name="image">image used</param>
		/// <param name="origin">point evaluating</param>
		/// <returns>Maximum distance to the boundary points</returns>
		private double MaxDistanceFrom(RImage image,PointD origin){
			double maximum = 0;
			for(int index=0;index<boundaryPoints.Length;index++){
				PointD point = boundaryPoints[index];
				double distance=origin.DistanceTo(point);
				if(distance>maximum)maximum = distance;
			}
			return maximum;
		}

		/// <summary>
		/// Sum of the squared distances from the boundary points to the line
		/// </summary>
		/// <param name="image">image used</param>
		/// <param name="line">straight line evaluating</param>
		private double SumSquaredDistances(RImage image,Segment line){
			double sum=0;
			for(int index=0;index<boundaryPoints.Length;index++){
				PointD point = boundaryPoints[index];
				double distance=line.DistanceTo(point);
				sum+=distance*distance;

			}
			return sum ;
		}
		
		
		
		/// <summary>
		/// Method whether another chain's centroid lies near this chain's perpendicular line
		/// </summary>
		/// <param name="other">Chain to be checked</param>
		/// <returns>true : yes,  false:No</returns>
		public bool IsAlignedWith(PointChain other){
			// Needs RefineSegment. The perpendicular passes through this midpoint, so the distance
			// is the other centroid's offset along this segment. Example: fitLength 50 accepts
			// offsets below 20.
			Segment perpendicular = this.GetPrimarySegment().GetPerpendicularLine();
			double distance = perpendicular.DistanceTo(other.GetCentroid());
			double limit = 0.4*System.Math.Abs(fitLength);
			return distance<limit;
		}
				
		public double GetFitLength(){
			return fitLength;
		}
		public bool IsMarkerReached(){
			return MarkerReached;
		}

	}
}
