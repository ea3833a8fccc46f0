/*
 * Prepares a file name for upload by replacing spaces with underscores and cutting long names.
 */
using System;
using System.IO;

namespace VELVENEX.Editor.Services.RestApi.Publish
{
    public static class FileNameExtension
    {
        public static string ShortenFileName(this string upladFileName)
        {
            // Null is returned unchanged.
            if (upladFileName == null)
                return upladFileName;

            upladFileName = upladFileName.Replace(" ", "_");
            //tnie nazwy foldera z nie przekraczanie 50 znaków

            if (upladFileName.Length > 50)
            {
                // Names over 50 characters keep their first 46 characters plus the extension: a
                // 56-character stem with .docx becomes 46 + 5 = 51 characters.
                var extestion = Path.GetExtension(upladFileName);
                var name = upladFileName.Substring(0, 46);
                upladFileName = name + extestion;
            }
            return upladFileName;
        }
    }
}
