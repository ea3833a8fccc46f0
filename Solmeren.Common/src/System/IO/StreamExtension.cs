namespace System.IO
{
    using System.Runtime.Versioning;
    using System.Security.Cryptography;

    /// <summary>
    /// Rozszerzenie o funkcjonalność czytania i zapisywania pliku do/z obiektu typu Stream.
    /// </summary>
    public static class StreamExtension
    {
        /// <summary>
        /// Metoda sprawdza czy plik podany jako parametr "fileName" jest zapisany na dysku. Jeśli tak to metoda sprawdza czy plik nie jest zablokowany przez inną aplikację.
        /// Zablokowanie pliku przez inną aplikację uniemożliwia podjęcie operacji zapisu dokumentu na dysk.
        /// </summary>
        public static string IsFileLocked(this string fileName)
        {
            try
            {
                if (!string.IsNullOrEmpty(fileName)) // walidacja parametru metody
                {
                    if (File.Exists(fileName)) // sprawdzenie czy plik istnieje
                    {
                        try
                        {
                            // Opening with FileShare.None fails with IOException if any other
                            // handle is open on the file.
                            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
                        }
                        catch (IOException)
                        {
                            // ApplicationName is always empty here, so the generic message is the
                            // one returned.
                            string ApplicationName = string.Empty;
                            if (!string.IsNullOrEmpty(ApplicationName))
                            {
                                return string.Format("Uwaga! Plik {0} jest zablokowany przez program {1}!", Path.GetFileName(fileName), ApplicationName);
                            }
                            else
                            {
                                return string.Format("Uwaga! Plik {0} jest zablokowany przez inny program!", Path.GetFileName(fileName));
                            }
                        }
                    }
                }
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Wykonuje operację zapisu strumienia wejściowego do pliku o ścieżce określonej parametrem "path".
        /// Wyjątek ArgumentException jest zgłaszany w przypadku przekazania wartości path ustawionej na null lub pustej.
        /// </summary>
        /// <param name="stream">Strumień wejściowy.</param>
        /// <param name="path">Ścieżka zapisu pliku do dysku.</param>
        public static void ToFile(this Stream stream, string path)
        {
            // FileMode.Create overwrites an existing file. Both streams are closed by
            // WriteToStream.
            using (FileStream fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                stream.WriteToStream(fileStream);
            }
        }

        /// <summary>
        /// Returns the SHA-1 of the bytes as hyphen-separated hex pairs, e.g. "0A-1B-...".
        /// </summary>
        public static string GetHash(this byte[] b)
        {
            string x = "";
            using (HashAlgorithm sha1 = new SHA1CryptoServiceProvider())
            {
                var binHash = sha1.ComputeHash(b);
                x = BitConverter.ToString(binHash);                
            }
            return x;
        }

        /// <summary>
        /// Wykonuje operację zapisu tablicy bajtów do pliku o ścieżce określonej parametrem "path".
        /// Wyjątek ArgumentException jest zgłaszany w przypadku przekazania wartości path ustawionej na null lub pustej, jak również w przypadku przekazania tablicy bajtów o wielkości 0.
        /// </summary>
        /// <param name="path">Ścieżka zapisu pliku do dysku.</param>
        /// <param name="fileData">Tablica bajtów reprezentująca zapisywany plik.</param>
        public static void ToFile(string path, byte[] fileData)
        {
            if (string.IsNullOrEmpty(path)) throw new ArgumentException("Nie podano ścieżki zapisywanego pliku.");
            if (fileData == null) throw new ArgumentNullException("fileData");
            if (fileData.Length == 0) throw new ArgumentException("Nie mozna zapisac pliku o wielkosci 0.");

            // The memory stream is closed by WriteToStream inside ToFile.
            Stream ms = new MemoryStream(fileData);
            ms.ToFile(path);
        }

        /// <summary>
        /// Wykonuje operację zapisu tablicy bajtów "fileData" do pliku o ścieżce określonej parametrem "path".
        /// Wyjątek ArgumentException jest zgłaszany w przypadku przekazania wartości path ustawionej na null lub pustej, jak również w przypadku przekazania tablicy bajtów o wielkości 0.
        /// </summary>
        /// <param name="fileData">Tablica bajtów reprezentująca zapisywany plik.</param>
        /// <param name="path">Ścieżka zapisu pliku.</param>
        public static void ToFile(this byte[] fileData, string path)
        {
            if (string.IsNullOrEmpty(path)) throw new ArgumentException("Nie podano ścieżki zapisywanego pliku.");
            if (fileData == null) throw new ArgumentNullException("fileData");
            if (fileData.Length == 0) throw new ArgumentException("Nie mozna zapisac pliku o wielkosci 0.");

            using (Stream ms = new MemoryStream(fileData))
            {
                ms.ToFile(path);
            }
        }

        /// <summary>
        /// Zwraca plik z zadanej ścieżki jako tablicę bajtów.
        /// </summary>
        /// <param name="path">Ścieżka do pliku.</param>
        /// <returns>tablicę bajtów.</returns>
        public static byte[] FromFile(this string path)
        {
            // Forcing collection and finalizers releases file handles held by unreferenced streams
            // before the file is opened.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            if (string.IsNullOrEmpty(path)) throw new ArgumentException("Nie podano ścieżki zapisywanego pliku.");
            if (!System.IO.File.Exists(path)) throw new FileNotFoundException();

            byte[] result = null;
            // The file was checked to exist above, so OpenOrCreate opens it for reading here.
            using (FileStream fileStream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Read))
            {
                result = fileStream.ReadFile();
                // jawne zwolnienie zasobow po to aby select and update dzialal w wyniku .OpenFromTerminalFile
                // tzn dopiero po zamknieciu pliku jest wykonywany update
                fileStream.Close();
            }

            return result;
        }

        /// <summary>
        /// Czyta strumień wejściowy i zwraca jego zawartość w postaci tablicy bajtów.
        /// </summary>
        /// <param name="stream">Strumień wejściowy.</param>
        /// <returns>Tablica bajtów.</returns>
        public static byte[] ReadFile(this Stream stream)
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            byte[] result;
            using (stream)
            {
                int streamLength = (int)stream.Length;
                result = new byte[streamLength];
                int readBytesCount;
                int totalReadBytesCount = 0;

                // Read may return fewer bytes than asked, so reading loops until 0; the last call
                // asks for 0 bytes and ends the loop.
                while ((readBytesCount = stream.Read(result, totalReadBytesCount, streamLength - totalReadBytesCount)) > 0)
                {
                    totalReadBytesCount += readBytesCount;
                }
            }

            return result;
        }

        /// <summary>
        /// Metoda odczytuje zawartość obiektu Stream i zapisuje zawartość do innego obiektu Stream. Strumień wejściowy jest automatycznie zamykany. Dotyczy także strumienia wyjściowego.
        /// </summary>
        /// <param name="readStream">Strumień wejściowy.</param>
        /// <param name="writeStream">Strumień wyjściowy.</param>
        public static void WriteToStream(this Stream readStream, Stream writeStream)
        {
            int bytesProcessed;
            int length = 256;
            Byte[] buffer = new Byte[length];

            bytesProcessed = readStream.Read(buffer, 0, length);

            while (bytesProcessed > 0)
            {
                writeStream.Write(buffer, 0, bytesProcessed);
                bytesProcessed = readStream.Read(buffer, 0, length);
            }

            readStream.Close();
            writeStream.Close();
        }

        /// <summary>
        /// Reads the whole stream from position 0 regardless of its current position and restores
        /// the position afterwards, so the stream must be seekable.
        /// </summary>
        public static byte[] ToArray(this Stream stream) {
            long originalPosition = stream.Position;
            stream.Position = 0;

            try
            {
                byte[] readBuffer = new byte[4096];

                int totalBytesRead = 0;
                int bytesRead;

                while ((bytesRead = stream.Read(readBuffer, totalBytesRead, readBuffer.Length - totalBytesRead)) > 0)
                {
                    totalBytesRead += bytesRead;

                    // When the buffer is full, one extra byte is read to tell whether to grow it;
                    // if present it is stored after doubling, e.g. 4096 to 8192.
                    if (totalBytesRead == readBuffer.Length)
                    {
                        int nextByte = stream.ReadByte();
                        if (nextByte != -1)
                        {
                            byte[] temp = new byte[readBuffer.Length * 2];
                            Buffer.BlockCopy(readBuffer, 0, temp, 0, readBuffer.Length);
                            Buffer.SetByte(temp, totalBytesRead, (byte)nextByte);
                            readBuffer = temp;
                            totalBytesRead++;
                        }
                    }
                }

                byte[] buffer = readBuffer;
                // The buffer is trimmed to the bytes actually read, so an empty stream gives an
                // empty array.
                if (readBuffer.Length != totalBytesRead)
                {
                    buffer = new byte[totalBytesRead];
                    Buffer.BlockCopy(readBuffer, 0, buffer, 0, totalBytesRead);
                }
                return buffer;
			}
			finally {
				stream.Position = originalPosition;
			}
        }
    }
}
