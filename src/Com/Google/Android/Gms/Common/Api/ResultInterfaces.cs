namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// ResultCallback accepts only Result types, so onResult can always read getStatus.
    /// </summary>
    public interface Result
    {
        Status getStatus();
    }

    public interface ResultCallback<R> where R : Result
    {
        void onResult(R result);
    }
}
