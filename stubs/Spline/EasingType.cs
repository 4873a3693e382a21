// Stand-in for the easing choice of the Spline path helper; this stand-in moves at even speed whatever is chosen.
public enum EasingType {
	None,
	linear
}
