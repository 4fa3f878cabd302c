/*
 * Declares interfaces for asynchronous results, typed result callbacks and player stat
 * predictions. A stats load hands back a pending result whose item exposes both a Status and the
 * loaded PlayerStats.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public interface Result{

        Status getStatus();
    };

    /// <summary>
    /// The Result constraint means every callback argument can report its Status through getStatus.
    /// </summary>
    public interface ResultCallback<R> where R : Result
    {
        void onResult(R arg_Result_1);
    }
}
namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Predictions about the future behavior of the current player.
    /// </summary>
    public interface PlayerStats
    {
        float getAverageSessionLength();

        float getChurnProbability();

        int getDaysSinceLastPlayed();

        int getNumberOfPurchases();

        int getNumberOfSessions();

        float getSessionPercentile();

        float getSpendPercentile();

        float getSpendProbability();

        float getHighSpenderProbability();

        float getTotalSpendNext28Days();
    }

    /// <summary>
    /// Extends Result, so each load result carries a Status next to the PlayerStats it returns.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
    {
        PlayerStats getPlayerStats();
    }
    public interface Stats
    {
        /// <summary>
        /// Returns a pending result rather than the stats themselves; the value arrives later
        /// through that pending result.
        /// </summary>
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
}
