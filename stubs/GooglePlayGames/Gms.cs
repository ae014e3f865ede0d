// Stand-ins for the Java binding types that src/Com/Google/Android/Gms names; nothing calls them.
namespace Java.Lang
{
    public class Object
    {
    }
}

namespace Com.Google.Android.Gms.Core
{
    public class Binding
    {
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats
    {
    }

    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
