// Stand-in for the Facebook SDK: a sign-in service, not rebuilt. Nobody is signed in, so a login answers with a result that is not logged in.
public delegate void InitDelegate();

public delegate void HideUnityDelegate(bool isGameShown);

public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public string Error;
}

public static class FB
{
	public static bool IsLoggedIn { get { return false; } }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
	{
		onInitComplete();
	}

	public static void Login(string scope, FacebookDelegate callback)
	{
		callback(new FBResult { Error = "not signed in" });
	}
}
