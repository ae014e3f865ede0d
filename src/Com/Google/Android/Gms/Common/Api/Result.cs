/*
 * Declares a result whose implementations report their outcome as a Status object.
 */
namespace Com.Google.Android.Gms.Common.Api
{
	using Com.Google.Android.Gms.Common.Api;
	using Java.Lang;

	public interface Result{
		global::Com.Google.Android.Gms.Common.Api.Status getStatus();
	}
}
