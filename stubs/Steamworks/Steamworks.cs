// Stand-in for Steamworks.NET (SteamAPI, AppId_t, SteamUser, SteamClient, SteamAPIWarningMessageHook_t): Steam, the sign-in and licence service, is not here, so it always refuses, as on a machine without Steam.
using System.Text;
using UnityEngine;

namespace Steamworks
{
	public delegate void SteamAPIWarningMessageHook_t(int nSeverity, StringBuilder pchDebugText);

	// A Steam application id.
	public struct AppId_t
	{
		public AppId_t(uint value)
		{
		}
	}

	public static class SteamAPI
	{
		// No Steam client to relaunch the game through: the running process carries on.
		public static bool RestartAppIfNecessary(AppId_t unOwnAppID)
		{
			return false;
		}

		// No Steam client is running, so the API cannot start.
		public static bool Init()
		{
			return false;
		}

		public static void Shutdown()
		{
		}

		// No Steam client, so there are no callbacks to dispatch.
		public static void RunCallbacks()
		{
		}
	}

	public static class SteamUser
	{
		// Nobody is logged on to Steam.
		public static bool BLoggedOn()
		{
			return false;
		}
	}

	public static class SteamClient
	{
		// No Steam client, so no warnings come to the hook.
		public static void SetWarningMessageHook(SteamAPIWarningMessageHook_t pFunction)
		{
		}
	}
}
