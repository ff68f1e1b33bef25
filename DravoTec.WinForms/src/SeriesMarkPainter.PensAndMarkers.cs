/*
 * Builds the fill brush and the border and marker pens for a series mark from its current
 * attributes, and draws marker shapes with them. ApplyFillBrush and UpdatePens compare the
 * attributes against cached values and rebuild a brush or pen only when something differs,
 * disposing the one it replaces and raising NewBrush or NewPen in m_flags. The DrawMarker methods
 * then pass m_brushFill, m_penMarker and m_penMarkerLeft to the static DrawMarkerShape. That
 * method, and ResolveMarkerShape, work from their arguments alone, so other painters can call them
 * as well.
 */
namespace DravoTec.WinForms {
  using System;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using DravoTec.WinForms.Internal;

  internal sealed partial class SeriesMarkPainter : Internal.PaintMarkBase {
    /// <summary>
    /// Does nothing while detecting. A brush is built only when the fill mode or colors differ from
    /// fmCache, corrCache and cor_HatchCache; otherwise the current brush stays. An unknown fill
    /// mode also leaves the current brush in place. Monochrome is drawn as a pattern in black on
    /// white, and white is also the color handed to the 3D engine.
    /// </summary>
    private void ApplyFillBrush(ref Rectangle rect, bool fGradientWidth) {
      if (m_bDetecting)
        return;

      Color corl = m_attributesThis.color;
      Color corr = m_attributesThis.alternateColor;
      Color cor = corl;
      Brush br = null;
      FillMode fill = m_attributesThis.fillMode;

      switch (fill) {
        case FillMode.Solid:
          if (fmCache != FillMode.Solid || corl != corrCache)
            br = new SolidBrush(corl);
          break;
        case FillMode.Monochrome:
        case FillMode.Pattern:
          if (fill == FillMode.Monochrome) {
            corl = Color.Black;
            cor = corr = Color.White;
          }
          if (fmCache != FillMode.Pattern || corl != corrCache || corr != cor_HatchCache)
            br = CreatePatternBrush(corl, corr);
          break;
        case FillMode.Gradient:
          if (fmCache != FillMode.Gradient || corl != corrCache || corr != cor_HatchCache)
            br = CreateGradientBrush(corl, corr, rect, fGradientWidth);
          break;
        default:
          br = null;
          break;
      }

      // Returning here keeps m_brushFill and the caches unchanged, so the disposal below only ever
      // happens when a replacement brush exists.
      if (br == null)
        return;

      if (m_engine3D != null)
        m_engine3D.SelectColor(m_gx, br, cor, m_attributesThis.borderEffect);

      if (m_brushFill != null)
        m_brushFill.Dispose();

      m_brushFill = br;
      corrCache = corl;
      cor_HatchCache = corr;
      fmCache = fill;
      m_flags |= PaintMarkFlags.NewBrush;
    }
    /// <summary>
    /// The border pen must be updated first, because UpdateMarkerPen reads the m_bBorders value
    /// that UpdateBorderPen sets.
    /// </summary>
    private void UpdatePens() {
      if (m_bDetecting)
        return;
      UpdateBorderPen();
      UpdateMarkerPen();
    }
    /// <summary>
    /// Gallery types that need a pen take the line attributes, and all others take the border
    /// attributes. When the type needs no pen and borders are off, a transparent pen is used
    /// instead. A transparent pen that already exists (alpha 0) is kept rather than rebuilt.
    /// </summary>
    private void UpdateBorderPen() {
      bool needPen = (m_dwTypeProp & GalleryProp.NeedPen) != 0;
      m_bBorders = !IsFlag(AttributesFlags.NoBorders);

      Pen newPen = null;

      if (needPen || m_bBorders) {
        LineInfo newLine = needPen ? m_attributesThis.line : m_attributesThis.border;
        // Passing true makes the pen use the fill color. That happens only for pen-based galleries
        // that do not have UseBorderForLines set.
        newLine.color = GetBorderColor(needPen && !IsFlag(AttributesFlags.UseBorderForLines));
        if (!newLine.Equals(ref lcCache) || m_penBorder == null) {
          newPen = newLine.CreatePen();
          newPen.Alignment = PenAlignment.Right;
          lcCache = newLine;
        }
      }
      else if (m_penBorder == null || m_penBorder.Color.A != 0) {
        newPen = new Pen(Color.Transparent);
      }

      if (newPen == null)
        return;

      if (m_penBorder != null)
        m_penBorder.Dispose();

      m_penBorder = newPen;
      m_flags |= PaintMarkFlags.NewPen;
    }

