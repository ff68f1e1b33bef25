/*
 * Exposes four bits of a MapGallery's LabelStyles as separate boolean properties, shown as an
 * expandable group in the property grid. Each getter tests one bit, and each setter sets or clears
 * only that bit, leaving the others alone. Example: with ShowNothing and ShowRegionBorders set,
 * turning ShowNothing off leaves only ShowRegionBorders.
 */
namespace DravoTec.WinForms.Maps
{
    using System.ComponentModel;

    [TypeConverter(typeof(ExpandableObjectConverter)), ToolboxItem(false)]
    public class LabelStylesSettings
    {
        /// <summary>
        /// Every property reads and writes through this gallery, so it must be set first. The
        /// parameterless constructor leaves it null.
        /// </summary>
        internal DravoTec.WinForms.Maps.MapGallery Gallery;

        public LabelStylesSettings()
        {
        }

        internal LabelStylesSettings(DravoTec.WinForms.Maps.MapGallery mapGallery)
        {
            this.Gallery = mapGallery;
        }

        /// <summary>
        /// NotifyParentProperty makes the grid refresh the parent property when this flag changes.
        /// </summary>
        [Category("Map"), DefaultValue(false), NotifyParentProperty(true)]
        public bool ShowNothing
        {
            get
            {
                return ((this.Gallery.LabelStyles & DravoTec.WinForms.Maps.LabelStyles.ShowNothing) != 0);
            }
            set
            {
                if (value)
                {
                    this.Gallery.LabelStyles |= DravoTec.WinForms.Maps.LabelStyles.ShowNothing;
                }
                else
                {
                    this.Gallery.LabelStyles &= ~DravoTec.WinForms.Maps.LabelStyles.ShowNothing;
                }
            }
        }

        [Category("Map"), NotifyParentProperty(true), DefaultValue(false)]
        public bool ShowThisLevelOnly
        {
            get
            {
                return ((this.Gallery.LabelStyles & DravoTec.WinForms.Maps.LabelStyles.ShowThisLevelOnly) != 0);
            }
            set
            {
                if (value)
                {
                    this.Gallery.LabelStyles |= DravoTec.WinForms.Maps.LabelStyles.ShowThisLevelOnly;
                }
                else
                {
                    this.Gallery.LabelStyles &= ~DravoTec.WinForms.Maps.LabelStyles.ShowThisLevelOnly;
                }
            }
        }

        [DefaultValue(false), Category("Map"), NotifyParentProperty(true)]
        public bool DontShowParentLevels
        {
            get
            {
                return ((this.Gallery.LabelStyles & DravoTec.WinForms.Maps.LabelStyles.DontShowParentLevels) != 0);
            }
            set
            {
                if (value)
                {
                    this.Gallery.LabelStyles |= DravoTec.WinForms.Maps.LabelStyles.DontShowParentLevels;
                }
                else
                {
                    this.Gallery.LabelStyles &= ~DravoTec.WinForms.Maps.LabelStyles.DontShowParentLevels;
                }
            }
        }

        /// <summary>
        /// The only flag whose designer default is true.
        /// </summary>
        [DefaultValue(true), NotifyParentProperty(true), Category("Map")]
        public bool ShowRegionBorders
        {
            get
            {
                return ((this.Gallery.LabelStyles & DravoTec.WinForms.Maps.LabelStyles.ShowRegionBorders) != 0);
            }
            set
            {
                if (value)
                {
                    this.Gallery.LabelStyles |= DravoTec.WinForms.Maps.LabelStyles.ShowRegionBorders;
                }
                else
                {
                    this.Gallery.LabelStyles &= ~DravoTec.WinForms.Maps.LabelStyles.ShowRegionBorders;
                }
            }
        }
    }
}
