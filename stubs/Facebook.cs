// Stand-in for the Facebook SDK, a sign-in and share service that is not rebuilt here (no network):
// nothing logs in, and each dialog hides the game, shows it again, then gives the answer that the
// host has set in FB.Answer: posted, cancelled, error or empty.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public interface IResult
	{
		string Error { get; }
		bool Cancelled { get; }
		string RawResult { get; }
		IDictionary<string, object> ResultDictionary { get; }
	}

	public interface IShareResult : IResult
	{
		string PostId { get; }
	}

	public interface ILoginResult : IResult { }

	class Result : IShareResult, ILoginResult
	{
		public string Error { get; set; }
		public bool Cancelled { get; set; }
		public string RawResult { get; set; }
		public IDictionary<string, object> ResultDictionary { get; set; } = new Dictionary<string, object>();
		public string PostId { get; set; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken;
		public List<string> Permissions = new List<string>();
	}

	public static class FB
	{
		public static string Answer = "cancelled";
		public static bool IsInitialized, IsLoggedIn;
		static Action<bool> onHideUnity;
		static int posts;

		public static void Init(Action onInitComplete, Action<bool> onHideUnity)
		{
			IsInitialized = true;
			FB.onHideUnity = onHideUnity;
			onInitComplete();
		}

		public static void ActivateApp()
		{
			Debug.Log("FB app activated");
		}

		public static void ShareLink(Uri contentURL, string contentTitle, string contentDescription, Uri photoURL, Action<IShareResult> callback)
		{
			Dialog(contentURL, photoURL, r => callback(r));
		}

		public static class Mobile
		{
			public static void AppInvite(Uri appLinkUrl, Uri previewImageUrl, Action<IResult> callback)
			{
				Dialog(appLinkUrl, previewImageUrl, r => callback(r));
			}
		}

		static void Dialog(Uri link, Uri picture, Action<Result> callback)
		{
			onHideUnity(false);
			onHideUnity(true);
			var result = new Result { Cancelled = Answer == "cancelled", Error = Answer == "error" ? "The dialog failed" : null };
			if (Answer == "posted") {
				result.PostId = "post_" + ++posts;
				result.ResultDictionary["link"] = link.ToString();
				result.ResultDictionary["picture"] = picture.ToString();
				result.RawResult = string.Join(", ", result.ResultDictionary);
			}
			callback(result);
		}
	}
}
