namespace MelsaRa.Lanytix.LibEngine;

/// <summary>
/// Fixed values of the product.
/// </summary>
public static class Config
{
    /// <summary>
    /// The web addresses that the program opens in the browser.
    /// </summary>
    public static class ProductURI
    {
        public const string HomeURI = "https://homepage.example/";
        public const string OnlineHelpURI = "https://go.vendor.example/91411";
        public const string CheckUpdateURI = HomeURI + "update";
        public const string ChangeLogURI = HomeURI + "changelog";
    }
}
