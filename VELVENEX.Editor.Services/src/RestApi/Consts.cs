/*
 * Holds the JSON media type string as a shared constant.
 */
namespace VELVENEX.Editor.Services.RestApi
{
    public class Consts
    {
        public const string MediaTypeApplicationJson = "application/json";
    }
}
