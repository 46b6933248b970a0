// Stand-in for the phone behind Unity's AndroidJavaObject and AndroidJavaClass: the game's
// Android activity ("currentActivity" of com.unity3d.player.UnityPlayer). Its toast shows a
// "[toast]" line on the player's screen; the phone has no KakaoTalk, so isKaKao answers false;
// Buy reaches a store that answers unpaid, so nothing is credited. Only a test may set
// Store.answersPaid; then the activity reports the paid product back to the game object
// "AndroidManager" through its OnPurchased method, as the real activity calls scripts by name.
using System;

namespace UnityEngine
{
	/// <summary>
	/// The store's answer to Buy; unpaid unless a test's own call sets it.
	/// </summary>
	public static class Store
	{
		public static bool answersPaid;
	}

	public class AndroidJavaObject
	{
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void Call(string methodName, params object[] args) { Call<object>(methodName, args); }

		public T Call<T>(string methodName, params object[] args)
		{
			switch (methodName)
			{
				case "toast":
					Engine.Show("[toast] " + args[0]);
					break;
				case "isKaKao":
					return (T)(object)false;
				case "Buy":
					if (!Store.answersPaid)
					{
						Engine.Show("[store] " + args[0] + ": not paid");
						break;
					}
					Engine.Show("[store] " + args[0] + ": paid");
					GameObject.Find("AndroidManager").SendMessage("OnPurchased", args[0]);
					break;
				default:
					throw new InvalidOperationException(className + " has no method " + methodName);
			}
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject("currentActivity");
		}
	}
}
