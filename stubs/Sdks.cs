// Stand-in for the outside SDKs the scripts call: Standard Assets' CrossPlatformInput, Unity's Social
// API (UnityEngine.SocialPlatforms), Google Play Games (a sign-in service), Google Mobile Ads and the
// Easy Google Mobile Ads interstitial manager (ad services), and Unity's Android bridge (a device).
// None of these services exist here: each is a plain stand-in that records what it is asked.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	/// <summary>Resets the stand-ins' own state between runs.</summary>
	internal static class Stand
	{
		internal static void Reset()
		{
			GooglePlayGames.PlayGamesPlatform.Reset();
			Social.Active = null;
			GoogleMobileAds.Api.RewardBasedVideoAd.Reset();
			EasyGoogleMobileAds.Reset();
			AndroidJavaObject.Calls.Clear();
			AudioSource.playedAtPoint.Clear();
			AudioListener.volume = 1f;
		}
	}

	public static class Social
	{
		public static ISocialPlatform Active;
		public static ILocalUser localUser { get { return Active == null ? new GooglePlayGames.PlayGamesLocalUser() : Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (Active == null) { callback(false); return; }
			Active.ReportScore(score, board, callback);
		}
	}

	/// <summary>Unity's Android bridge: every call is recorded (class, method, arguments).</summary>
	public class AndroidJavaObject
	{
		public static List<string[]> Calls = new List<string[]>();
		public readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; Record("new", args); }
		protected void Record(string method, object[] args)
		{
			List<string> r = new List<string> { className, method };
			foreach (object a in args) r.Add(a is AndroidJavaObject ? ((AndroidJavaObject)a).className : Convert.ToString(a));
			Calls.Add(r.ToArray());
		}
		public void Call(string method, params object[] args) { Record(method, args); }
		public T Call<T>(string method, params object[] args) { Record(method, args); return Result<T>(method); }
		public T GetStatic<T>(string field) { Record(field, new object[0]); return Result<T>(field); }
		public T CallStatic<T>(string method, params object[] args) { Record(method, args); return Result<T>(method); }
		T Result<T>(string member)
		{
			if (typeof(T) == typeof(string)) return (T)(object)(className + "." + member);
			if (typeof(AndroidJavaObject).IsAssignableFrom(typeof(T))) return (T)(object)new AndroidJavaObject(className + "." + member);
			return default(T);
		}
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser { bool authenticated { get; } }
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}
}

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder { public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); } }
	}
}

namespace GooglePlayGames
{
	using GooglePlayGames.BasicApi;

	public class PlayGamesLocalUser : ILocalUser
	{
		internal bool signedIn;
		public bool authenticated { get { return signedIn; } }
	}

	/// <summary>Sign-in service stand-in: Authenticate signs the local user in (unless the host made
	/// sign-in fail), ReportScore keeps the best score per board, ShowLeaderboardUI records the board.</summary>
	public class PlayGamesPlatform : ISocialPlatform
	{
		static PlayGamesPlatform instance;
		public static bool DebugLogEnabled;
		public static bool SignInFails;
		public PlayGamesClientConfiguration configuration;
		readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
		public readonly Dictionary<string, long> Scores = new Dictionary<string, long>();
		public readonly List<string> Shown = new List<string>();

		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }
		public static void InitializeInstance(PlayGamesClientConfiguration c) { Instance.configuration = c; }
		public static PlayGamesPlatform Activate() { Social.Active = Instance; return Instance; }
		internal static void Reset() { instance = null; SignInFails = false; DebugLogEnabled = false; }

