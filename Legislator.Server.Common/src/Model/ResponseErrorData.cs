namespace Legislator.Server.Common.Model
{
    /// <summary>
    /// Error body of the Legislator servers: {"status": ..., "message": ...}.
    /// </summary>
    public class ResponseErrorData
    {
        public int Status { get; set; }

        public string Message { get; set; }
    }
}
