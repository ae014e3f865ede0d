using System;
namespace Com.Google.Android.Gms.Games.Stats
{
	using Com.Google.Android.Gms.Core;
	using Com.Google.Android.Gms.Common.Api;
	using Com.Google.Android.Gms.Games.Stats;
	using Java.Lang;

	/// <summary>
	/// <para><h3>Overview</h3>
	/// Interface for stats related methods.</para><para><br></br>
	/// For more information about publishing Google games games, check the <a href="https://developers.google.com/games/services/console/enabling">Developer Console</a>. </para>
	/// </summary>
	public interface Stats {
		/// <summary>
		/// <para>Load the player stats for the specified player.</para>
		/// </summary>
		global::Com.Google.Android.Gms.Common.Api.PendingResult<Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(global::Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}
}
