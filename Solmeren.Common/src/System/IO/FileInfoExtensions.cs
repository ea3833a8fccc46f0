using System;
using System.IO;

using Solmeren.Common.Attributes;

namespace System.IO
{
    public static class FileInfoExtensions
    {
        /// <summary>
        /// Rozszerzenie sprawdza czy plik jest danego typu
        /// </summary>
        /// <param name="fi"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static bool Is(this FileInfo fi, FileFormats format)
        {
            return fi != null && fi.Extension.ToLower() == format.GetDescription();
        }

        /// <summary>
        /// Zwraca ContentType dla okreslonego formatu wyliczeniowego
        /// </summary>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string GetContentType(this FileFormats format)
        {
            try
            {
                System.Reflection.FieldInfo fi = format.GetType().GetField(format.ToString());
                ContentTypeAttribute[] attributes = (ContentTypeAttribute[])fi.GetCustomAttributes(typeof(ContentTypeAttribute), false);
                return attributes.Length > 0 ? attributes[0].ContentType : "application/octet-stream";
            }
            catch
            {
                return "application/octet-stream";
            }
        }
    }
}
