// Stand-in for Prime31's GooglePurchase: an owned purchase, known by its product id.
public class GooglePurchase {

	public string productId { get; private set; }

	public GooglePurchase (string productId) {
		this.productId = productId;
	}
}
