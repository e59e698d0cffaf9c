// Stand-in for Google's sign-in (Google Play Games): signing out signs the Social local user out.
using UnityEngine;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static readonly PlayGamesPlatform Instance = new PlayGamesPlatform();

		public void SignOut()
		{
			Social.Active.localUser.authenticated = false;
		}
	}
}
