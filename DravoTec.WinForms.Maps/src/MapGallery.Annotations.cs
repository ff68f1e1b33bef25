/*
 * Applies the style settings of an AttributesBase template to a map element's annotations: fill,
 * border, text color, font and per-level visibility. ApplyElementAnnotations handles one element
 * and works in this order: it sets the element's URL, styles its region shape and its label,
 * restyles the label of each ancestor reached through ParentIndex, and then picks the element's
 * font. ApplyAnnotationTree recurses through AnnotationGroup children, sending text to
 * ApplyTextStyleDetailed and polygons to fill or line styling. Visibility depends on the shared
 * fields hideOtherLevels and currentLevel and on LabelStylesSettings. Other helpers clear cached
 * labels, switch dual data, copy cached label names and remove the chart title.
 */
using DravoTec.WinForms.Internal;

using DravoTec.WinForms.Annotation;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System;
using DravoTec.WinForms.Maps;

namespace DravoTec.WinForms.Maps
{
	public partial class MapGallery : IGalleryTypeEx, IPersistable, IScrollBarContainer, IGalleryTypeHitTest
	{
		// Methods

		private void ApplyAnnotationTree(MapElement element, DravoTec.WinForms.Annotation.AnnotationObject annotationObject, AttributesBase template, bool wrap, int level, bool bmp)
		{
			// A null template or annotation leaves everything unchanged, and this also ends the
			// recursion on empty group entries.
			if (template == null)
			{
				return;
			}
			if (annotationObject == null)
			{
				return;
			}
			// Types are compared exactly, so a subclass of these annotation types matches no
			// branch and is returned from unstyled.
			Type type = annotationObject.GetType();
			if (type == typeof(AnnotationGroup))
			{
				// Each child gets the same element, level, wrap and bmp values, so nested groups
				// are styled as one flat set.
				foreach (AnnotationObject child in ((AnnotationGroup)annotationObject).List)
				{
					ApplyAnnotationTree(element, child, template, wrap, level, bmp);
				}
				return;
			}
			if (type == typeof(AnnotationText))
			{
				ApplyTextStyleDetailed(element, (AnnotationText)annotationObject, template, level, wrap, bmp);
				return;
			}
			if (type != typeof(AnnotationPolygon))
			{
				return;
			}
			AnnotationPolygon annotation = (AnnotationPolygon)annotationObject;
			// A polygon with more than two vertices is styled as a filled region, one with exactly
			// two is styled as a line, and one with fewer than two is skipped.
			if (annotation.NumVertex != 2)
			{
				if (annotation.NumVertex > 2)
				{
					ApplyFillAndBorder(annotation, template);
				}
				return;
			}
			ApplyVisibility(annotation, template, level);
			if (!annotation.Visible)
			{
				return;
			}
			// An empty template border color leaves the line's border alone, although its
			// visibility has already been set above.
			if (template.border.color.IsEmpty)
			{
				return;
			}
			Line border = annotation.Border;
			// The existing border is reused only when the ambient-dash flag is set and a border
			// exists; otherwise a new Line is created and given this gallery's Ambient.
			if (!template.IsFlag(AttributesFlags.UseAmbientForRegionDashBorders) || (border == null))
			{
				border = new Line(ElementColor.Border);
				((IRequiresAmbient)border).SetAmbient(Ambient);
			}
			// When the alternateTextColor field is set, the line takes the
			// RegionAlternateTextColor property instead of the template border color.
			if (!alternateTextColor.IsEmpty)
			{
				border.Color = RegionAlternateTextColor;
			}
			else
			{
				border.Color = template.border.color;
			}
			annotation.Border = border;
			annotation.Refresh();
		}
		private void ApplyElementAnnotations(MapElement element, AttributesBase template)
		{
			if (template == null)
			{
				return;
			}
			if (element == null)
			{
				return;
			}
			if (!element.ShowRegion)
			{
				return;
			}
			if (template.link != null)
			{
				element.URL = template.link.Url;
			}
			Type objectType = element.AnnotationObject.GetType();
			if (objectType == typeof(AnnotationGroup))
			{
				ApplyAnnotationAttributes(element, element.AnnotationObject, template, element.TextWithPath, element.Level + 1);
			}
			else if (objectType == typeof(AnnotationPolygon))
			{
				ApplyFillAndBorder(element.AnnotationObject, template);
			}
			// If the element has no text, the URL and shape are styled but no fonts are changed.
			if (element.TextInternal == null)
			{
				return;
			}
			Type textType = element.TextInternal.GetType();
			if (textType == typeof(AnnotationGroup))
			{
				ApplyAnnotationAttributes(element, element.TextInternal, template, true, element.Level);
			}
			else if (textType == typeof(AnnotationText))
			{
				ApplyTextStyle(element, (AnnotationText)element.TextInternal, template, element.Level, element.TextWithPath);
			}
			// Walks up the parent chain until ParentIndex is -1, restyling each ancestor's label
			// with this element's template. For example, if the parent sits at index 5 and has
			// ParentIndex -1, the loop runs once, for elements[5].
			MapElement ancestor = element;
			while (ancestor.ParentIndex != -1)
			{
				ancestor = elements[ancestor.ParentIndex];
				Type ancestorTextType = ancestor.TextInternal.GetType();
				if (ancestorTextType == typeof(AnnotationGroup))
				{
					if (ancestor.ShowRegion)
					{
						ApplyAnnotationTree(ancestor, ancestor.TextInternal, template, true, ancestor.Level, true);
					}
				}
				else if (ancestorTextType == typeof(AnnotationText))
				{
					AnnotationText text = (AnnotationText)ancestor.TextInternal;
					// An ancestor's text is restyled only when its visibility already matches the
					// template's; passing true for bmp keeps its font unchanged.
					if (text.Visible == template.pointLabels.visible)
					{
						ApplyTextStyleDetailed(ancestor, text, template, ancestor.Level, ancestor.TextWithPath, true);
					}
				}
				// Puts back the ancestor's SvgFont and marks it Secondary if another font had
				// replaced it.
				if ((ancestor.SvgFont != null) && (ancestor.FontInternal != ancestor.SvgFont))
				{
					ancestor.FontInternal = ancestor.SvgFont;
					ancestor.ElementFont = ViewMode.Secondary;
				}
			}
			ApplyFont(element, template);
		}
		private void ApplyFillAndBorder(DravoTec.WinForms.Annotation.AnnotationObject annotation, AttributesBase attributes)
		{
			// Gradient and Pattern modes use the template pattern with alternateColor; any other
			// mode uses the plain color and resets the pattern to the -1 value.
			if ((attributes.fillMode == FillMode.Gradient) || (attributes.fillMode == FillMode.Pattern))
			{
				annotation.Pattern = attributes.pattern;
				annotation.Color = attributes.alternateColor;
			}
			else
			{
				annotation.Color = attributes.color;
				if (annotation.Pattern != ((HatchStyle)(-1)))
				{
					annotation.Pattern = ((HatchStyle)(-1));
				}
			}
			Line border = annotation.Border;
			if (!attributes.IsFlag(AttributesFlags.UseAmbientForRegionDashBorders) || (border == null))
			{
				border = new Line(ElementColor.Border);
				((IRequiresAmbient)border).SetAmbient(Ambient);
			}
			// With region borders hidden, the border takes the fill color. For Gradient or Pattern
			// fills it takes attributes.color, because the fill already uses alternateColor.
			// Otherwise it takes the template border color.
			if ((labelStyles & LabelStyles.ShowRegionBorders) == 0)
			{
				border.Color = annotation.Color;
			}
			else if ((attributes.fillMode == FillMode.Gradient) || (attributes.fillMode == FillMode.Pattern))
			{
				border.Color = attributes.color;
			}
			else
			{
				border.Color = attributes.border.color;
			}
			// The cast to int drops any fractional part of the width, so 1.7 becomes 1.
			border.Width = (int)attributes.border.width;
			border.Style = attributes.border.dashStyle;
			annotation.Border = border;
			annotation.Refresh();
		}
		private void ApplyVisibility(DravoTec.WinForms.Annotation.AnnotationObject annotation, AttributesBase attributes, int level)
		{
			// When hideOtherLevels is set, visibility is left exactly as it is.
			if (hideOtherLevels)
			{
				return;
			}
			// The settings are checked in this order: ShowNothing, ShowThisLevelOnly,
			// DontShowParentLevels. For example, with currentLevel 2 and DontShowParentLevels,
			// level 1 is hidden while levels 2 and 3 follow pointLabels.visible.
			if (LabelStylesSettings.ShowNothing)
			{
				annotation.Visible = false;
			}
			else if (LabelStylesSettings.ShowThisLevelOnly)
			{
				if (level != currentLevel)
				{
					annotation.Visible = false;
				}
				else
				{
					annotation.Visible = attributes.pointLabels.visible;
				}
			}
			else if (LabelStylesSettings.DontShowParentLevels)
			{
				if (level < currentLevel)
				{
					annotation.Visible = false;
				}
				else
				{
					annotation.Visible = attributes.pointLabels.visible;
				}
			}
			else
			{
				annotation.Visible = attributes.pointLabels.visible;
			}
		}
		private void ApplyFont(MapElement element, AttributesBase template)
		{
			// The font changes only when the element's text visibility equals the template's label
			// visibility.
			if (element.VisibleText != template.pointLabels.visible)
			{
				return;
			}
			if (template.pointLabels.font != null)
			{
				element.FontInternal = template.pointLabels.font;
				element.ElementFont = ViewMode.Primary;
			}
			else if (element.ElementFont == ViewMode.Secondary)
			{
				if ((element.SvgFont != null) && (element.FontInternal != element.SvgFont))
				{
					element.FontInternal = element.SvgFont;
					element.ElementFont = ViewMode.Secondary;
				}
			}
			else
			{
				element.FontInternal = ((Control)map.Chart).Font;
				element.ElementFont = ViewMode.Tertiary;
			}
		}
		private void SetAnnotationText(DravoTec.WinForms.Annotation.AnnotationObject annotation, string text)
		{
			// The direct cast throws for a non-text annotation, so the null check below only
			// catches a null argument.
			AnnotationText annotationText = (AnnotationText)annotation;
			if (annotationText == null)
			{
				return;
			}
			// Unchanged text causes no resize or refresh; with ShowNothing, new text is hidden
			// before it is sized.
			if (annotationText.Text != text)
			{
				if (LabelStylesSettings.ShowNothing)
				{
					annotationText.Visible = false;
				}
				annotationText.Text = text;
				annotationText.SizeToFit();
				annotationText.Refresh();
			}
		}
		private void ApplyTextStyle(MapElement element, AnnotationText annotation, AttributesBase template, int level, bool wrap)
		{
			ApplyTextStyleDetailed(element, annotation, template, level, wrap, false);
		}
		private void ApplyTextStyleDetailed(MapElement element, AnnotationText annotation, AttributesBase template, int level, bool wrap, bool bmp)
		{
			ApplyVisibility(annotation, template, level);
			MapElement parent = null;
			// Below the deepest level, an element whose display label matches this text supplies
			// the wrap value in place of the argument.
			if (currentLevel < maxLevel)
			{
				parent = FindElementByLabel(annotation.Text, LabelLinkSearchTypes.FromDisplay);
				if (parent != null)
				{
					wrap = parent.TextWithPath;
				}
			}
			if (!annotation.Visible)
			{
				return;
			}
			// Text color comes first from the wrap case, then from the template color, and falls
			// back to black.
			if (wrap)
			{
				annotation.TextColor = RegionAlternateTextColor;
			}
			else if (!template.pointLabels.textColor.IsEmpty)
			{
				annotation.TextColor = template.pointLabels.textColor;
			}
			else
			{
				annotation.TextColor = Color.Black;
			}
			element.ApplyPointLabelFormat(template);
			// With bmp true the font is not replaced; ApplyAnnotationTree and the ancestor pass
			// both use this.
			if (bmp)
			{
				return;
			}
			if (template.pointLabels.font != null)
			{
				annotation.Font = new Font(template.pointLabels.font.FontFamily, template.pointLabels.font.Size, template.pointLabels.font.Style);
			}
		}
		private void RebuildLabelsDefault()
		{
			this.RebuildLabels(false);
		}
		private void RebuildLabels(bool restoreLabels)
		{
			// Clears cachedLabels, and at the deepest level turns dual data off when it is on.
			cachedLabels = null;
			if ((dualData != null) && dualData.DualData && (currentLevel == maxLevel))
			{
				this.SetDualData(false);
			}
			// Cached names are restored only when the gallery is exactly one level above the
			// deepest.
			if (restoreLabels && ((currentLevel + 1) == maxLevel))
			{
				CopyLabelNames();
			}
		}
		private void RemoveTitle()
		{
			// A titleIndex of -1 means no title is present; it is reset after removal so a second
			// call does nothing.
			if (titleIndex != -1)
			{
				((RequiresAmbientCollection)map.Chart.Titles).RemoveAt(titleIndex);
				titleIndex = -1;
			}
		}
		private void CopyLabelNames()
		{
			// Names are written in order from position 0, and only when both cachedNames and
			// Labels are non-empty.
			if ((cachedNames != null) && (cachedNames.Length > 0) && (Labels.Count > 0))
			{
				int index = 0;
				Labels.Clear();
				foreach (string name in cachedNames)
				{
					Labels[index] = name;
					index++;
				}
			}
		}
		private void SetDualData(bool enabled)
		{
			if (dualData != null)
			{
				// dualDataFlag is recorded even when DualData already had that value; with no
				// dualData object, nothing changes.
				if (dualData.DualData != enabled)
				{
					dualData.DualData = enabled;
				}
				dualDataFlag = enabled;
			}
		}
	}
}
