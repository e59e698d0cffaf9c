// Stand-in for the ad service: showing an interstitial only counts and prints it.
using System;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static int shown;

		public static void Show()
		{
			shown++;
			Console.WriteLine("Ad shown");
		}
	}
}
