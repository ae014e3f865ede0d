namespace Com.Google.Android.Gms.Common.Api
{
	using Com.Google.Android.Gms.Common.Api;
	using Java.Lang;

	/// <summary>
	/// R is constrained to Result, so onResult can always reach getStatus.
	/// </summary>
	public interface ResultCallback<R> where R : Result {
		/// <summary>
		///* Called when the {@link PendingResult} becomes ready.
		/// </summary>
		void onResult(R arg_Result_1);
	}
}
