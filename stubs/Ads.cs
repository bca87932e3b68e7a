// Stand-ins for the ad and analytics SDKs (Google Mobile Ads, Chartboost, Heyzap, Flurry, Google
// Analytics v3), which can't be had here; written from their calls in src/, not from the SDKs' code.
// Each call prints a line; loads answer on a later frame, and an interstitial shows only once loaded.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize("320x50");
		readonly string size;
		AdSize(string size) { this.size = size; }
		public override string ToString() { return size; }
	}

	public enum AdPosition { Top }

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() { return new AdRequest(); }
		}
	}

	public class BannerView
	{
		readonly string unitId;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			unitId = adUnitId;
			Engine.Log("admob: banner " + adSize + " at " + position + " for '" + unitId + "'");
		}

		public void LoadAd(AdRequest request)
		{
			// The request is ignored and the load always succeeds a frame later; the real LoadAd
			// asks the ad network, which can fail to fill.
			Engine.Log("admob: banner load requested");
			Engine.Later(() => Engine.Log("admob: banner loaded"));
		}

		public void Show() { Engine.Log("admob: banner shown"); }
		public void Hide() { Engine.Log("admob: banner hidden"); }
	}

	public class InterstitialAd
	{
		readonly string unitId;
		bool loaded;

		public InterstitialAd(string adUnitId) { unitId = adUnitId; }

		public void LoadAd(AdRequest request)
		{
			Engine.Log("admob: interstitial load requested for '" + unitId + "'");
			Engine.Later(() => { loaded = true; Engine.Log("admob: interstitial loaded"); });
		}

		public void Show()
		{
			Engine.Log(loaded ? "admob: interstitial shown" : "admob: interstitial not loaded, not shown");
			loaded = false;
		}

		public void Destroy()
		{
			Engine.Log("admob: interstitial destroyed");
		}
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		static bool cached;

		static Chartboost() { Engine.Resetting += () => cached = false; }

		public static void cacheInterstitial(CBLocation location)
		{
			Engine.Log("chartboost: cache interstitial " + location);
			Engine.Later(() => { cached = true; Engine.Log("chartboost: interstitial cached " + location); });
		}

		/// <summary>The SDK caches the next one by itself after a show.</summary>
		public static void showInterstitial(CBLocation location)
		{
			Engine.Log(cached ? "chartboost: show interstitial " + location : "chartboost: nothing cached at " + location + ", not shown");
		}
	}
}

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int options)
	{
		Engine.Log("heyzap: start " + publisherId);
	}
}

public static class HZInterstitialAd
{
	public static void show(string tag)
	{
		Engine.Log("heyzap: show interstitial " + tag);
	}
}

public class FlurryAgent
{
	public static readonly FlurryAgent Instance = new FlurryAgent();

	public void onStartSession(string apiKey) { Engine.Log("flurry: start session '" + apiKey + "'"); }
	public void logEvent(string eventName) { Engine.Log("flurry: event " + eventName); }
}

public class Field
{
	readonly string name;
	public Field(string name) { this.name = name; }
	public override string ToString() { return name; }
}

public static class Fields
{
	public static readonly Field SCREEN_NAME = new Field("SCREEN_NAME");
}

public class EventHitBuilder
{
	string category, action;
	public EventHitBuilder SetEventCategory(string eventCategory) { category = eventCategory; return this; }
	public EventHitBuilder SetEventAction(string eventAction) { action = eventAction; return this; }
	public override string ToString() { return category + "/" + action; }
}

public class GoogleAnalyticsV3 : MonoBehaviour
{
	public void StartSession() { Engine.Log("analytics: session started"); }
	public void Dispose() { Engine.Log("analytics: session ended"); }
	public void LogScreen(string title) { Engine.Log("analytics: screen " + title); }
	public void SetOnTracker(Field fieldName, object value) { Engine.Log("analytics: set " + fieldName + " " + value); }
	public void LogEvent(EventHitBuilder builder) { Engine.Log("analytics: event " + builder); }
}
