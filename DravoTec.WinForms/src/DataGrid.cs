/*
 * Nested paint state for the grid: one value is built per paint pass and then reused for each
 * cell. The constructor takes the grid font and the graphics monochrome style, converts a small
 * logical inset to pixels, and creates highlight colors only when the highlight manager's mode has
 * the On flag. For each cell, DrawHighlighted asks the manager for that cell's state, draws the
 * cell background, draws the inset text, and then restores the font and color. ReleaseHighlight
 * ends the pass. Because this is a struct, font and color changes made during a call stay with the
 * copy the call was made on.
 */
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Text;
using DravoTec.WinForms.Internal;
using DravoTec.WinForms.Internal.Highlight;

namespace DravoTec.WinForms 
{
	/// <summary>
	/// Represents a data grid.
	/// </summary>
	[ToolboxItem(false), 
	TypeConverter(typeof(ExpandableObjectConverter))]
    public sealed partial class DataGrid : DockableBar, IRequiresAmbient, IPersistable, IUIObject, IScrollBarContainer, IDockableBarMouse, DravoTec.WinForms.Internal.IHitTest, IHighlightSource, IDataGridPart
	{
        #region private struct GridPaintContext

        private struct GridPaintContext
        {
            /// <summary>
            /// Painter whose scale info, selection calls and dimming are used while cells are
            /// drawn.
            /// </summary>
            private SeriesMarkPainter graphics;
            private IGraphicsEx m_gx;
            private Font m_font;
            /// <summary>
            /// Font captured at construction; m_font is reset to it after any cell that changed the
            /// font.
            /// </summary>
            private Font m_holdFont;
            /// <summary>
            /// Text color override for the current cell; Color.Empty is the reset state.
            /// </summary>
            private Color m_holdColor;
            private DataGrid dataGrid;
            private bool m_monoChrome;
            /// <summary>
            /// Physical size of 2 logical units, used as the vertical text inset.
            /// </summary>
            private int scaledHeight;
            /// <summary>
            /// Physical size of 1 logical unit, used as the horizontal text inset and passed to
            /// DrawMarker.
            /// </summary>
            private int scaledWidth;
            /// <summary>
            /// Stays null unless highlighting is on; every highlight branch checks this first.
            /// </summary>
            private HighlightColors m_highlightColors;
            private SeriesPointInfo m_seriesPointInfo;
            private DrawText m_colorBrush;
            private DrawText m_rowPPColorBrush;
            private HighlightType highlightType;

            public GridPaintContext(DataGrid dataGrid, SeriesMarkPainter graphics, IGraphicsEx gx)
            {
                this.graphics = graphics;
                m_gx = gx;
                this.m_font = dataGrid.Font;
                this.m_holdFont = this.m_font;
                this.m_holdColor = Color.Empty;
                this.dataGrid = dataGrid;
                this.m_monoChrome = graphics.IsStyle(ChartStyles.Monochrome);
                this.scaledHeight = graphics.m_scaleInfo.LogicalToPhysical(2);
                this.scaledWidth = graphics.m_scaleInfo.LogicalToPhysical(1);

                // Mode falls back to None when the grid has no highlight attributes or no manager,
                // so no highlight colors are created.
                HighlightModes mode = dataGrid.highlightAttributes != null && dataGrid.highlightAttributes.HighlightManager != null 
                    ? dataGrid.highlightAttributes.HighlightManager.Mode : HighlightModes.None;

                if ((mode & HighlightModes.On) != 0)
                {
                    m_highlightColors = new HighlightColors(dataGrid.highlightAttributes.HighlightManager);
                    m_highlightColors.Font = m_font;
                    // Registers these colors as a highlight source; ReleaseHighlight releases them
                    // at the end of the pass.
                    dataGrid.highlightAttributes.AddHighlightSource(m_highlightColors);
                }
                else
                    m_highlightColors = null;

                m_seriesPointInfo = new SeriesPointInfo();

                m_colorBrush = new DrawText();
                this.m_rowPPColorBrush = null;

                this.highlightType = HighlightType.SeriesPoint;
            }

