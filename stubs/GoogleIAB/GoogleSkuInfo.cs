// Stand-in for Prime31's GoogleSkuInfo: a product's store listing. This stand-in has no store catalogue, so
// queryInventory lists none.
public class GoogleSkuInfo {
}
