namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// This interface contains a method that is called whenever the result of a
	/// PendingResult is available.
	/// </summary>
	public interface ResultCallback<R> where R : Com.Google.Android.Gms.Common.Api.Result
    {
        /// <summary>
        /// Called when the PendingResult this ResultCallback has been registered with
        /// becomes consumable. This means someone has called setResult(result).
        /// </summary>
        /// <param name="result"> Result of the operation. </param>
        void onResult(R result);
    }
}
