using System;
using System.ComponentModel;

using DravoTec.WinForms.Internal;

namespace DravoTec.WinForms
{
	/// <summary>
	/// The chart's 3D view (Chart.View3D): whether 3D is on, its angles, perspective, depth,
	/// wall thickness and shadow.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class Attributes3D : IPersistable, IRequiresAmbient
	{
		IAmbient m_ambient;
		bool m_enabled;
		bool m_cluster;
		bool m_rotated;
		int m_angleX;
		int m_angleY;
		int m_perspective;
		int m_depth;
		int m_boxThickness;
		Shadow m_shadow;

		internal Attributes3D(IAmbient ambient)
		{
			m_ambient = ambient;
			m_angleX = 30;
			m_angleY = 30;
			m_depth = 100;
			m_boxThickness = 4;
			m_shadow = Shadow.None;
		}

		/// <summary>
		/// A copy of the view with no ambient, for a painter to change without touching the chart.
		/// </summary>
		internal Attributes3D CloneView()
		{
			Attributes3D clone = (Attributes3D) MemberwiseClone();
			clone.m_ambient = null;
			return clone;
		}

		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool Enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; Repaint(); }
		}

		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool Cluster
		{
			get { return m_cluster; }
			set { m_cluster = value; Repaint(); }
		}

		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		public bool Rotated
		{
			get { return m_rotated; }
			set { m_rotated = value; Repaint(); }
		}

		/// <summary>
		/// Rotation around the X axis in degrees, kept in 0..359 (-30 is stored as 330).
		/// </summary>
		[DefaultValue(30)]
		[NotifyParentProperty(true)]
		public int AngleX
		{
			get { return m_angleX; }
			set { m_angleX = NormalizeAngle(value); Repaint(); }
		}

		[DefaultValue(30)]
		[NotifyParentProperty(true)]
		public int AngleY
		{
			get { return m_angleY; }
			set { m_angleY = NormalizeAngle(value); Repaint(); }
		}

		[DefaultValue(0)]
		[NotifyParentProperty(true)]
		public int Perspective
		{
			get { return m_perspective; }
			set { m_perspective = value; Repaint(); }
		}

		/// <summary>
		/// Depth of the view as a percentage of the marker width.
		/// </summary>
		[DefaultValue(100)]
		[NotifyParentProperty(true)]
		public int Depth
		{
			get { return m_depth; }
			set { m_depth = value; Repaint(); }
		}

		[DefaultValue(4)]
		[NotifyParentProperty(true)]
		public int BoxThickness
		{
			get { return m_boxThickness; }
			set { m_boxThickness = value; Repaint(); }
		}

		[DefaultValue(Shadow.None)]
		[NotifyParentProperty(true)]
		public Shadow Shadow
		{
			get { return m_shadow; }
			set { m_shadow = value; Repaint(); }
		}

		static int NormalizeAngle(int angle)
		{
			angle %= 360;
			return angle < 0 ? angle + 360 : angle;
		}

		void Repaint()
		{
			if (m_ambient != null)
				m_ambient.Repaint(RepaintFlags.RecalcAll);
		}

		void IRequiresAmbient.SetAmbient(IAmbient ambient)
		{
			m_ambient = ambient;
		}

		void IPersistable.Serialize(bool saving, IPersistBase persist)
		{
			persist.Serialize("Enabled", ref m_enabled, false);
			persist.Serialize("Cluster", ref m_cluster, false);
			persist.Serialize("Rotated", ref m_rotated, false);
			persist.Serialize("AngleX", ref m_angleX, 30);
			persist.Serialize("AngleY", ref m_angleY, 30);
			persist.Serialize("Perspective", ref m_perspective, 0);
			persist.Serialize("Depth", ref m_depth, 100);
			persist.Serialize("BoxThickness", ref m_boxThickness, 4);
			m_shadow = (Shadow) persist.Serialize("Shadow", m_shadow, Shadow.None);
		}
	}
}
