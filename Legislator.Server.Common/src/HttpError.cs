namespace Legislator.Server.Common
{
    /// <summary>
    /// Error body a Web API server sends back: {"Message": ..., "MessageDetail": ...}.
    /// </summary>
    public class HttpError
    {
        public string Message { get; set; }

        public string MessageDetail { get; set; }
    }
}
