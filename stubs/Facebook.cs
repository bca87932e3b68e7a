// Stand-in for the Facebook SDK, a sign-in service that is not rebuilt here; written from its calls
// in src/, not from the SDK's code. It signs in whoever asks and says what a post would send;
// callbacks come on a later frame.
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST }
}

public delegate void InitDelegate();
public delegate void HideUnityDelegate(bool isUnityShown);
public delegate void FacebookDelegate(FBResult result);

public class FBResult
{
	public FBResult(string text, string error = null) { Text = text; Error = error; }
	public string Text { get; private set; }
	public string Error { get; private set; }
}

public static class FB
{
	static int posts;
	public static bool IsLoggedIn { get; private set; }

	static FB() { Engine.Resetting += () => IsLoggedIn = false; }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null)
	{
		Engine.Log("facebook: init");
		Engine.Later(() => onInitComplete());
	}

	public static void Login(string scope, FacebookDelegate callback = null)
	{
		Engine.Log("facebook: login asking for " + scope);
		Engine.Later(() => { IsLoggedIn = true; Engine.Log("facebook: logged in"); if (callback != null) callback(new FBResult("{}")); });
	}

	public static void API(string query, Facebook.HttpMethod method, FacebookDelegate callback, WWWForm formData)
	{
		string said = "facebook: " + method + " " + query;
		foreach (var f in formData.fields) said += ", " + f.Key + " \"" + f.Value.Replace("\n", "\\n") + "\"";
		foreach (var f in formData.files) said += ", " + f.Key + " " + f.Value.Key + " (" + f.Value.Value.Length + " bytes)";
		Engine.Log(said);
		string id = "{\"id\":\"" + (++posts) + "\"}";
		Engine.Later(() => callback(new FBResult(id)));
	}

	public static void Logout()
	{
		IsLoggedIn = false;
		Engine.Log("facebook: logged out");
	}
}
