/*
 * Immutable pair of an item index and an offset with value equality on both fields.
 */
using System;
namespace DevExpress.Maui.Core.Internal {
	struct LayoutAnchor : IEquatable<LayoutAnchor> {
		/// <summary>
		/// Empty is index -1 with offset 0, and it equals any anchor built with those same values.
		/// </summary>
		public static LayoutAnchor Empty { get; } = new LayoutAnchor(-1, 0);
		public int Index { get; }
		public double Offset { get; }
		public LayoutAnchor(int index, double offset) {
			Index = index;
			Offset = offset;
		}
		public override bool Equals(object obj) => obj is LayoutAnchor derivedObj && Equals(derivedObj);
		public bool Equals(LayoutAnchor p) => Index == p.Index && Offset == p.Offset;
		public override int GetHashCode() => (Index, Offset).GetHashCode();
		public static bool operator ==(LayoutAnchor lhs, LayoutAnchor rhs) => lhs.Equals(rhs);
		public static bool operator !=(LayoutAnchor lhs, LayoutAnchor rhs) => !(lhs == rhs);
	}
}
