// Stand-in for the Facebook Unity SDK's callback delegates.
namespace Facebook {
	public delegate void InitDelegate ();
	public delegate void HideUnityDelegate (bool isUnityShown);
	public delegate void FacebookDelegate (FBResult result);
}
