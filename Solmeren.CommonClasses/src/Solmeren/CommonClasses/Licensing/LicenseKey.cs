/*
 * Builds and reads back license keys laid out by a template string in which each run of one
 * character is a field. An 'x' run gets random digits, a 'c' run gets a checksum of everything
 * written before it, '-' gets a literal hyphen, and any other character gets the value of the
 * element added under that character. To create a key, add one element per distinct field
 * character and call CreateKey: it validates the elements against the template, walks the template
 * run by run and appends each part to Key. To read a key, set Key through a constructor or
 * IsValid(string); IsValid then checks the checksum, and the Get...Element methods pull one
 * field's characters back out. useBytes chooses one key character per template character, or one
 * per four template characters with each template character standing for one bit; useBase10
 * chooses decimal or hexadecimal digits.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Globalization;

namespace Solmeren.CommonClasses.Licensing
{
    /// <summary>
    /// Class represents the key string.
    /// The helper methods allow a key to be created from an input string conatining elements such as name, date,
    /// License Code, etc. An output can be created detailing the key.
    /// </summary>
    public class LicenseKey
    {
        #region Variables

        /// <summary>
        /// Elements in the order they were added. FindElementOffset returns the first one whose
        /// Index matches, so a repeated index character is only ever used once.
        /// </summary>
        private List<DataTypeElement> elements;

        /// <summary>
        /// Source for the 'x' runs. It is seeded from the low 32 bits of the current tick count, so
        /// two instances created within the same tick produce the same random parts.
        /// </summary>
        private Random random;

        /// <summary>
        /// Klucz zapisywany w bajtach
        /// </summary>
        private bool useBytes;
        /// <summary>
        /// Klucz zapisywany w systemie dziesiętnym
        /// </summary>
        private bool useBase10;

        /// <summary>
        /// Wzór klucza: x - random, c - checksum, - - separator, pozostałe znaki - elementy klucza
        /// </summary>
        private string licenseTemplate;

        /// <summary>
        /// Typ algorytmu sumy kontrolnej
        /// </summary>
        private ChecksumTypes checksumAlgorithmType;

        /// <summary>
        /// Count of distinct field characters in the template. It caps AddElement and bounds the
        /// loops in FindElementOffset and PreCreateKeyValidation, which index elements directly, so
        /// all of them must be added before CreateKey.
        /// </summary>
        private int elementsNumber;

        #endregion
        /// <summary>
        /// Wygenerowany klucz licencji
        /// </summary>
        public string Key { get; private set; }

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="useBytes">Klucz w bajtach</param>
        /// <param name="useBase10">Klucz w systemie dziesiętnym</param>
        /// <param name="licenseTemplate">Wzór klucza: x - random, c - checksum, - - separator, pozostałe znaki - elementy klucza</param>
        /// <param name="checksumAlgorithmType">Typ algorytmu sumy kontrolnej</param>
        public LicenseKey(bool useBytes, bool useBase10, String licenseTemplate, ChecksumTypes checksumAlgorithmType)
        {
            random = new Random((int)DateTime.Now.Ticks);
            this.useBase10 = useBase10;
            this.useBytes = useBytes;
            this.licenseTemplate = licenseTemplate;
            this.checksumAlgorithmType = checksumAlgorithmType;
            // Computed once, because licenseTemplate is never reassigned after construction.
            this.elementsNumber = GetElementsNumber(licenseTemplate);
            elements = new List<DataTypeElement>();
        }

        /// <summary>
        /// konstruktor
        /// </summary>
        /// <param name="useBytes">Klucz w bajtach</param>
        /// <param name="useBase10">Klucz w systemie dziesiętnym</param>
        /// <param name="licenseTemplate">Wzór klucza: x - random, c - checksum, - - separator, pozostałe znaki - elementy klucza</param>
        /// <param name="checksumAlgorithmType">Typ algorytmu sumy kontrolnej</param>
        /// <param name="key">Istniejący klucz licencji</param>
        public LicenseKey(bool useBytes, bool useBase10, String licenseTemplate, ChecksumTypes checksumAlgorithmType, String key) : this(useBytes, useBase10, licenseTemplate, checksumAlgorithmType) 
        {
            // Only stores the key; nothing is checked until IsValid or an extraction method runs.
            this.Key = key;
        }

        #region Legislator keys (VELVENEX.Security.Licensing)

        // Key templates of the program and of its plugins: t - tax number (NIP), v - version,
        // d - expiry date (YYMMDD), l - license type, u - user limit. A plugin key holds a
        // two-digit license type.
        private const string LEGISLATOR_TEMPLATE = "xxxl-tttt-tttt-ttvd-dddd-duuu-cccc";
        /// <summary>
        /// Same layout with the second 'x' of the random prefix given to the license type, so both
        /// templates are 34 characters long with 4 checksum characters and five field characters
        /// (l, t, v, d, u).
        /// </summary>
        private const string PLUGIN_TEMPLATE = "xxll-tttt-tttt-ttvd-dddd-duuu-cccc";

        /// <summary>
        /// Field characters of the fixed templates, meant as the index argument of AddElement and
        /// the Get...Element methods.
        /// </summary>
        public const char TAXNUMBER_INDEX = 't';
        public const char VERSION_INDEX = 'v';
        public const char DATE_INDEX = 'd';
        public const char LICENSETYPE_INDEX = 'l';
        public const char USERLIMIT_INDEX = 'u';

        /// <summary>
        /// Keys of the fixed layouts are always read with one key character per template character
        /// and decimal digits.
        /// </summary>
        public LicenseKey(bool isPlugin, ChecksumTypes checksumAlgorithmType, String key)
            : this(true, true, isPlugin ? PLUGIN_TEMPLATE : LEGISLATOR_TEMPLATE, checksumAlgorithmType, key)
        {
        }

        public Boolean IsValid(string key)
        {
            // Replaces the stored Key, so later extraction calls read this key rather than the
            // earlier one.
            Key = key;
            return IsValid();
        }

        #endregion



        /// <summary>
        /// Get the number of unique elements excluding the separator, random and checksum chars
        /// </summary>
        /// <param name="licenseTemplate"></param>
        /// <returns></returns>
        private static int GetElementsNumber(String licenseTemplate)
        {
            // Replace is case-sensitive here, so only lowercase 'c' and 'x' are dropped, while
            // HasChecksum also matches an uppercase 'C'.
            List<string> list = new List<string> ();

            // usunięcie separatorów, sumy kontrolnej i liczb losowych
            String tempString = CleanInput(licenseTemplate).Replace("c", "").Replace("x", "");
            for(int i = 0; i < tempString.Length; i++)
            {
                string temp = tempString.Substring(i, 1);
                if(!list.Contains(temp))
                    list.Add(temp);
            }
            // Example: LEGISLATOR_TEMPLATE without hyphens, 'x' and 'c' leaves l, t, v, d and u,
            // so the result is 5.
            return list.Count;
        }

        /// <summary>
        /// Takes an char element<br />
        /// Finds the offset for this in the element array 
        /// </summary>
        /// <param name="index">char</param>
        /// <returns>If the char is not found -1 is returned</returns>
        private int FindElementOffset(char index)
        {
            // Called for every template character. A character with no element, normally 'x', 'c'
            // and '-', yields -1, which makes ProcessIndex treat it as a special token.
            for (int i = 0; i < elementsNumber; i++ )
            {
                if (elements[i].Index == index)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Adds an element to the License Key object<br />
        /// The String value must be convertible to a non-zero number else an exception is thrown
        /// </summary>
        /// <param name="value">String</param>
        /// <param name="index">char</param>
        /// <exception cref="System.ApplicationException">Thrown when there is no space to add the element</exception>
        public void AddElement(string value, char index)
        {
            // A value that ToInt64 turns into 0 is refused, and that includes the number zero
            // itself.
            if (value.ToInt64() == 0)
                throw new ApplicationException("Przekazany ciąg nie można zamienić na liczbę!"); 

            // Capacity check shared by all AddElement overloads: once elementsNumber elements
            // exist, any further add throws. The index character is not compared with the template
            // here; PreCreateKeyValidation hands it to CheckElement later.
            if (elements.Count < elementsNumber)
            {
                elements.Add(new DataTypeElement(index, new StringDataType(useBytes, useBase10, value )));
            }
            else
            {
                throw new ApplicationException("Element jest poza zadanym zakresem tablicy elemntów!");
            }            
        }

        /// <summary>
        /// Adds an element to the License Key object
        /// </summary>
        /// <param name="value">int</param>
        /// <param name="index">char</param>
        /// <exception cref="System.ApplicationException">Thrown when there is no space to add the element</exception>
        public void AddElement(int value, char index)
        {
            if (elements.Count < elementsNumber)
            {
                elements.Add(new DataTypeElement(index, new NumberDataType(useBytes, useBase10, value)));
            }
            else
            {
                throw new ApplicationException("Element jest poza zadanym zakresem tablicy elemntów!");
            }            
        }

        /// <summary>
        /// Adds an element to the License Key object
        /// </summary>        
        public void AddElement(DateTime value, char index)
        {
            if (elements.Count < elementsNumber)
            {
                elements.Add(new DataTypeElement(index, new DateDataType(useBytes, useBase10, value)));
            }
            else
            {
                throw new ApplicationException("Element jest poza zadanym zakresem tablicy elemntów!");
            }            
        }

        /// <summary>
        /// Appends a random number of the specified length to the key
        /// </summary>
        /// <param name="length">lenth in bits</param>
        private void GetRandomNumber(int length)
        {
            // Converts the run length into a digit count. It is unchanged with useBytes; otherwise
            // an 8-character run becomes 2 digits, and a run that is not a multiple of 4 throws.
            length = GetLength(length);
            // Example with useBytes and decimal digits: a run of 3 gives a value from 0 to 998,
            // which CreateNumberString pads to three digits, such as '007'.
            int length2 = GetRandomValue(length);
            Key += CreateNumberString((uint)length2, length, useBase10);
        }

        /// <summary>
        /// Returns a random value with at most the given number of decimal digits
        /// </summary>
        /// <param name="range"></param>
        /// <returns></returns>
        private int GetRandomValue(int range)
        {
            // Ten nines no longer fit in an int, so more than nine digits is refused.
            if (range > 9)
            {
                throw new ApplicationException("Wartość zakresu generowania poza zakresem wartości intigera! Spóbój zmiejszyć wzór klucza!");
            }

            int maxValue = 0;
            for(int i = 0; i < range; i++)
            {
                // Builds 10^range − 1, e.g. 999 for range 3. Random.Next excludes its bound, so
                // results run from 0 to 998, and range 0 always gives 0.
                maxValue = maxValue * 10 + 9;
            }
            return random.Next(maxValue);
        }

        /// <summary>
        /// Get checksum for the key
        /// </summary>
        /// <param name="key">Key string</param>
        /// <returns></returns>
        private string GetChecksumNumber(string key, int length, bool isKeyIncluded)
        {            
            // In bit mode, a 16-character checksum run becomes 4 digits.
            length = GetLength(length);

            Checksum checkSum = new Checksum(checksumAlgorithmType);
            // The checksum is taken over the text exactly as passed, including any hyphens it
            // contains.
            checkSum.CalculateChecksum(key);

            // CreateKey passes true to append the digits to the key. The validators pass false to
            // get only the expected digits for comparison.
            if (isKeyIncluded)
                return key + CreateNumberString(checkSum.Value, length, useBase10);
            else
                return CreateNumberString(checkSum.Value, length, useBase10);
        }

        #region Validate&Convert functions

        /// <summary>
        /// Convert number of bits into proper size value
        /// or throw exception if required
        /// </summary>
        /// <param name="length"></param>
        /// <returns></returns>
        private int GetLength(int length)
        {
            if (!useBytes)
            {
                // Each key digit carries four template bits, so runs must fill whole digits.
                if (length % 4 != 0)
                {
                    throw new ApplicationException("Niepoprawna wielkość bloku bitów! Wartość powinna wynosić 4.");
                }
                length = length / 4;
            }
            return length;
        }

        #endregion

        /// <summary>
        /// Creates the Key OR License Code
        /// </summary>
        public void CreateKey()
        {            
            // Validation runs before Key is cleared, so a mis-sized element throws while the
            // previous Key is still intact.
            PreCreateKeyValidation();

            foreach(DataTypeElement dataTypeElement in elements)
            {
                // Setup is called on every element before any of them is asked for output in
                // ProcessIndex.
                dataTypeElement.DataType.Setup();
            }

            Key = String.Empty;

            int pos_max = licenseTemplate.Length;
            char element = '\0';
            int namespaceNumber = 0;
            // Example with 'xxxl-tt': the three x's count up to 3; at 'l' the x run is emitted and
            // the count restarts at 1; '-' emits the 'l' run, 't' emits the '-' run, and the final
            // 'tt' run is emitted after the loop. Runs are emitted in template order, so a 'c' run
            // covers only what precedes it.
            for(int i = 0; i < pos_max; i++)
            {
                char temp = licenseTemplate[i];

                // zliczanie kolejnych wystąpień tego samego znaku we wzorcu
                if (temp != element)
                {
                    // Zero only at the first character, where there is no previous run to emit.
                    if (namespaceNumber != 0)
                    {
                        int elemIndex = FindElementOffset(element);
                        ProcessIndex(element, namespaceNumber, elemIndex);
                        namespaceNumber = 1;
                    }
                    else
                        namespaceNumber++;
                }
                else
                {
                    namespaceNumber++;
                }

                element = temp;                
            }

            // dodanie ostatniego elementu
            if (namespaceNumber != 0)
            {
                int elemIndex = FindElementOffset(element);
                ProcessIndex(element, namespaceNumber, elemIndex);
            }
        }

        /// <summary>
        /// Appends to the key the part described by a run of the same template char
        /// </summary>
        /// <param name="elementIndex"></param>
        /// <param name="counter"></param>
        private void ProcessIndex(char elementIndex, int counter, int index)
        {
            // -1 means no element owns this character, so it must be one of the three special
            // tokens; any other unowned character throws.
            if (index == -1)
            {
                switch (elementIndex)
                {
                    case 'x':
                        try
                        {
                            GetRandomNumber(counter);
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                        break;
                    case 'c':
                        try
                        {
                            // Key becomes itself plus the checksum digits of everything built so
                            // far, separators included.
                            Key = GetChecksumNumber(Key, counter, true); // dodaj sumę kontrolną do całości
                        }
                        catch (Exception e)
                        {
                            throw e;
                        }
                        break;
                    case '-':
                        Key += "-";
                        break;
                    default:
                        throw new ApplicationException(String.Format("Zadany token: \"{0}\" nie występuje we wzorcu klucza", elementIndex));
                }
            }
            else
            {
                // The element is asked for counter characters. In NumberDataType each call
                // continues where the previous one stopped, so a field split across several runs,
                // like the t's around the hyphens, is written piece by piece in order.
                Key += elements[index].DataType.ToString(counter);
            }
        }


        /// <summary>
        /// Sprawdza czy podano wzór klucza i czy elementy mieszczą się we wzorze
        /// </summary>
        private void PreCreateKeyValidation()
        {
            // An empty template has no runs to emit, so it is rejected before anything else.
            if (licenseTemplate.Length == 0) throw new ApplicationException("Nie wprowadzono wzoru klucza!");

            for (int i = 0; i < elementsNumber; i++)
            {
                try
                {
                    // Each element checks itself against the whole template and its own index
                    // character; any exception reaches CreateKey's caller.
                    elements[i].DataType.CheckElement(licenseTemplate, elements[i].Index);
                }
                catch(Exception ex)
                {
                    throw ex;
                }
            }            
        }
        /// <summary>
        /// Sprawdza poprawność klucza
        /// </summary>
        /// <returns>True if the template has no checksum or the checksum is correct</returns>
        public Boolean IsValid()
        {
            // A template with no checksum character makes every key valid. Otherwise the raw
            // template and Key, hyphens included, are compared.
            return !HasChecksum(licenseTemplate) || IsChecksumCorrect(licenseTemplate, Key);
        }

        /// <summary>
        /// Check if key has checksum element specified
        /// </summary>
        /// <param name="input">Template string</param>
        /// <returns>True if the template contains the checksum char</returns>
        private Boolean HasChecksum(string input)
        {
            // IgnoreCase means an uppercase 'C' in the template also counts as a checksum marker.
            Match match = Regex.Match(input, "c", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            return match.Success;
        }

        /// <summary>
        /// Remove the seperator hyphen if applicible so that the input can be passed to the Hash class<br />
        /// for checksum validation
        /// </summary>
        /// <param name="input">original string</param>
        /// <returns>cleaned string</returns>
        internal static String CleanInput(String input)
        {
            // Removes every hyphen, e.g. 'ab-cd' becomes 'abcd'.
            return Regex.Replace(input, "-", String.Empty);
        }

        /// <summary>
        /// Get size of checksum (from license template)
        /// </summary>
        /// <param name="licenseTemplate"></param>
        /// <returns></returns>
        private int GetChecksumLength(string licenseTemplate)
        {
            // Counts every 'c' or 'C' in the template, not only those in one run; the fixed
            // templates give 4.
            int tempLicenseLength = licenseTemplate.Length;
            int charCount = 0;
            for (int i = 0; i < tempLicenseLength; i++)
            {
                if (HasChecksum(licenseTemplate[i].ToString()))
                {
                    charCount++;
                }
            }

            return charCount;
        }

        /// <summary>
        /// Checks the current checksum is correct
        /// </summary>
        /// <returns>Returns true if the checksum is correct</returns>
        private bool IsChecksumCorrect(string keyTemplate, string key)
        {
            // A length mismatch makes both validators throw rather than return false.
            if(useBytes)
               return CheckInputLegalByte(keyTemplate, key);
            else
                return CheckInputLegalBit(keyTemplate, key);
        }

        private bool CheckInputLegalBit(string keyTemplate, string key)
        {
            // One key character stands for four template characters, so a 28-character template
            // needs a 7-character key.
            if ((keyTemplate.Length / 4) != key.Length)
                throw new Exception("Wzór klucza i podany klucz nie mają tej samej długości!");

            int length = keyTemplate.Length;

            char keyByte = ' ';
            string tempKeyBytes = string.Empty;
            string tempKeyTemplate = string.Empty;


            for (int i = 0; i < length; i++)
            {
                char template = keyTemplate[i];
                
                // read real bytes
                if ((i % 4) == 0)
                {
                    // Template positions 0–3 read key[0], positions 4–7 read key[1], and so on.
                    keyByte = key[i / 4];
                }

                #region check checksum

                if (template == 'c')
                {
                    // Key position where the checksum digits start. A checksum in the first group
                    // has nothing before it to cover, so it throws.
                    int index = (i / 4);

                    if (index <= 0)
                        throw new Exception("Nie ma wystarczająco miejsca na sumę kontrolną!");

                    int count = GetChecksumLength(keyTemplate);

                    // Four checksum template characters make one checksum digit.
                    count = count / 4;

                    string keyElementValue = string.Empty;

                    for (int j = 0; j < count; j++)
                    {
                        keyElementValue += key[index + j].ToString();
                    }

                    // Recomputes the checksum over the key characters read before this group and
                    // compares it with the stored digits. The loop then stops, because all
                    // checksum digits are read at the first 'c'.
                    string checkSum = GetChecksumNumber(tempKeyBytes, count * 4, false);

                    if (keyElementValue != checkSum)
                    {
                        return false;
                    }

                    break;
                }
                #endregion               

                tempKeyTemplate += template.ToString();
                if ((i % 4) == 0)
                {
                    // Only one key character per group of four is collected.
                    tempKeyBytes += keyByte.ToString();
                }                
            }

            return true;
        }

        /// <summary>
        /// Checks the current checksum is correct <br />
        /// For this method only! <i>Some elements should not been converted!<br />
        /// Eg. Name is passed as user-name::Name - This part should not been converted to ASCII</i>
        /// </summary>
        /// <returns>Returns true if the checksum is correct</returns>
        private bool CheckInputLegalByte(string keyTemplate, string key)
        {
            //Extract Key from real byte data till checksum

            if (keyTemplate.Length != key.Length)
                throw new Exception("Wzór klucza i podany klucz nie mają tej samej długości!");            
           
            string tempKeyBytes = string.Empty;
            string tempKeyTemplate = string.Empty;

            for (int i = 0; i < keyTemplate.Length; i++)
            {
                char template = keyTemplate[i];
                char keyElement = key[i];

                #region check checksum

                if (template == 'c')
                {
                    // The checksum is expected in count consecutive key characters starting at the
                    // first 'c'.
                    int count = GetChecksumLength(keyTemplate);

                    string keyElementValue = string.Empty;

                    for (int j = 0; j < count; j++)
                    {
                        keyElementValue += key[i+j].ToString();
                    }

                    // Recomputed over every key character before the first 'c', hyphens included
                    // when the caller passed them.
                    string checkSum = GetChecksumNumber(tempKeyBytes, count, false);

                    if (keyElementValue != checkSum)
                    {
                        return false;
                    }

                    break;
                }
                #endregion

                tempKeyTemplate += template.ToString();
                tempKeyBytes += keyElement.ToString();
            }
           
            return true;
        }

        /// <summary>
        /// Extracts an element from the license code/key, only one element can be extracted per called!<br />
        /// The method will throw exception if the Key or license are is missing.
        /// </summary>
        /// <param name="index">the char of which element you would like to extract</param>
        /// <returns>Deconstructed element for extracted in string format</returns>
        private string Disassemble(char index)
        {            
            // Key and template must both be present; with an empty Key there is nothing to
            // extract.
            if (Key.Length == 0) throw new Exception("Nie podano klucza licencji!");
            if (licenseTemplate.Length == 0) throw new Exception("Nie podano wzorca klucza!");

            if (useBytes)
                return DisassembleKeyBytes(index);
            else
                return DisassembleKeyBits(index);

        }

        /// <summary>
        /// Extract from bytes - all bytes and by selecting only pre-defined index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private string DisassembleKeyBytes(char index)
        {
            string tempBytes = string.Empty;
            string tempTemplate = string.Empty;

            string tempKeyTemplate = CleanInput(licenseTemplate);
            string tempKeyBytes = CleanInput(Key);
            int length = tempKeyTemplate.Length;
            
            // sprawdzenie sumy kontrolnej jeśli istnieje
            bool hasCheckSum = HasChecksum(tempKeyTemplate);
            // Extraction refuses a key whose checksum does not match. Here the hyphens are removed
            // from both template and key before the check.
            if (hasCheckSum && !IsChecksumCorrect(tempKeyTemplate, tempKeyBytes))
            {
                throw new Exception("Brak zgodności sumy kontrolnej!");
            }

            for (int i = 0; i < length; i++)
            {
                char template = tempKeyTemplate[i];
                char keyElement = tempKeyBytes[i];

                // Collects every key character under the requested template character, e.g. index
                // 'u' on the fixed templates returns the three characters under 'uuu'.
                if (template == index)
                {
                    tempBytes += keyElement.ToString();
                    tempTemplate += template.ToString();
                }                
            }

            return tempBytes;
        }

        /// <summary>
        /// Extract from bits - selected only pre-defined index - all bytes are bit wise manipulated
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private string DisassembleKeyBits(char index)
        {
            string tempKeyTemplate = CleanInput(licenseTemplate);
            string tempKeyBytes = CleanInput(Key);
            int length = tempKeyTemplate.Length;

            // sprawdzenie sumy kontrolnej jeśli istnieje
            bool checksumExists = HasChecksum(tempKeyTemplate);
            if (checksumExists && !IsChecksumCorrect(tempKeyTemplate, tempKeyBytes))
            {
                throw new Exception("Brak zgodności sumy kontrolnej!");
            }

            char template = '\0';
            char key = '\0';
            char keyOutputValue = '\0';
            string tempString = string.Empty;
            // bitPosition indexes the key character that holds template positions 4*bitPosition to
            // 4*bitPosition+3.
            int bitPosition = 0;


            for (int i = 0; i < length; i++)
            {
                template = tempKeyTemplate[i];
                key = tempKeyBytes[bitPosition];

                #region bit manipulation

                int bitKeyValue;

                // The position within the group selects which bit of the key digit this template
                // character stands for: 0 is the 8 bit and 3 is the 1 bit.
                int keyModule = i % 4;

                if (template == index)
                {
                    // Each key character is parsed as a single decimal digit (0–9) or a single hex
                    // digit.
                    if (useBase10)
                        bitKeyValue = int.Parse(key.ToString());
                    else
                        bitKeyValue = int.Parse(key.ToString(), NumberStyles.AllowHexSpecifier);

                    int tempValue;

                    switch (keyModule)
                    {
                        // Every matching position shifts the collected bits left and appends its
                        // own bit. Example: index 't' over a group 'tttt' with key character 'B'
                        // (1011) collects 1, 0, 1, 1 and yields 11.
                        case 0:
                            tempValue = keyOutputValue;
                            tempValue <<= 1;
                            if ((bitKeyValue & 8) != 0)
                            {
                                tempValue |= 1;
                            }
                            keyOutputValue = Convert.ToChar(tempValue);
                            break;
                        case 1:
                            tempValue = keyOutputValue;
                            tempValue <<= 1;
                            if ((bitKeyValue & 4) != 0)
                            {
                                tempValue |= 1;
                            }
                            keyOutputValue = Convert.ToChar(tempValue);
                            break;
                        case 2:
                            tempValue = keyOutputValue;
                            tempValue <<= 1;
                            if ((bitKeyValue & 2) != 0)
                            {
                                tempValue |= 1;
                            }
                            keyOutputValue = Convert.ToChar(tempValue);
                            break;
                        case 3:
                            tempValue = keyOutputValue;
                            tempValue <<= 1;
                            if ((bitKeyValue & 1) != 0)
                            {
                                tempValue |= 1;
                            }
                            keyOutputValue = Convert.ToChar(tempValue);
                            break;
                    }
                }

                #endregion

                // After the fourth position of each group the next key character is used. The
                // gathered bits are written only when that fourth template character is the
                // requested one, and they are reset either way.
                if (keyModule == 3)
                {
                    bitPosition++;
                    // if exists! copy this to string value
                    if (template == index)
                    {
                        int temp = keyOutputValue;
                        if (useBase10)
                            tempString += temp.ToString("D");
                        else
                            tempString += temp.ToString("X");
                    }
                    keyOutputValue = (char)0;
                }
            }

            return tempString;
        }

        /// <summary>
        /// Creates a string of a specified length from the supplied integer. Missing positions<br />
        /// are filled with zero
        /// </summary>
        /// <param name="sum">The value to convert to a string</param>
        /// <param name="length">The length of the string including leading zeros</param>
        /// <returns>A string of the int value with leading zeros</returns>
        private static string CreateNumberString(uint sum, int length, bool useBase10)
        {
            int temp_length = 0;
            // Trims the value to length digits before measuring it, so the checksum or random
            // value fits its run.
            sum = TrimCheckSum(sum, length, useBase10);
            if (useBase10)
                temp_length = sum.ToString("D").Length;
            else
                temp_length = sum.ToString("X").Length;

            // Example: sum 12345, length 3, decimal: trimming gives 345, zeros is 0 and '345' is
            // returned; sum 7 gives '007'. When the value already fills length, no padding is
            // added.
            int zeros = length - temp_length;

            String number = String.Empty;
            for (; zeros > 0; zeros--)
            {
                number += "0";
            }

            if (useBase10)
                return number + sum.ToString("D");
            else
                return number + sum.ToString("X");
        }

        /// <summary>
        /// Enures checksum value will be succesfully trimmed into size
        /// </summary>
        /// <param name="sum"></param>
        /// <returns></returns>
        private static uint TrimCheckSum(uint sum, int length, bool useBase10)
        {
            if (useBase10)
            {
                // Decimal: repeatedly subtracts 10^length, so for length 3 the value 12345 becomes
                // 345.
                uint maxValue = (uint)(Math.Pow(10, length));

                while (sum > maxValue)
                {
                    sum = sum - maxValue;
                }
            }
            else
            {
                uint maxValue = 0;
                for (int i = 0; i < length; i++)
                {
                    // Hex: builds a mask of length F digits, e.g. 0xFF for length 2, and keeps
                    // only the low digits, so 0x1234 becomes 0x34.
                    maxValue <<= 4;
                    maxValue += 15;
                }
                sum = sum & maxValue;
            }

            return sum;
        }

        #region Extraction

        /// <summary>
        /// Returns element as string
        /// </summary>
        /// <returns></returns>
        public string GetStringElement(char index)
        {
            // Returns the raw key characters, or the bits rebuilt into digits, for the given
            // template character.
            return Disassemble(index);
        }

        /// <summary>
        /// Returns element as number
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public int GetNumberElement(char index)
        {
            // The extracted text is converted with the ToInt extension method.
            return Disassemble(index).ToInt();
        }

        /// <summary>
        /// Returns element as date
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public DateTime GetDateElement(char index)
        {
            return Disassemble(index).ToDate();
        }

        public string GetChecksum()
        {
            // Returns the stored checksum characters, after the same checksum check that every
            // extraction performs.
            return Disassemble('c');
        }

        #endregion

        /// <summary>
        /// Element klucza wraz z jego znakiem we wzorze
        /// </summary>
        internal class DataTypeElement
        {
            /// <summary>
            /// Template character whose runs this element fills; FindElementOffset matches on it.
            /// </summary>
            public char Index { get; private set; }

            public DataType DataType { get; private set; }

            public DataTypeElement(char index, DataType dataType)
            {
                Index = index;
                this.DataType = dataType;
            }
        }
    }
}
