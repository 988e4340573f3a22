/*
 * Shows an image with red segments or red points in a modal window, through one shared static
 * Instance. Each Show method stores its data in protected fields, clears the other kind of
 * overlay, sets the status text and then blocks in ShowDialog until the close button hides the
 * form. The nested CanvasPanel reads those fields when it paints.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SELTANIA.Vision;

namespace ErrorCorrection{
	public class PreviewForm : System.Windows.Forms.Form {
		public static PreviewForm Instance = new PreviewForm();
		/// <summary>
		/// Created as a CanvasPanel and given this form as its Owner in the constructor, which is
		/// how its OnPaint reaches Image, Points and Segments.
		/// </summary>
		protected System.Windows.Forms.Panel Canvas = new CanvasPanel();
		protected System.Windows.Forms.Button CloseButton = new System.Windows.Forms.Button();
		protected System.Windows.Forms.Label StatusLabel = new System.Windows.Forms.Label();
		/// <summary>
		/// Set true by the close button, then reset to false as soon as ShowDialog returns.
		/// </summary>
		protected bool Confirmed = false;
		protected SELTANIA.Vision.RImage Image=null;
		protected Segment[] Segments = null;
		protected ObjectList Points=null;
		
		public PreviewForm(){
			this.SuspendLayout();
			((CanvasPanel)this.Canvas).Owner = this;
			
			this.Canvas.Location = new System.Drawing.Point(6, 30);
			this.Canvas.Name = TextResources.StringTable.GetString157();
			this.Canvas.Size = new System.Drawing.Size(380, 400);
			
			this.CloseButton.Location = new System.Drawing.Point(5, 464);
			this.CloseButton.Text = TextResources.StringTable.GetString158();
			this.CloseButton.Size = new System.Drawing.Size(70, 22);
			this.CloseButton.Click += new System.EventHandler(this.OnCloseClick);
			
			this.StatusLabel.Location = new System.Drawing.Point(85, 470);
			this.StatusLabel.Size = new System.Drawing.Size(300, 16);
			
			this.ClientSize = new System.Drawing.Size(700, 500);
			this.Controls.AddRange(new System.Windows.Forms.Control[]{this.Canvas, this.StatusLabel, this.CloseButton});
			this.Text = TextResources.StringTable.GetString159();
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// Wraps one segment in a one-element array so it goes through the same path as
		/// ShowSegments.
		/// </summary>
		public void ShowSegment(SELTANIA.Vision.RImage image, Segment segment, System.String message) {
			Segment[] list = new Segment[1];
			list[0] = segment;
			this.ShowSegments(image, list, message);
		}
		public void ShowSegments(SELTANIA.Vision.RImage image, Segment[] segments, System.String message) {
			Image = image;
			Segments = segments;
			Points = null;
			StatusLabel.Text = message;
			Location = new System.Drawing.Point(0, 0);
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			// Blocks until the dialog ends; hiding a modal form, as OnCloseClick does, ends it.
			ShowDialog();
			Confirmed = false;
			this.Refresh();
		}
		public void ShowPoints(SELTANIA.Vision.RImage image, ObjectList points, System.String message) {
			Image = image;
			Points = points;
			Segments = null;
			StatusLabel.Text = message;
			Location = new System.Drawing.Point(0, 0);
			StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			ShowDialog();
			Confirmed = false;
			this.Refresh();
		}
		private void OnCloseClick(System.Object sender, System.EventArgs e) {
			Confirmed = true;
			this.Hide();
		}
		
		// View ////////////////////////////////////////////////////////////
		private class CanvasPanel : System.Windows.Forms.Panel {
			public PreviewForm Owner;
			protected override void OnPaint (System.Windows.Forms.PaintEventArgs e) {
				Graphics graphics = e.Graphics;
				// Only the top-left 100 by 100 pixels are cleared to white before the image is
				// drawn at the origin.
				graphics.FillRectangle(System.Drawing.Brushes.White, new System.Drawing.Rectangle(0, 0, 100, 100));
				if(this.Owner.Image!=null)graphics.DrawImage(this.Owner.Image.GetBitmap(), new System.Drawing.PointF(0, 0));
				if(this.Owner.Points!=null) {
					for(int index=0; index<this.Owner.Points.GetCount(); index++) {
						PointD point=(PointD)this.Owner.Points.GetAt(index);
						graphics.FillRectangle(System.Drawing.Brushes.Red, new System.Drawing.Rectangle((int)point.X, (int)point.Y, 1, 1));
					}
				}
				if(this.Owner.Segments != null) {
					for(int index = 0; index<this.Owner.Segments.GetLength(0); index++) {
						// Null entries in the segment array are skipped, and points and segments
						// are drawn in red at image coordinates with no scaling.
						if(this.Owner.Segments[index]!=null) graphics.DrawLine(System.Drawing.Pens.Red, (int)this.Owner.Segments[index].StartX, (int)this.Owner.Segments[index].StartY, (int)this.Owner.Segments[index].EndX, (int)this.Owner.Segments[index].EndY);
					}
				}
			}
		}
	}
}
