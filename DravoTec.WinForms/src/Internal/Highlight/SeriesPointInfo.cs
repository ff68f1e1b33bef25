/*
 * Mutable description of a series index, a point index and two flags, which SeriesPointResolver
 * reads and partly fills in. A value of -2 in either index acts as a wildcard in its checks.
 */
namespace DravoTec.WinForms.Internal.Highlight {
	public sealed class SeriesPointInfo {
		int _series;
		int _point;
		bool _inBetween;
		bool _connectedMarkers;

		public SeriesPointInfo() {
		}

		public int Series { get => _series; set => _series = value; }

		public int Point { get => _point; set => _point = value; }

		public bool InBetween { get => _inBetween; set => _inBetween = value; }

		public bool ConnectedMarkers { get => _connectedMarkers; set => _connectedMarkers = value; }
	}
}