            internal HighlightState DrawHighlighted(bool preservedLegend, int iSeries, int iPoint, int valueColumnPosition, int valueColumnSpan, ref Rectangle rect, string text, ref DataPosition fastDiff, bool useRowPPFontColor, bool opaqueRow)
            {
                bool changedFont = false;
                bool dimmed = false;
                HighlightState legendItemState = HighlightState.Normal;

                if (this.m_highlightColors != null)
                {
                    m_seriesPointInfo.Series = iSeries;
                    m_seriesPointInfo.Point = iPoint;
                    // The shared m_seriesPointInfo is refilled for each cell rather than allocated
                    // each time.
                    legendItemState = this.m_highlightColors.Manager.GetState(highlightType, m_seriesPointInfo);

                    if (legendItemState == HighlightState.Highlighted)
                    {
                        changedFont = true;
                        // A highlighted cell is drawn with the highlight colors, and the font is
                        // reset afterwards.
                        DataGrid.DrawCellWithState(m_gx, iSeries, iPoint, rect, ref m_font, ref m_holdColor, m_highlightColors);
                    }
                    else if (legendItemState == HighlightState.Dimmed && this.m_highlightColors.IsActive)
                    {
                        // Dimming only takes effect when the highlight colors are active; it
                        // changes the text color further down.
                        dimmed = true;
                    }
                }

                // Plain cells use the grid's own cell drawing, whose return value tells whether
                // the font or color needs resetting.
                if (legendItemState != HighlightState.Highlighted)
                    changedFont = dataGrid.DrawCell(m_gx, valueColumnPosition, valueColumnSpan, rect, ref m_font, ref m_holdColor);

                if (text != null)
                {
                    // With the SeriesPoint type, neither the series nor the point UI object is
                    // selected.
                    switch (highlightType)
                    {
                        case HighlightType.Series:
                            graphics.SelectSeriesUIObject(iSeries);
                            break;
                        
                        case HighlightType.Point:
                            graphics.SelectPointUIObject(iPoint);
                            break;
                    }

                    Rectangle saveRect = rect;
                    // Negative inflation shrinks every side; at a 1:1 scale, a 100x20 rect at
                    // (0,0) becomes 98x16 at (1,2).
                    rect.Inflate(-scaledWidth, -scaledHeight);

                    if (preservedLegend)
                    {
                        // Makes room for the marker; a gap of 10 moves X right by 9 and narrows
                        // the width by 10.
                        rect.X += fastDiff.gap - 1;
                        rect.Width -= fastDiff.gap;
                    }

                    if (useRowPPFontColor)
                    {
                        if (dimmed)
                            m_holdColor = graphics.DimmedColor(m_rowPPColorBrush.Color);
                        m_rowPPColorBrush.DrawString(m_gx, m_font, text, ref rect, m_holdColor);
                    }
                    else
                    {
                        if (dimmed)
                            m_holdColor = graphics.DimmedColor(m_colorBrush.Color);
                        m_colorBrush.DrawString(m_gx, m_font, text, ref rect, m_holdColor);
                    }

                    // Returns the caller's ref rect to the full cell bounds, so the marker is
                    // drawn in the whole cell.
                    rect = saveRect;

                    if (preservedLegend)
                    {
                        if (fastDiff.gap != 0)
                            dataGrid.DrawMarker(graphics, rect, scaledWidth, opaqueRow);
                        // Clears the current UI object so that later drawing is not attributed to
                        // this cell.
                        graphics.m_gx.CurrentObject = null;
                    }
                }

                if (changedFont)
                {
                    m_holdColor = Color.Empty;
                    m_font = m_holdFont;
                }
                return legendItemState;

            }

            private void ReleaseResources()
            {
                // Skips the row brush when it is the same object as the main brush, so that brush
                // is not disposed twice.
                if (m_rowPPColorBrush != null && m_rowPPColorBrush != m_colorBrush)
                {
                    m_rowPPColorBrush.Dispose();
                }
                if (m_colorBrush != null)
                {
                    m_colorBrush.Dispose();
                    m_colorBrush = null;
                }
                m_rowPPColorBrush = null;
            }

            public void ReleaseHighlight()
            {
                if (m_highlightColors != null)
                {
                    m_highlightColors.Release();
                }
                ReleaseResources();
            }

        }

        #endregion
    }
}
