namespace Com.Google.Android.Gms.Common.Api
{
	/// <summary>
	/// Attests to the success or failure of an API operation.
	/// </summary>
	public interface Result
	{
		/// <summary>
		/// Retrieves the <seealso cref="Status"/> attached to this result.
		/// 
		/// <para>Retrieving the status object is a blocking operation,
		/// meaning the ExecuteBlocking method could block indefinitely.  </para>
		/// </summary>
		/// <returns> The <seealso cref="Status"/> object. </returns>
		Status getStatus();
	}
}
