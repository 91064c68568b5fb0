// The app store's billing stand-in: not a store. Every purchase is answered unpaid; only a test's
// own call to MarkPaid makes a product paid.
using System.Collections.Generic;

public static class Store {
	static readonly HashSet<string> paid = new HashSet<string>();

	/// <summary>Asks the store to buy a product: true only when it is paid.</summary>
	public static bool Purchase(string productId) => paid.Contains(productId);

	/// <summary>For tests only.</summary>
	public static void MarkPaid(string productId) => paid.Add(productId);
}
