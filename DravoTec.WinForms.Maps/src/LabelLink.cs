namespace DravoTec.WinForms.Maps {
	using System;
	using System.ComponentModel;
	using DravoTec.WinForms.Internal;
	using System.Collections;
	using System.Security.Permissions;
	using System.Globalization;

	/// <summary>
	/// Represents a link that is added to the <see cref="Map.LabelLinks"/> collection.
	/// </summary>
	[TypeConverter(typeof(global::DravoTec.WinForms.Maps.InstanceDescriptorConverter))]
	public class LabelLink : IComparer, IPersistable, IMapViewListener {
		private string dataText;
		private string svgText;
		private string displayText;
		/// <summary>
		/// Only the parameterless constructor and the private one set this to true; the others
		/// leave it false.
		/// </summary>
		private bool _dataControlled;
		internal IMapView owner;
		/// <summary>
		/// Invariant by default; the Culture setter maps null back to invariant, so this field is
		/// never null.
		/// </summary>
		CultureInfo _culture = CultureInfo.InvariantCulture;

		/// <summary>
		/// Initializes a new instance of the <see cref="LabelLink"/> object.
		/// </summary>
		public LabelLink() {
			_dataControlled = true;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LabelLink"/> object with specified culture.
		/// </summary>
		public LabelLink(CultureInfo cultInfo) {
			if (cultInfo != null)
				Culture = cultInfo;
		}

		/// <summary>
		/// The culture argument is not used; the link keeps the invariant culture.
		/// </summary>
		private LabelLink(bool dataControlled, CultureInfo culture) {
			this._dataControlled = dataControlled;
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="LabelLink"/> with 
		/// the corresponding parameter passed as its property value.
		/// </summary>
		public LabelLink(string svgText)
			: this(svgText, System.Globalization.CultureInfo.InvariantCulture) {
		}
		/// <summary>
		/// Initializes a new instance of the <see cref="LabelLink"/> with 
		/// the corresponding parameter passed as its property value.
		/// </summary>
		public LabelLink(string svgText, CultureInfo cultInfo) {
			this.svgText = svgText;
			this.dataText = svgText;
			this.displayText = svgText;
			if (cultInfo != null)
				Culture = cultInfo;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LabelLink"/> with 
		/// the corresponding parameter passed as its property value.
		/// </summary>
		public LabelLink(string dataText, string svgText)
			: this(dataText, svgText, System.Globalization.CultureInfo.InvariantCulture) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LabelLink"/> with 
		/// the corresponding parameter passed as its property value.
		/// </summary>
		public LabelLink(string dataText, string svgText, CultureInfo cultInfo) {
			this.dataText = dataText;
			// Display text follows the SVG id here, not the data text.
			this.displayText = this.svgText = svgText;
			if (cultInfo != null)
				Culture = cultInfo;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LabelLink"/> with 
		/// the corresponding parameter passed as its property value.
		/// </summary>
		public LabelLink(string dataText, string svgText, string displayText)
			: this(dataText, svgText, displayText, System.Globalization.CultureInfo.InvariantCulture) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LabelLink"/> with 
		/// the corresponding parameter passed as its property value.
		/// </summary>
		public LabelLink(string dataText, string svgText, string displayText, CultureInfo cultInfo) {
			// A null data or display text falls back to the SVG id, so LabelLink("x", "a", null)
			// displays "a".
			if (dataText != null)
				this.dataText = dataText;
			else
				this.dataText = svgText;
			this.svgText = svgText;
			if (displayText != null)
				this.displayText = displayText;
			else
				this.displayText = svgText;
			if (cultInfo != null)
				Culture = cultInfo;
		}

		/// <summary>
		/// Gets or sets the data text of the link.
		/// </summary>
		/// <value>The <see cref="System.String"/>.</value>
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		public string DataText {
			get { return dataText; }
			set {
				// The owner is refreshed before the new value is stored.
				if (owner != null)
					owner.Refresh();
				dataText = value;
			}
		}

		/// <summary>
		/// Gets or sets the SVG path data identifier (ID) of the link.
		/// </summary>
		/// <value>The <see cref="System.String"/>.</value>
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		public string SvgText {
			get { return svgText; }
			set {
				if (owner != null)
					owner.Refresh();
				svgText = value;
			}
		}

		/// <summary>
		/// Gets or sets the displaying text of the link.
		/// </summary>
		/// <value>The <see cref="System.String"/>.</value>
		[NotifyParentProperty(true)]
		[DefaultValue(null)]
		public string DisplayText {
			get { return displayText; }
			set {
				if (owner != null)
					owner.Refresh();
				displayText = value;
				// Only display text changes also invalidate the labels, because they change what
				// is drawn.
				if (owner != null)
					owner.Enabled = true;
			}
		}
		/// <summary>
		/// Gets or sets the culture used to compare the texts of the link.
		/// </summary>
		[NotifyParentProperty(true)]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CultureInfo Culture {
			get { return _culture; }
			set {
				if (value == null)
					this._culture = CultureInfo.InvariantCulture;
				else
					this._culture = value;
			}
		}


		internal bool DiffDisplayText {
			get {
				// A link without its own display text is never reported as differing.
				if (displayText == null)
					return false;
				if (svgText != displayText)
					return true;
				return dataText != displayText;
			}
		}
		/// <summary>
		/// Both arguments must be LabelLink instances; another type makes x0 or y0 null and throws.
		/// The order is descending, because y is compared with x. Example: with SVG ids "a" and
		/// "b", Compare(a, b) is positive.
		/// </summary>
		int IComparer.Compare(object x, object y) {
			LabelLink xLink = x as LabelLink;
			LabelLink yLink = y as LabelLink;
			// Sorts by data text only when an owner exists and asks not to sort by SVG id;
			// otherwise it sorts by SVG id.
			if (xLink.owner != null)
				if (!xLink.owner.ApplyParent)
					return string.Compare(yLink.dataText, xLink.dataText, false, xLink._culture);
			return string.Compare(yLink.svgText, xLink.svgText, false, xLink._culture);
		}
		void IPersistable.Serialize(bool serialization, IPersistBase context) {
			context.Serialize("DataText", ref dataText);
			context.Serialize("SvgText", ref svgText);
			context.Serialize("DisplayText", ref displayText);
			// The culture is stored by name; the invariant culture has an empty name.
			string o = _culture == null ? null : _culture.Name;
			context.Serialize("Culture", ref o);
			if (!serialization) {
				// A missing name loads as the invariant culture; an unknown name makes the
				// CultureInfo constructor throw.
				CultureInfo ci = o == null ? System.Globalization.CultureInfo.InvariantCulture : new CultureInfo(o);
				this._culture = ci;
			}
		}
		/// <summary>
		/// The view calls this to attach itself, so later text changes can refresh it.
		/// </summary>
		void IMapViewListener.NotifyViewChanged(IMapView owner) {
			this.owner = owner;
		}
	}
}
