/*
 * Declares a callback signature that takes one file path.
 */
namespace System.IO
{
    public delegate void SaveFileDelegate(string filePath);
}