    /// <summary>
    /// Runs only for gallery types that have markers. The existing pen is reused when no per-point
    /// color or border color varies, there is no border effect, and borders are shown.
    /// </summary>
    private void UpdateMarkerPen() {
      if ((m_dwTypeProp & GalleryProp.Marker) == 0)
        return;

      if (m_penMarker != null && (m_dwMultiMask & (MultiFlag.BorderColor | MultiFlag.Color)) == 0 &&
        m_attributesThis.borderEffect == BorderEffect.None && m_bBorders)
        return;

      if (m_penMarker != null && !m_bDetecting)
        m_penMarker.Dispose();

      // When borders are off, the marker outline takes the fill color, so it blends into the
      // marker body.
      Color corFinal = GetBorderColor(!m_bBorders);
      m_penMarker = PaintUtils.CreatePen(corFinal, (float)m_attributesThis.border.width);

      // DrawMarkerShape compares the two pen references to decide what to draw. A white left pen
      // with a Raised effect gives a lit top-left edge, while the same pen in both slots gives a
      // plain outline.
      if (m_attributesThis.borderEffect == BorderEffect.Raised)
        m_penMarkerLeft = Pens.White;
      else
        m_penMarkerLeft = m_penMarker;
    }
    /// <summary>
    /// Monochrome fill or chart style always wins and gives black. Otherwise a true pen argument
    /// gives the fill color. With no border effect the border's own color is used, and any other
    /// effect derives its color from the fill color.
    /// </summary>
    private Color GetBorderColor(bool pen) {
      Color color;

      if (m_attributesThis.fillMode == FillMode.Monochrome)
        return Color.Black;
      if (IsStyle(ChartStyles.Monochrome))
        return Color.Black;

      if (pen)
        color = m_attributesThis.color;
      else if (m_attributesThis.borderEffect == BorderEffect.None)
        color = m_attributesThis.border.color;
      else
        color = PaintUtils.GetBorderColor(m_attributesThis.borderEffect, m_attributesThis.color);

      return color;
    }
    /// <summary>
    /// While detecting, a copy of the border pen is returned, whatever the arguments. A null line
    /// falls back to a pen in the resolved element color.
    /// </summary>
    public override Pen CreatePen(Line lineAttr, Internal.ElementColor color) {
      Color cor;
      if (m_bDetecting) {
        return PaintUtils.ClonePen(m_penBorder);
      }
      cor = Color.Empty;
      if (IsStyle(ChartStyles.Monochrome)) {
        cor = Color.Black;
      }
      if (lineAttr == null) {
        return new Pen(ResolveColor(color, Color.Empty));
      }
      return lineAttr.CreatePen(cor);
    }
    /// <summary>
    /// The highlight state adjusts the line color, and a highlighted line is drawn one unit wider
    /// than its attributes say.
    /// </summary>
    public override Pen CreatePenWithDimming(Line lineAttr, HighlightState highlight) {
      Color cor;
      Pen pen;
      if (m_bDetecting) {
        return PaintUtils.ClonePen(m_penBorder);
      }

      cor = lineAttr.Color;
      if (IsStyle(ChartStyles.Monochrome)) {
        cor = Color.Black;
      }

      cor = ApplyHighlightColor(cor, highlight);

      pen = lineAttr.CreatePen(cor);

      if (highlight == HighlightState.Highlighted) {
        pen.Width += 1;
      }
      return pen;
    }
    /// <summary>
    /// bOwn tells the caller whether it must dispose the pen. The shared Pens.Transparent returned
    /// with NoBorders is reported as not owned.
    /// </summary>
    public override Pen CreateBorderPen(Color cor, BorderEffect border_effect, out bool bOwn) {
      Pen pen;
      if (IsFlag(AttributesFlags.NoBorders)) {
        pen = Pens.Transparent;
        bOwn = false;
        return pen;
      }

      pen = new Pen(PaintUtils.GetBorderColor(border_effect, cor));
      bOwn = true;

      return pen;
    }

