namespace VELVENEX.UI
{
}
