// Stand-in for FingerGestures' TapGesture: the type of the tap event PlayerAttack.OnTap receives. No gesture
// recognizer is rebuilt, so nothing raises it.
public class TapGesture {
}