    /// <summary>
    /// w is a half size. For example, x=10 and w=3 give x0=6, wAux=7 and x1=13, a 7-pixel box with
    /// its right edge at x1. In monochrome style the body is filled black.
    /// </summary>
    public static void DrawMarkerShape(IGraphicsEx gx, int x, int y, int w, MarkerShape markershape, Brush brushFill, Pen penBorder, Pen penMarkerLeft,
      bool bMonochromeStyle, Font markerFont, Image image, Color colFill) {

      int wAux = 2 * w + 1;

      Brush markerBrush;
      if (bMonochromeStyle)
        markerBrush = Brushes.Black;
      else
        markerBrush = brushFill;

      int x0 = x - w - 1;
      int y0 = y - w - 1;
      int x1 = x0 + wAux;
      int y1 = y0 + wAux;

      // A Picture marker without an image falls back to a rectangle.
      if (markershape == MarkerShape.Picture && image == null)
        markershape = MarkerShape.Rect;

      switch (markershape) {
        case MarkerShape.None:
          break;
        case MarkerShape.Rect:
          gx.FillRectangle(markerBrush, x0, y0, wAux, wAux);
          // With distinct pens, the top and left edges are drawn one pixel inside using the
          // highlight pen, and the bottom and right edges with the border pen.
          if (penMarkerLeft != penBorder) {
            gx.DrawLine(penMarkerLeft, x0 + 1, y0 + 1, x0 + 1, y1);
            gx.DrawLine(penMarkerLeft, x0 + 1, y0 + 1, x1, y0 + 1);
            gx.DrawLine(penBorder, x0, y1, x1, y1);
            gx.DrawLine(penBorder, x1, y0, x1, y1);
          }
          else {
            gx.DrawRectangle(penBorder, x0, y0, wAux, wAux);
          }
          break;
        case MarkerShape.Circle: {
          gx.FillEllipse(markerBrush, x0, y0, wAux, wAux);
          gx.DrawEllipse(penBorder, x0, y0, wAux, wAux);
          break;
        }
        case MarkerShape.Triangle: {
          Point[] arrPts = {
          new Point(x, y - w),
          new Point(x - w, y + w),
          new Point(x + w, y + w)
        };
          gx.FillPolygon(markerBrush, arrPts);
          gx.DrawPolygon(penBorder, arrPts);
          if (penBorder != penMarkerLeft)
            gx.DrawLine(penMarkerLeft, arrPts[0].X, arrPts[0].Y, arrPts[1].X, arrPts[1].Y);
          break;
        }
        case MarkerShape.Diamond: {
          Point[] ptAux = {
          new Point(x, y - w),
          new Point(x + w, y),
          new Point(x, y + w),
          new Point(x - w, y)
        };
          gx.FillPolygon(markerBrush, ptAux);
          gx.DrawPolygon(penBorder, ptAux);
          if (penBorder != penMarkerLeft)
            gx.DrawLine(penMarkerLeft, ptAux[0].X, ptAux[0].Y + 1, ptAux[3].X + 1, ptAux[3].Y);
          break;
        }
        case MarkerShape.InvertedTriangle: {
          Point[] arrPts = new Point[3];
          arrPts[0].X = x;
          arrPts[0].Y = y + w;
          arrPts[1].X = x0;
          arrPts[1].Y = y0;
          arrPts[2].X = x + w;
          arrPts[2].Y = y0;
          gx.FillPolygon(markerBrush, arrPts);
          gx.DrawPolygon(penBorder, arrPts);
          if (penBorder != penMarkerLeft)
            gx.DrawLine(penMarkerLeft, x0 + 1, y0 + 1, arrPts[2].X - 1, y0 + 1);
          break;
        }
        case MarkerShape.Marble:
          Chart3DRenderer.FillSphere(gx, x0, y0, wAux, wAux, markerBrush, penBorder, true, colFill);
          break;
        case MarkerShape.HorizontalLine:
          gx.FillRectangle(markerBrush, x0, y, wAux + 1, 1);
          gx.DrawRectangle(penBorder, x0 - 1, y - 1, wAux + 2, 2);
          break;
        case MarkerShape.VerticalLine:
          gx.FillRectangle(markerBrush, x, y0, 1, wAux + 1);
          gx.DrawRectangle(penBorder, x - 1, y0 - 1, 2, wAux + 2);
          break;
        // Both outlines are drawn before the one-pixel fills, so the fills cover the place where
        // the outlines cross.
        case MarkerShape.Cross: {
          gx.DrawRectangle(penBorder, x0 - 1, y - 1, wAux + 2, 2);
          gx.DrawRectangle(penBorder, x - 1, y0 - 1, 2, wAux + 2);
          gx.FillRectangle(markerBrush, x0, y, wAux + 1, 1);
          gx.FillRectangle(markerBrush, x, y0, 1, wAux + 1);
          break;
        }
        // Each diagonal is drawn as three parallel strokes: border, then fill, then border. The
        // short horizontal strokes cap the four ends. The fill-colored pen is created here and
        // disposed at the end.
        case MarkerShape.X: {
          Pen penWhite = PaintUtils.CreatePenFromBrush(markerBrush);
          gx.DrawLine(penBorder, x0 - 1, y0, x1 - 1, y1);
          gx.DrawLine(penWhite, x0, y0, x1, y1);
          gx.DrawLine(penBorder, x0 + 1, y0, x1 + 1, y1);
          gx.DrawLine(penBorder, x1 - 1, y0, x0 - 1, y1);
          gx.DrawLine(penWhite, x1, y0, x0, y1);
          gx.DrawLine(penBorder, x1 + 1, y0, x0 + 1, y1);

          gx.DrawLine(penBorder, x0 - 1, y0, x0 + 1, y0);
          gx.DrawLine(penBorder, x0 - 1, y1, x0 + 1, y1);
          gx.DrawLine(penBorder, x1 - 1, y0, x1 + 1, y0);
          gx.DrawLine(penBorder, x1 - 1, y1, x1 + 1, y1);
          penWhite.Dispose();
          break;
        }
        case MarkerShape.Picture:
          gx.DrawImage(image, (RectangleF)new Rectangle(x - w, y - w, w * 2 + 1, w * 2 + 1));
          break;
        // Draws three overlapping, smaller shapes. The first two are gray with black outlines, and
        // only the triangle uses the caller's brush and border pen.
        case MarkerShape.Many: {
          DrawMarkerShape(gx, x - 1, y - 1, w - 1, MarkerShape.Rect, Brushes.Gray, Pens.Black, penMarkerLeft, bMonochromeStyle, markerFont, image, colFill);
          DrawMarkerShape(gx, x + 1, y + 1, w - 1, MarkerShape.Circle, Brushes.Gray, Pens.Black, penMarkerLeft, bMonochromeStyle, markerFont, image, colFill);
          DrawMarkerShape(gx, x, y + 2, w - 1, MarkerShape.Triangle, brushFill, penBorder, penMarkerLeft, bMonochromeStyle, markerFont, image, colFill);
          break;
        }
        default: {
            // A negative shape value -n draws the single character with code n, centered on (x, y)
            // in markerFont.
            if ((int)markershape < 0) {
              string sText = new string((char)Math.Abs((int)markershape), 1);

              StringFormat sf = new StringFormat();
              sf.Alignment = StringAlignment.Center;
              sf.LineAlignment = StringAlignment.Center;

              gx.DrawString(sText, markerFont, markerBrush, x, y, sf);
              sf.Dispose();
            }
            break;
          }
      }
    }

