// Stand-in for the Facebook Unity SDK's Facebook.HttpMethod: the verb of a Graph API call (GET is the one used).
namespace Facebook {
	public enum HttpMethod {
		GET
	}
}
