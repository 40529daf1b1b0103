/// <summary>
/// Tests build store product ids from PACKAGE_NAME plus a dot and a name, e.g.
/// com.horserunner.offer1.
/// </summary>
public class AdNetworkID_Android
{
	// the game's Android package: the store's product ids and address are made from it
	public const string PACKAGE_NAME = "com.horserunner";

	// the app's Google Play licence key: not made here
	public const string INAPP_ID = "";
}
