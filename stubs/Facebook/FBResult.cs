// Stand-in for the Facebook Unity SDK's FBResult: the text of an answer, or its error.
public class FBResult {

	public string Text { get; private set; }
	public string Error { get; private set; }

	public FBResult (string text, string error = null) {
		Text = text;
		Error = error;
	}
}
