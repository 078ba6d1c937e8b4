/// <summary>
/// A product listed by the store, with its localized price.
/// </summary>
public class StoreProduct {
	public string sku;
	public string price;
}
