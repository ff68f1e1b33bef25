/*
 * Tracks which chart item is highlighted under the mouse or keyboard and tells listeners when that
 * changes. Mouse callbacks from a highlight source count hovers up to the Speed threshold and
 * hit-test the cursor. They then call DoHighlight or ClearHighlight, which swap the current
 * resolver and raise Highlighting (whose handlers may substitute the resolver) and then
 * Highlighted. State is one flags word, the current mode and resolver, and counters for hovers and
 * locks; the low flag bits are copied into the mode on each highlight change. ApplyHighlight later
 * paints items with cached gallery point attributes and the user's PointAttributes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DravoTec.WinForms {

	#region HighlightAttributes

	/// <summary>
	/// ExpandableObjectConverter lets a property grid expand this object into its public
	/// properties, and ToString supplies the collapsed text.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public sealed class HighlightAttributes: Internal.Highlight.IHighlightManager, IDisposable, Internal.IPersistable, Internal.IRequiresAmbient {

		#region fields...

		/// <summary>
		/// Dimmed2 and Url2 are the set bits that ModeFlagsMask (7) copies into the mode; Url2,
		/// Ignored, Pending and Transition are left out of Persisted, so they are not passed to the
		/// property bag.
		/// </summary>
		[Flags]
		enum HighlightFlags: int {
			Dimmed2		= 1<<1, 
			Url2		= 1<<2, 
			Tracking	= 1<<8, 
			Ignored		= 1<<9, 
			Pending		= 1<<10, 
			Enabled2	= 1<<11, 
			Transition	= 1<<12,
			Default		= Dimmed2 | Tracking | Enabled2,
			Persisted	= Dimmed2 | Tracking | Enabled2
		}

		// low bits of the flags that are copied into the highlight mode
		const int ModeFlagsMask = 7;

		/// <summary>
		/// Starts with Dimmed2, Tracking and Enabled2 set.
		/// </summary>
		HighlightFlags flags = HighlightFlags.Default;
		/// <summary>
		/// The mode for which galleryPointAttributes was last fetched; ApplyHighlight refetches
		/// when the current mode differs.
		/// </summary>
		Internal.Highlight.HighlightModes rendMode = Internal.Highlight.HighlightModes.None;
		/// <summary>
		/// Its On bit is what IsHighlighting reads, and its low three bits mirror the masked bits
		/// of flags.
		/// </summary>
		Internal.Highlight.HighlightModes mode = Internal.Highlight.HighlightModes.None;
		/// <summary>
		/// Cast to int, it is the number of hover callbacks needed before a hover highlights.
		/// </summary>
		HighlightSpeed speed = HighlightSpeed.Normal;

		/// <summary>
		/// Null until the PointAttributes getter creates it; ApplyHighlight skips it while null.
		/// </summary>
		PointAttributes pointAttributes;

		/// <summary>
		/// Source recorded by Ignore or by the first OnMouseEnter while Ignored is set; entering a
		/// different source lifts the ignore.
		/// </summary>
		Internal.Highlight.IHighlightSource lastMouseOver;

		/// <summary>
		/// Highlight attributes fetched from the gallery for galleryType and rendMode; StyleChanged
		/// resets the cache.
		/// </summary>
		PointAttributes galleryPointAttributes = null;
		Gallery galleryType; 

		// Resolver //
		Internal.Highlight.IHighlightResolver resolver = null;
		/// <summary>
		/// Nesting depth of Lock; while it is above zero, Enabled no longer changes Tracking.
		/// </summary>
		int lockCount = 0;
		/// <summary>
		/// Hover callbacks since the last move or leave, compared with speed.
		/// </summary>
		int hoverCount = 0;
		
		/// <summary>
		/// Set by the constructor or SetAmbient; OnMouseHover and GenerateEvent dereference it.
		/// </summary>
		Chart chart;

		// events //
		Internal.Highlight.HighlightEventHandler	eventHandler = null;
		/// <summary>
		/// Highlighting subscribers, which may replace the Resolver in the args they receive.
		/// </summary>
		HighlightingEventHandler highlightingHandler = null;

		#endregion

		/// <summary>
		/// Leaves chart null until SetAmbient supplies it.
		/// </summary>
		public HighlightAttributes(): this(null) {}
		internal HighlightAttributes(Chart chart) {
			this.chart = chart;
		}

		#region private methods...

		/// <summary>
		/// Setting galleryType to Invalid makes the next ApplyHighlight comparison fail, so the
		/// gallery attributes are fetched again.
		/// </summary>
		void StyleChanged() {
			galleryPointAttributes = null;
			galleryType = Gallery.Invalid;
		}
		#endregion
			
		#region interface IDisposable

		/// <summary>
		/// Disposes the user PointAttributes only if they were ever created, then clears the
		/// gallery cache.
		/// </summary>
		void IDisposable.Dispose() {
			if (pointAttributes != null)
				 ((IDisposable)pointAttributes).Dispose();
			StyleChanged();
		}

		#endregion

        #region interface Internal.IPersistable
        void Internal.IPersistable.Serialize(bool load, Internal.IPersistBase bag) {
			// Only the Persisted bits are handed to the bag, and whatever it returns replaces the
			// whole flags word.
			flags = (HighlightFlags)bag.Serialize("Flags", flags & HighlightFlags.Persisted, HighlightFlags.Default);
			speed = (HighlightSpeed)bag.Serialize("Speed", speed, HighlightSpeed.Normal);
			pointAttributes = (PointAttributes)bag.Serialize("PointAttributes", pointAttributes, null, 0);
		}
		#endregion
		
		#region interface Internal.IRequiresAmbient
		/// <summary>
		/// An ambient that is not a Chart leaves chart null.
		/// </summary>
		void Internal.IRequiresAmbient.SetAmbient(Internal.IAmbient ambient) {
			this.chart = ambient as Chart;
		}
		#endregion

		#region events...

		#region interface Internal.Highlight.IHighlightManager
		/// <summary>
		/// Passes fire as true, so requesting the resolver already highlighted changes nothing.
		/// </summary>
		void Internal.Highlight.IHighlightManager.HighlightItem(object sender, Internal.Highlight.HighlightEventArgs e) {
			DoHighlight(sender, e, true);
		}
		
		/// <summary>
		/// Does nothing while tracking is off. A Pending flag is consumed here and forces a mouse
		/// reset. While something is highlighted the cursor is hit-tested again: reaching another
		/// item switches directly only when that item asks for Immediate mode, otherwise the
		/// highlight is dropped; leaving every item also drops it.
		/// </summary>
		void Internal.Highlight.IHighlightManager.OnMouseMove(int mouseX, int mouseY, Internal.Highlight.IHighlightSource sender) {
			if ((flags & HighlightFlags.Tracking) == 0)
				return;

			bool clear = false;
			if ((flags & HighlightFlags.Pending) != 0) {
				flags &= ~HighlightFlags.Pending;
				clear = true;
			}

			// Any movement restarts the hover count, so the Speed threshold counts hovers without
			// movement.
			hoverCount = 0;
			if (IsHighlighting) {
				Internal.Highlight.HighlightEventArgs e = new Internal.Highlight.HighlightEventArgs();
				if (sender.IsHighlight(chart, new Point(mouseX, mouseY), e)) {
					// The same resolver still under the cursor leaves the highlight untouched.
					if (!resolver.Equals(e.Resolver)) {
						if ((e.Mode & Internal.Highlight.HighlightModes.Immediate) != 0) {
							DoHighlight(sender, e, false);
						} else {
							ClearHighlight(sender);
							clear = true;
						}
					}
				} else {
					ClearHighlight(sender);
					clear = true;
				}
			}

			if (clear)
				sender.ResetMouse();
		}

		void Internal.Highlight.IHighlightManager.OnMouseHover(object sender, Internal.Highlight.IHighlightSource hitter) {
			if ((flags & HighlightFlags.Tracking) == 0)
				return;

			// Hovers are ignored while the chart has captured the mouse.
			if (chart.Capture)
				return;

			// Example: if (int)speed is 3, the first two hovers only reset the mouse and the third
			// goes on to hit-test.
			++hoverCount;
			if (hoverCount < (int)speed) {
				hitter.ResetMouse();
				return;
			}

			// A hover while Ignored is set does not highlight; it turns Ignored into Pending,
			// which the next OnMouseMove consumes.
			if ((flags & HighlightFlags.Ignored) != 0) {
				flags &= ~HighlightFlags.Ignored;
				flags |= HighlightFlags.Pending;
				return;
			}

            // sender must be a Control; the screen cursor position is converted into its client
            // coordinates for the hit test.
            Point mouseCoord = ((Control)sender).PointToClient(Control.MousePosition);
			Internal.Highlight.HighlightEventArgs e = new Internal.Highlight.HighlightEventArgs();
			if (hitter.IsHighlight(chart, mouseCoord, e)) {
				DoHighlight(hitter, e, false);
			} else {
				ClearHighlight(hitter);
				hitter.ResetMouse();
			}
		}

		/// <summary>
		/// Unless tracking is off, leaving a source restarts the hover count and drops the
		/// highlight.
		/// </summary>
		void Internal.Highlight.IHighlightManager.OnMouseLeave(Internal.Highlight.IHighlightSource extractor) {
			if ((flags & HighlightFlags.Tracking) == 0)
				return;
					
			this.hoverCount = 0;
			ClearHighlight(extractor);
		}

		/// <summary>
		/// Acts only while Ignored is set: the first entry records the source, and a later entry
		/// into a different source clears Ignored so highlighting resumes.
		/// </summary>
		void Internal.Highlight.IHighlightManager.OnMouseEnter(Internal.Highlight.IHighlightSource extractor) {
			if ((flags & HighlightFlags.Ignored) == 0)
				return;

			if (lastMouseOver == null) {
				lastMouseOver = extractor;
				return;
			}

			if (lastMouseOver != extractor) {
				flags &= ~HighlightFlags.Ignored;
				lastMouseOver = null;
			}
		}
		#endregion 

		/// <summary>
		/// Raises Highlighting and then Highlighted and returns the resolver to keep. Without an
		/// old resolver, Highlighting handlers get fresh args with a synthetic left single click
		/// and no hit element; otherwise they get the resolver's own args with Resolver filled in.
		/// Whatever Resolver they leave is returned.
		/// </summary>
		Internal.Highlight.IHighlightResolver FireHighlightEvents(object sender, Internal.Highlight.HighlightEventArgs e, Internal.Highlight.IHighlightResolver old_resolver) {
			if (highlightingHandler != null) {
				HighlightingEventArgs hea;
				if (old_resolver == null) {
					hea = new HighlightingEventArgs(new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0), null);
				} else {
					hea = old_resolver.GetHighlightingEventArgs();
					hea.Resolver = old_resolver;
				}
				highlightingHandler(sender, hea);
				if (hea.Resolver != old_resolver)
					old_resolver = hea.Resolver;
			}
			if (eventHandler != null)
				eventHandler(sender, e);
			return old_resolver;
		}
		
		/// <summary>
		/// When an item is highlighted and Highlighted has subscribers, a Transition event first
		/// carries the old resolver with On cleared from mode; with fire set, the same resolver
		/// stops here. The gallery cache is dropped if the item switches between series and
		/// non-series, then e.Mode plus On plus the low flag bits is written back into e before the
		/// events fire again.
		/// </summary>
		void DoHighlight(object sender, Internal.Highlight.HighlightEventArgs e, bool fire) {
			if (eventHandler != null && IsHighlighting) {
				if (fire && resolver.Equals(e.Resolver))
					return;

				mode = (Internal.Highlight.HighlightModes)((int)flags & ModeFlagsMask);
				Internal.Highlight.HighlightEventArgs te = new Internal.Highlight.HighlightEventArgs(Internal.Highlight.HighlightModes.Transition);
				te.Resolver = resolver;
				resolver = e.Resolver;
				resolver = FireHighlightEvents(sender, te, resolver);
			}

			bool wasSeries = (flags & HighlightFlags.Transition) != 0;
			bool isSeries = e.Resolver.CanHighlight(Internal.Highlight.HighlightType.Series, new Internal.Highlight.SeriesPointInfo()) != Internal.Highlight.Highlightable.No;
			if (isSeries != wasSeries)
				StyleChanged();

			// Transition remembers whether the current resolver can highlight a series, for the
			// comparison on the next call.
			if (isSeries)
				flags |= HighlightFlags.Transition;
			else
				flags &= ~HighlightFlags.Transition;

			mode = e.Mode | Internal.Highlight.HighlightModes.On;
			resolver = e.Resolver;
			mode = (Internal.Highlight.HighlightModes)((int)mode | ((int)flags & ModeFlagsMask));
			e.Mode = mode;
			resolver = FireHighlightEvents(sender, e, resolver);
		}

		/// <summary>
		/// When the current resolver reports that a key changed it, the same resolver is
		/// highlighted again in Immediate mode with fire false, so DoHighlight does not skip it as
		/// a repeat.
		/// </summary>
		internal void HandleKey(bool down, KeyEventArgs e, Internal.Highlight.IHighlightSource hitter ) {	
			if (resolver == null)
				return;
				
			if (!resolver.OnKey(down, e))
				return;

			Internal.Highlight.HighlightEventArgs ne = new Internal.Highlight.HighlightEventArgs(Internal.Highlight.HighlightModes.Immediate);
			ne.Resolver = resolver;
			DoHighlight(hitter, ne, false);
		}
		#endregion

		#region public methods...

		/// <summary>
		/// Mode keeps only the low flag bits, which clears On; a None event goes out with no old
		/// resolver, and the resolver is forgotten even if a handler set one.
		/// </summary>
		public void ClearHighlight(object sender) {
			if (!IsHighlighting)
				return;

			mode = (Internal.Highlight.HighlightModes)((int)flags & ModeFlagsMask);
			if (eventHandler != null)
				FireHighlightEvents(sender, new Internal.Highlight.HighlightEventArgs(Internal.Highlight.HighlightModes.None), null);
			resolver = null;
		}
        #endregion

		#region internal methods...
		
		/// <summary>
		/// Refreshes the low three bits of mode from flags, keeping its other bits such as On, and
		/// announces a GlobalChange; the returned resolver is not stored.
		/// </summary>
		internal void ApplyModeChanges() {
			mode = (Internal.Highlight.HighlightModes)(((int)mode & ~ModeFlagsMask) | ((int)flags & ModeFlagsMask));
			Internal.Highlight.HighlightEventArgs he = new Internal.Highlight.HighlightEventArgs(mode | Internal.Highlight.HighlightModes.GlobalChange);
			this.FireHighlightEvents(null, he, resolver);
		}

		internal event Internal.Highlight.HighlightEventHandler Highlighted {
			// Synchronized accessors lock on this instance while the delegate changes.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				eventHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				eventHandler -= value;
			}
		} 
		
		internal event HighlightingEventHandler Highlighting {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add {
				highlightingHandler += value;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove {
				highlightingHandler -= value;
			}
		} 
		
		/// <summary>
		/// True from DoHighlight until the next ClearHighlight.
		/// </summary>
		internal bool IsHighlighting { get { return (mode & Internal.Highlight.HighlightModes.On) != 0; } }

		internal bool Url { 
			get {
				return (flags & HighlightFlags.Url2) != 0;
			}
			// Unlike Dimmed, a new Url value reaches mode at once through ApplyModeChanges.
			set {
				if (value)
					flags |= HighlightFlags.Url2;
				else
					flags &= ~HighlightFlags.Url2;
				ApplyModeChanges();
			}
		}
		/// <summary>
		/// The next OnMouseMove clears Pending and resets the mouse.
		/// </summary>
		internal void MarkPending() {
			flags |= HighlightFlags.Pending;
		}

		#endregion

		#region public overrides...
		public override string ToString() {
			return "Highlight Attributes";
		}
		#endregion
		
		#region public properties...

		[
		Internal.EldevexDescription("HighlightAttributes.Enabled"),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool Enabled { get { return (flags & HighlightFlags.Enabled2) != 0; } set { 
			// While locked only Enabled2 changes; Lock restores Tracking from it when the count
			// returns to zero.
			if (value) {
				flags |= HighlightFlags.Enabled2;
				if (lockCount == 0)
					flags |= HighlightFlags.Tracking;
				return;
			}
			flags &= ~HighlightFlags.Enabled2;
			if (lockCount == 0)
				flags &= ~HighlightFlags.Tracking;
		} }

		[
		Internal.EldevexDescription("HighlightAttributes.Dimmed"),
		DefaultValue(true),
		NotifyParentProperty(true)
		]
		public bool Dimmed { get { return (flags & HighlightFlags.Dimmed2) != 0; } set { 
			// Only the flag changes; mode picks it up at the next highlight, clear or
			// ApplyModeChanges.
			if (value) {
				flags |= HighlightFlags.Dimmed2;
				return;
			}
			flags &= ~HighlightFlags.Dimmed2;
		}}
	
		[
		Internal.EldevexDescription("HighlightAttributes.Speed"),
		DefaultValue(HighlightSpeed.Normal),
		NotifyParentProperty(true)
		]
		public HighlightSpeed Speed { get { return speed; } set { speed = value; } }
		
		[
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		Browsable(false),
		]
		public PointAttributes PointAttributes {
			// Created on first access, after which ApplyHighlight applies it.
			get {
				if (pointAttributes == null)
					pointAttributes = new PointAttributes();
				return pointAttributes;
			}
		}
		
		#endregion

		#region interface Internal.Highlight.IHighlightManager
		Internal.Highlight.IHighlightResolver Internal.Highlight.IHighlightManager.Resolver { get { return resolver; } }
		/// <summary>
		/// Highlights what the resolver of e names, as a mouse hover does; the Highlighting event
		/// is raised.
		/// </summary>
		public void HighlightItem(HighlightingEventArgs e) {
			// With fire true this is a no-op when the same resolver is highlighted and Highlighted
			// has subscribers.
			Internal.Highlight.HighlightEventArgs he = new Internal.Highlight.HighlightEventArgs(Internal.Highlight.HighlightModes.Immediate);
			he.Resolver = e.Resolver;
			DoHighlight(this, he, true);
		}

        /// <summary>
        /// With no current item every element reports Normal.
        /// </summary>
        HighlightState Internal.Highlight.IHighlightManager.GetState(Internal.Highlight.HighlightType type, object data) {
			if (resolver == null)
				return HighlightState.Normal;
			return resolver.GetState(type, data);
		}
        /// <summary>
        /// With no current item nothing can be highlighted.
        /// </summary>
        Internal.Highlight.Highlightable Internal.Highlight.IHighlightManager.CanHighlight(Internal.Highlight.HighlightType type, object data) {
			if (resolver == null)
				return Internal.Highlight.Highlightable.No;
			return resolver.CanHighlight(type, data);
		}

        Internal.Highlight.HighlightModes Internal.Highlight.IHighlightManager.Mode { get { return mode; } }

		/// <summary>
		/// Refetches the gallery attributes when the gallery or mode differs from the last fetch,
		/// then applies them and, after them, the user's PointAttributes to attrs.
		/// </summary>
		void Internal.Highlight.IHighlightManager.ApplyHighlight(Internal.AttributesBase attrs) {
			if ((this.galleryType != attrs.gallery)||(this.rendMode != mode)) {
				this.StyleChanged();
				this.rendMode = mode;
				this.galleryType = attrs.gallery;
				this.galleryPointAttributes = (PointAttributes)attrs.galleryType.GetAttr(attrs.galleryIndex, Internal.GalleryAttribute.Highlight, this, null);
			}
			if (this.galleryPointAttributes != null)
				this.galleryPointAttributes.Apply(attrs);
			if (this.pointAttributes != null) 
				this.pointAttributes.Apply(attrs);
		}
		/// <summary>
		/// Suspends highlighting until the pointer enters a different source; hovers meanwhile set
		/// Pending instead.
		/// </summary>
		void Internal.Highlight.IHighlightManager.Ignore(Internal.Highlight.IHighlightSource extractor) {
			flags |= HighlightFlags.Ignored;
			this.lastMouseOver = extractor;
			if (extractor != null)
				extractor.ResetMouse();
		}
		Internal.IUIObject Internal.Highlight.IHighlightManager.GetUIObject(Internal.Highlight.HighlightEventArgs e) { 
			return null; 
		}
	
		/// <summary>
		/// Adds n to the lock count and returns it. Locking from zero turns Tracking off; once a
		/// negative n brings the count back to zero, Tracking follows Enabled2. Example: Lock(1)
		/// returns 1 and stops tracking, Enabled = true then sets only Enabled2, and Lock(-1)
		/// returns 0 and restores Tracking.
		/// </summary>
		int Internal.Highlight.IHighlightManager.Lock(int n) {
			if (lockCount == 0 && n > 0)
				flags &= ~HighlightFlags.Tracking;

			this.lockCount += n;

			if (lockCount == 0 && n < 0) {
				if ((flags & HighlightFlags.Enabled2) != 0)
					flags |= HighlightFlags.Tracking;
				else
					flags &= ~HighlightFlags.Tracking;
			}
			return this.lockCount;
		}
		/// <summary>
		/// Only the Url event is handled, by passing obj to the chart; other events are ignored.
		/// </summary>
		void Internal.Highlight.IHighlightManager.GenerateEvent(Internal.Highlight.HighlightEvent ev, Internal.IUIObject obj) {
			switch(ev) {
				case Internal.Highlight.HighlightEvent.Url: chart.OnProcessUrl(obj); break;
			}
		}

		/// <summary>
		/// Shares the delegate with the internal Highlighted event, but these accessors take no
		/// lock.
		/// </summary>
		event Internal.Highlight.HighlightEventHandler Internal.Highlight.IHighlightManager.Highlighted { 
			add {
				eventHandler += value;
			}
			remove {
				eventHandler -= value;
			}
		} 

		/// <summary>
		/// A hit element that is a highlight object is asked, seeded with the current resolver and
		/// mouse button, whether it highlights; a resolver it leaves is highlighted with fire set.
		/// </summary>
		void Internal.Highlight.IHighlightManager.ShowHighlightedObject(Internal.IHitTestElement ht, MouseButtons mouseButtons) {
			Internal.Highlight.IHighlightObject ho = ht as Internal.Highlight.IHighlightObject;
			if (ho != null) {
				var hea = new Internal.Highlight.HighlightEventArgs();
				hea.Resolver = resolver;
				hea.MouseButton = mouseButtons;
				if (ho.IsHighlight(chart, ht.ContextData, hea)) {
					if (hea.Resolver != null)
						DoHighlight(null, hea, true);
				}
			}
		}
		
		#endregion
	} 
	#endregion

	/// <summary>
	/// Argument of the Highlighting event; a handler chooses the resolver to highlight by setting
	/// Resolver.
	/// </summary>
	public class HighlightingEventArgs : HitTestEventArgs {

		Internal.Highlight.IHighlightResolver resolver;

		public HighlightingEventArgs(Internal.IHitTestElement hitElement): base(hitElement) {}
		public HighlightingEventArgs(MouseEventArgs mouseArgs, Internal.IHitTestElement hitElement) : base(mouseArgs, null, hitElement) {}

		[
		Browsable(false)
		]
		public Internal.Highlight.IHighlightResolver Resolver {
			get { return resolver; }
			set { resolver = value; }
		}
	}
}
