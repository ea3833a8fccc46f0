using System.IO;
using System.IO.Packaging;

namespace System.IO.Packaging
{
	public static class PackagePartExtensions
	{
		public static void Append(this PackagePart part, Stream stream)
		{
			// Writes after the part's existing content. Closes the source stream but not the
			// part stream obtained here.
			Stream target = part.GetStream();
			target.Seek(0L, SeekOrigin.End);
			PackagePartExtensions.CopyStream(stream, target);
			stream.Close();
		}
		public static void CopyStream(Stream source, Stream target)
		{
			// Copies in 4096-byte chunks until Read returns zero.
			byte[] array = new byte[4096];
			int num = 0;
			while ((num = source.Read(array, 0, 4096)) > 0)
			{
				target.Write(array, 0, num);
			}
		}

		public static byte[] GetPart(this Package Document, string path)
		{
			// Relative path is turned into a part URI; a malformed path throws here.
			Uri uri = PackUriHelper.CreatePartUri(new Uri(path, UriKind.Relative));
			if (Document.PartExists(uri))
			{
				PackagePart part = Document.GetPart(uri);
				if (part != null)
				{
					byte[] array = null;
					using (Stream stream = part.GetStream())
					{
						array = new byte[stream.Length];
						stream.Position = 0L;
						// Reads repeatedly until the whole part is filled or the stream ends; returns
						// null when the part is absent.
						int offset = 0;
						int read;
						while (offset < array.Length && (read = stream.Read(array, offset, array.Length - offset)) > 0)
						{
							offset += read;
						}
						stream.Close();
					}
					return array;
				}
			}
			return null;
		}

		public static bool PartExists(this Package Document, string path)
		{
			Uri partUri = PackUriHelper.CreatePartUri(new Uri(path, UriKind.Relative));
			return Document.PartExists(partUri);
		}
	}
}
