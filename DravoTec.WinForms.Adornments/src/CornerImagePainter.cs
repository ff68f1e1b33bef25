/*
 * Paints border segments from two bitmap layers copied from a StockBorderPainter in the
 * constructor. Within each drawing method, the secondary layer is drawn first with the inherited
 * color attributes, and then the primary layer is drawn on top without attributes when it has an
 * image. Draw stretches one segment into a rectangle, and DrawEdge either stretches or tiles an
 * edge segment. Paint stamps the four outer corners from the secondary layer only. TryInset and
 * GetSize derive border paddings from segment bounds.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using DravoTec.WinForms;
using DravoTec.WinForms.Internal;

#pragma warning disable

namespace DravoTec.WinForms.Adornments
{
	internal sealed class CornerImagePainter: BorderPainterBase
	{
		StockBorderPainter source;
		internal BorderBitmapSet PrimaryLayer;
		internal BorderBitmapSet SecondaryLayer;
		internal PainterFlags Flags;

		public CornerImagePainter(StockBorderPainter source): base(source)
		{
			this.source=source;
			this.PrimaryLayer=source.NormalBorders;
			this.SecondaryLayer=source.MaskedBorders;
			this.Flags=source.Flags;
			// With the InternalRectObj flag set, the source's border type is also applied through
			// SetSimpleBorder.
			if ((this.Flags & PainterFlags.InternalRectObj) != 0)
				this.SetSimpleBorder(source.BorderType);
		}

		public override void Draw(IGraphicsEx g, AdornmentPlacement placement, ref Rectangle rectangle)
		{
			SegmentImage primary=this.PrimaryLayer[placement];
			SegmentImage secondary=this.SecondaryLayer[placement];
			// The secondary image is drawn unconditionally, but the primary is skipped when its
			// image is null.
			g.DrawImage(secondary.Image,rectangle,secondary.Bounds.X,secondary.Bounds.Y,secondary.Bounds.Width,secondary.Bounds.Height,GraphicsUnit.Pixel,colorAttributes);
			if (primary.Image!=null)
				g.DrawImage(primary.Image,rectangle,primary.Bounds.X,primary.Bounds.Y,primary.Bounds.Width,primary.Bounds.Height,GraphicsUnit.Pixel,null);
		}

		public override void DrawEdge(IGraphicsEx g, AdornmentPlacement placement, ref Rectangle rectangle, int mode, bool horizontal)
		{
			SegmentImage primary=this.PrimaryLayer[placement];
			SegmentImage secondary=this.SecondaryLayer[placement];
			Rectangle primaryBounds=primary.Bounds;
			Rectangle secondaryBounds=secondary.Bounds;
			int bx=secondaryBounds.X;
			int by=secondaryBounds.Y;
			int bw=secondaryBounds.Width;
			int bh=secondaryBounds.Height;
			int cx=primaryBounds.X;
			int cy=primaryBounds.Y;
			int cw=primaryBounds.Width;
			int ch=primaryBounds.Height;
			// Tiling of the secondary is chosen only with the MaskScale flag and a nonzero mode.
			// Otherwise the secondary is stretched at once from its source cropped by one pixel at
			// each end along the edge; a 10-pixel-tall source uses rows 1 to 8.
			bool tileSecondary=false;

			// stretched background layer
			if ((this.Flags & PainterFlags.MaskScale) != 0 && mode!=0)
				tileSecondary=true;
			else if (!horizontal)
				g.DrawImage(secondary.Image,rectangle,bx,by+1,bw,bh-2,GraphicsUnit.Pixel,colorAttributes);
			else
				g.DrawImage(secondary.Image,rectangle,bx+1,by,bw-2,bh,GraphicsUnit.Pixel,colorAttributes);

			// Mode 0 stretches the primary with the same one-pixel crop and stops, while any other
			// mode tiles.
			if (mode==0)
			{
				if (primary.Image==null)
					return;
				if (!horizontal)
					g.DrawImage(primary.Image,rectangle,cx,cy+1,cw,ch-2,GraphicsUnit.Pixel,null);
				else
					g.DrawImage(primary.Image,rectangle,cx+1,cy,cw-2,ch,GraphicsUnit.Pixel,null);
				return;
			}

			// tiled segments
			int x=rectangle.Left;
			int y=rectangle.Top;
			// The target starts at the rectangle's top-left corner, sized from the primary bounds,
			// and both tiling passes advance this same rectangle.
			Rectangle target=new Rectangle(x,y,primaryBounds.Width,primaryBounds.Height);
			if (!horizontal)
			{
				if (tileSecondary)
				{
					// Whole tiles are drawn while a full source height still fits, and the last
					// partial tile crops the source instead of scaling it. With Top 0, Bottom 25
					// and bh 10, tiles land at 0 and 10, and rows 20 to 24 get a 5-row crop.
					int secondaryLimit=rectangle.Bottom-bh;
					while (y<=secondaryLimit)
					{
						g.DrawImage(secondary.Image,target,bx,by,bw,bh,GraphicsUnit.Pixel,colorAttributes);
						target.Y+=bh;y+=bh;
					}
					if (y<rectangle.Bottom)
					{
						target.Height=rectangle.Bottom-y;
						g.DrawImage(secondary.Image,target,bx,by,bw,target.Height,GraphicsUnit.Pixel,colorAttributes);
					}
					// The position and target are reset so the primary pass restarts at the top
					// instead of continuing where the secondary ended.
					y=rectangle.Top;
					target=new Rectangle(x,y,primaryBounds.Width,primaryBounds.Height);
				}
				if (primary.Image==null)
					return;
				int primaryLimit=rectangle.Bottom-ch;
				while (y<=primaryLimit)
				{
					g.DrawImage(primary.Image,target,primaryBounds.X,primaryBounds.Y,primaryBounds.Width,primaryBounds.Height,GraphicsUnit.Pixel,null);
					target.Y+=ch;y+=ch;
				}
				if (y<rectangle.Bottom)
				{
					target.Height=rectangle.Bottom-y;
					g.DrawImage(primary.Image,target,primaryBounds.X,primaryBounds.Y,cw,target.Height,GraphicsUnit.Pixel,null);
				}
			}
			else
			{
				// The horizontal branch mirrors the vertical one, stepping by widths along X.
				if (tileSecondary)
				{
					int secondaryLimit=rectangle.Right-bw;
					while (x<=secondaryLimit)
					{
						g.DrawImage(secondary.Image,target,bx,by,bw,bh,GraphicsUnit.Pixel,colorAttributes);
						target.X+=bw;x+=bw;
					}
					if (x<rectangle.Right)
					{
						target.Width=rectangle.Right-x;
						g.DrawImage(secondary.Image,target,bx,by,target.Width,bh,GraphicsUnit.Pixel,colorAttributes);
					}
					x=rectangle.Left;
					target=new Rectangle(x,y,primaryBounds.Width,primaryBounds.Height);
				}
				if (primary.Image==null)
					return;
				int primaryLimit=rectangle.Right-cw;
				while (x<=primaryLimit)
				{
					g.DrawImage(primary.Image,target,cx,cy,cw,ch,GraphicsUnit.Pixel,null);
					target.X+=cw;x+=cw;
				}
				if (x<rectangle.Right)
				{
					target.Width=rectangle.Right-x;
					g.DrawImage(primary.Image,target,cx,cy,target.Width,ch,GraphicsUnit.Pixel,null);
				}
			}
		}

		/// <summary>
		/// The location is the corner point itself, so right and bottom corners are shifted back by
		/// the image size to end at it; a Right of 200 with an 8-pixel width puts X at 192.
		/// </summary>
		private void DrawCorner(IGraphicsEx g, AdornmentPlacement placement, Point location, ImageAttributes attributes)
		{
			SegmentImage segment=this.SecondaryLayer[placement];
			Rectangle rectangle=segment.Bounds;
			if ((placement & AdornmentPlacement.Right) != 0)
				location.X-=rectangle.Width;
			if ((placement & AdornmentPlacement.Bottom) != 0)
				location.Y-=rectangle.Height;
			Rectangle target=new Rectangle(location,rectangle.Size);
			g.DrawImage(segment.Image,target,rectangle.X,rectangle.Y,rectangle.Width,rectangle.Height,GraphicsUnit.Pixel,attributes);
		}

		public override void Paint(ref PaintInfo info, ref Rectangle rectangle)
		{
			// Attributes built from the external color are created on each call and disposed after
			// all four corners are drawn.
			ImageAttributes attributes=BorderPainterBase.CreateColorAttributes(info.adornmentInfo.clrExternal);
			IGraphicsEx gi=info.gx; 
			// Corners are anchored at (0,0) and at Right/Bottom, not at rectangle.Left/Top.
			this.DrawCorner(gi,AdornmentPlacement.OuterTopLeft,new Point(0,0),attributes);
			this.DrawCorner(gi,AdornmentPlacement.OuterTopRight,new Point(rectangle.Right,0),attributes);
			this.DrawCorner(gi,AdornmentPlacement.OuterBottomLeft,new Point(0,rectangle.Bottom),attributes);
			this.DrawCorner(gi,AdornmentPlacement.OuterBottomRight,new Point(rectangle.Right,rectangle.Bottom),attributes);
			attributes.Dispose();
		}

		public override bool TryInset(ref Rectangle rectangle, bool p, Adornment adornment)
		{
			// If the base painter handles the inset, its result stands and no segment padding is
			// applied.
			if (base.TryInset(ref rectangle,p,adornment))
				return true;

			// get padding
			Size top=this.GetSize(AdornmentPlacement.Top);
			Size bottom=this.GetSize(AdornmentPlacement.Bottom);
			Size left=this.GetSize(AdornmentPlacement.Left);
			Size right=this.GetSize(AdornmentPlacement.Right);

			// update attributed rect by paddings
			rectangle.Y+=top.Height;
			rectangle.Height-=top.Height+bottom.Height;
			rectangle.X+=left.Width;
			rectangle.Width-=left.Width+right.Width;
			return true;
		}

		public override Size GetSize(AdornmentPlacement placement)
		{
			BorderBitmapSet layers;
			// Sizes come from the primary layer unless it is empty, in which case the secondary
			// layer is used.
			if (this.PrimaryLayer.IsEmpty)
				layers=this.SecondaryLayer;
			else
				layers=this.PrimaryLayer;

			if (placement!=0)
			{
				SegmentImage segment=layers[placement];
				// When the chosen layer has no image for this placement, the secondary layer's
				// bounds size is returned instead.
				if (segment.Image==null)
				{
					Rectangle r=this.SecondaryLayer[placement].Bounds;
					return r.Size;
				}
				else
				{
					Rectangle r=layers[placement].Bounds;
					return r.Size;
				}
			}

			AdornmentPlacement first;
			AdornmentPlacement second;
			switch (placement)
			{
			case AdornmentPlacement.Top:
				first=AdornmentPlacement.TopLeft;
				second=AdornmentPlacement.TopRight;
				break;
			case AdornmentPlacement.Center:
				first=AdornmentPlacement.CenterStart;
				second=AdornmentPlacement.CenterEnd;
				break;
			case AdornmentPlacement.Bottom:
				first=AdornmentPlacement.BottomLeft;
				second=AdornmentPlacement.BottomRight;
				break;
			case AdornmentPlacement.Left:
				first=AdornmentPlacement.TopLeft;
				second=AdornmentPlacement.BottomLeft;
				break;
			case AdornmentPlacement.Right:
				first=AdornmentPlacement.TopRight;
				second=AdornmentPlacement.BottomRight;
				break;
			default:
				return new Size(0,0);
			}

			// A side's size is the larger of its two corner segments in each dimension; for
			// example, 4x6 and 5x3 give 5x6.
			Rectangle firstBounds=layers[first].Bounds;
			Size i=firstBounds.Size;
			Rectangle secondBounds=layers[second].Bounds;
			Size j=secondBounds.Size;
			return new Size(Math.Max(i.Width,j.Width),Math.Max(i.Height,j.Height));
		}
	}
}