		public ILocalUser localUser { get { return user; } }
		public void Authenticate(Action<bool> callback) { user.signedIn = !SignInFails; callback(user.signedIn); }
		public void Authenticate(Action<bool> callback, bool silent) { Authenticate(callback); }
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!user.signedIn) { callback(false); return; }
			long old;
			if (!Scores.TryGetValue(board, out old) || score > old) Scores[board] = score;
			callback(true);
		}
		public void ShowLeaderboardUI(string board) { Shown.Add(board); }
	}
}

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public readonly List<string> TestDevices = new List<string>();
		public class Builder
		{
			readonly AdRequest r = new AdRequest();
			public Builder AddTestDevice(string id) { r.TestDevices.Add(id); return this; }
			public AdRequest Build() { return r; }
		}
	}
	public class Reward : EventArgs { public string Type = "life"; public double Amount = 1; }
	public class AdFailedToLoadEventArgs : EventArgs { public string Message; }

	/// <summary>Ad service stand-in: LoadAd loads at once (or fails, if the host says the next load
	/// fails); Show raises opening, started, rewarded and closed in that order.</summary>
	public class RewardBasedVideoAd
	{
		static RewardBasedVideoAd instance;
		public static RewardBasedVideoAd Instance { get { return instance ?? (instance = new RewardBasedVideoAd()); } }
		internal static void Reset() { instance = null; }
		public bool NextLoadFails;
		public int Loads, Shows;
		bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded, OnAdOpening, OnAdStarted, OnAdClosed, OnAdLeavingApplication;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
		public event EventHandler<Reward> OnAdRewarded;

		public void LoadAd(AdRequest request, string unitId)
		{
			Loads++;
			if (NextLoadFails)
			{
				NextLoadFails = false; loaded = false;
				if (OnAdFailedToLoad != null) OnAdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "no fill" });
				return;
			}
			loaded = true;
			if (OnAdLoaded != null) OnAdLoaded(this, EventArgs.Empty);
		}
		public bool IsLoaded() { return loaded; }
		public void Show()
		{
			if (!loaded) return;
			loaded = false; Shows++;
			if (OnAdOpening != null) OnAdOpening(this, EventArgs.Empty);
			if (OnAdStarted != null) OnAdStarted(this, EventArgs.Empty);
			if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
			if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
		}
	}
}

/// <summary>Easy Google Mobile Ads stand-in: the interstitial manager counts prepares and shows.</summary>
public static class EasyGoogleMobileAds
{
	public class InterstitialManager
	{
		public int Prepared, Shown;
		public bool TestMode;
		public string[] TestDevices = new string[0];
		public void SetTestDevices(bool test, string[] devices) { TestMode = test; TestDevices = devices; }
		public void PrepareInterstitial(string unitId) { Prepared++; }
		public void ShowInterstitial() { Shown++; }
	}
	static InterstitialManager manager;
	public static InterstitialManager GetInterstitialManager() { return manager ?? (manager = new InterstitialManager()); }
	internal static void Reset() { manager = null; }
}

namespace UnityStandardAssets.CrossPlatformInput
{
	/// <summary>Standard Assets' virtual input: the touch controls (or the host) set its buttons and
	/// axes, else it reads Input as on a desktop; GetButtonDown is true only in the frame of the press.</summary>
	public static class CrossPlatformInputManager
	{
		static HashSet<string> held = new HashSet<string>(), down = new HashSet<string>();
		static Dictionary<string, float> axes = new Dictionary<string, float>();
		public static void SetButtonDown(string b) { if (held.Add(b)) down.Add(b); }
		public static void SetButtonUp(string b) { held.Remove(b); }
		public static void SetAxis(string a, float v) { axes[a] = v; }
		// Off a phone the virtual controls fall back on the keyboard and joystick input.
		public static bool GetButton(string b) { return held.Contains(b) || Input.GetButton(b); }
		public static bool GetButtonDown(string b) { return down.Contains(b) || Input.GetButtonDown(b); }
		public static float GetAxis(string a) { float v; return axes.TryGetValue(a, out v) && v != 0f ? v : Input.GetAxis(a); }
		internal static void EndFrame() { down.Clear(); }
		internal static void Reset() { held.Clear(); down.Clear(); axes.Clear(); }
	}
}