    /// <summary>
    /// The size comes from the attributes' markerSize.
    /// </summary>
    public override void DrawMarker(int x, int y, int z) {
      DrawMarker(x, y, z, (int)m_attributesThis.markerSize);
    }
    public override void DrawMarker(int x, int y, int z, int w) {
      if (m_attributesThis.markerShape == MarkerShape.None)
        return;

      bool show3D = IsFlag(AttributesFlags.Show3D);
      Internal.Point3D ptVisible;
      // When the 3D engine reports the point (0, 0, 100) as visible, the marker is moved by
      // m_zWidth in depth before projection.
      if (m_engine3D.IsVisible(0, 0, 100, out ptVisible))
        z += m_zWidth;

      if (show3D) {
        Internal.Point3D pt3D;
        pt3D.x = x;
        pt3D.y = y;
        pt3D.z = z;
        System.Drawing.Point pt = m_engine3D.Project(ref pt3D);
        x = pt.X;
        y = pt.Y;
      }

      MarkerShape markershape = ResolveMarkerShape(
        m_currentSeries, m_attributesThis.markerShape, m_attributesThis.fillMode);

      DrawMarkerShape(m_gx, x, y, w, markershape, m_brushFill, m_penMarker, m_penMarkerLeft,
        IsStyle(ChartStyles.Monochrome), m_markerFont, m_attributesThis.image, m_attributesThis.color);
    }

