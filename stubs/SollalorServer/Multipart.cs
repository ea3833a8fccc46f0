// Stand-in for the Sollalor REST services, written for this project: reads the multipart/form-data
// bodies of the part uploads (text fields and one file part).
using System;
using System.Collections.Generic;
using System.Text;

namespace SollalorServer
{
    internal static class Multipart
    {
        private class Part { public string Name; public string FileName; public byte[] Content; }

        public static Dictionary<string, string> Parse(string contentType, byte[] body)
        {
            var fields = new Dictionary<string, string>();
            foreach (var part in Parts(contentType, body))
                if (part.FileName == null && part.Name != null)
                    fields[part.Name] = Encoding.UTF8.GetString(part.Content);
            return fields;
        }

        public static byte[] FileOf(string contentType, byte[] body)
        {
            foreach (var part in Parts(contentType, body))
                if (part.FileName != null)
                    return part.Content;
            return null;
        }

        private static IEnumerable<Part> Parts(string contentType, byte[] body)
        {
            var index = contentType == null ? -1 : contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (index < 0)
                yield break;
            var boundary = Encoding.ASCII.GetBytes("--" + contentType.Substring(index + 9).Split(';')[0].Trim().Trim('"'));
            var start = IndexOf(body, boundary, 0);
            while (start >= 0)
            {
                var headersStart = start + boundary.Length + 2;
                var next = IndexOf(body, boundary, headersStart);
                if (next < 0)
                    yield break;
                var headersEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), headersStart);
                if (headersEnd < 0 || headersEnd > next)
                    yield break;
                var headers = Encoding.UTF8.GetString(body, headersStart, headersEnd - headersStart);
                var content = new byte[next - 2 - (headersEnd + 4)];
                Array.Copy(body, headersEnd + 4, content, 0, content.Length);
                yield return new Part { Name = Value(headers, "name"), FileName = Value(headers, "filename"), Content = content };
                start = next;
            }
        }

        private static string Value(string headers, string key)
        {
            foreach (var item in headers.Split(new[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var pair = item.Trim().Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                    return pair[1].Trim().Trim('"').Trim('\\', '"');
            }
            return null;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                    j++;
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }
    }
}
