namespace Obsanor
{
    /// <summary>
    /// What ProtoWebClient reports to its owner: a finished exchange, a retry, a timeout, the end of
    /// the retries and a failed response.
    /// </summary>
    public interface ProtoWebClientHandler
    {
        void OnProcess(ReqAndRes rar);
        void OnRetry(int retryCount);
        void OnTimeOut();
        void OnRetryFailed();
        void OnError(short error, ProtocolID eProtocolID);
    }
}