    /// <summary>
    /// For marker galleries, the marker pens and the monochrome style are used. Otherwise the
    /// border pen fills both pen slots, which turns off the two-tone edges. doPen controls whether
    /// a line is drawn through the marker.
    /// </summary>
    public void DrawMarkerOutlined(int x0, int y0, int width, int height, bool doPen) {
      MarkerShape markershape = ResolveMarkerShape(m_currentSeries, m_attributesThis.markerShape, m_attributesThis.fillMode);

      bool drawLine = (m_dwTypeProp & GalleryProp.Marker) != 0;

      DrawMarkerShapeScaled(m_gx, markershape, x0, y0, width, height, doPen ? m_penBorder : null, m_brushFill != null ? m_brushFill : Brushes.Transparent, drawLine ? m_penMarker : m_penBorder, drawLine ? m_penMarkerLeft : m_penBorder, m_markerFont, drawLine ? IsStyle(ChartStyles.Monochrome) : false, m_attributesThis.image, m_attributesThis.color);
    }

    public static void DrawMarkerShapeScaled(IGraphicsEx gr, MarkerShape markerShape, int iX, int iY, int iWTotal, int wM, Pen penBorder, Brush brushFill, Pen penMarker, Pen penMarkerLeft, Font markerFont, bool bIsMonochrome, Image image, Color colFill) {

      if (wM != 0) {
        gr.FillRectangle(brushFill, iX - iWTotal, iY - wM / 2, iWTotal * 2, wM);
        return;
      }

      if (markerShape != MarkerShape.Picture && penBorder != null && (int)markerShape >= 0) {
        gr.DrawLine(penBorder, iX - iWTotal * 3 / 2, iY, iX + iWTotal * 3 / 2, iY);
        iWTotal /= 2;
      }

      if (markerShape != MarkerShape.None)
        DrawMarkerShape(gr, iX, iY, iWTotal, markerShape, brushFill, penMarker, penMarkerLeft, bIsMonochrome, markerFont, image, colFill);
    }

    /// <summary>
    /// Many cycles through shapes 1 to 11 by series index, so index 13 gives 1 + 13 % 11 = 3.
    /// Marble is drawn only with solid fill and otherwise becomes a circle.
    /// </summary>
    public static MarkerShape ResolveMarkerShape(int iIndex, MarkerShape markerShape, FillMode fillMode) {
      if (markerShape == MarkerShape.Many)
        markerShape = (MarkerShape)(1 + iIndex % 11);

      if (markerShape == MarkerShape.Marble && fillMode != FillMode.Solid)
        markerShape = MarkerShape.Circle;

      return markerShape;
    }
  }
}
