using System;
using System.Windows.Forms;
using SELTANIA.Vision;

namespace ErrorCorrection
{
	/// <summary>
	/// Class that collects the points connected to a start point which have the image's white color
	/// </summary>
	public class PathTracer{
		private	PointD	startPoint =null;
		private	RImage	image=null;
		
		private ObjectList queue=new ObjectList();
		
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="image">RImage (color or grayscale)</param>
		/// <param name="start">Coordinates to start from</param>
		/// <param name="createMask">true: the image's mask is created first.  false: not created</param>
		public PathTracer(SELTANIA.Vision.RImage image, PointD start, System.Boolean createMask){
			startPoint=start;
			this.image=image;
			if(createMask)this.image.CreateMask();
			queue.Append(start);
			// The start is returned by the first PopNextPoint whatever its colour.
			this.image.MarkVisited(start);
		}
		
		/// <summary>
		/// Takes the next point and queues its unvisited neighbours
		/// </summary>
		/// <returns>Coordinate that is connected, or null when none is left</returns>
		public PointD PopNextPoint(){
			// Breadth-first: points leave from the front in the order they were queued.
			if(queue.GetCount() == 0)return null;
			PointD current = (PointD)queue.GetAt(0);
			queue.RemoveAt(0);
			for(int direction = 1;direction <= 8;direction++){
				PointD neighbor = image.GetNeighbor(current,direction);
				if(neighbor!=null){
					// Neighbours are marked even when not white, so each is tested once; the marks
					// live in the image and outlast this tracer.
					if(!image.IsVisited(neighbor)){
						image.MarkVisited(neighbor);
						if(image.GetPixel(neighbor) == SELTANIA.Vision.RImage.WhiteColor){
							queue.Append(neighbor);
						}
					}
				}
			}
			return current;
		}		
	}
	
}
