using System;
using System.IO;
using System.Linq;

namespace SelleZaDll.Apex.SelleZa.Dll
{
    public abstract partial class ApexClass : RkDataConnect
    {
        /// <summary>
        /// The same resource string is placed at several slots, so that string is returned more
        /// often than the others.
        /// </summary>
        string PickRandomString()
        {
            string[] strArry = Core.StringArrayFactory.Create(Core.BlobReader.ReadInt32(2212));
            strArry[Core.BlobReader.ReadInt32(2216)] = Core.ResourceStrings.Get(327);
            strArry[Core.BlobReader.ReadInt32(2220)] = Core.ResourceStrings.Get(36931);
            strArry[Core.BlobReader.ReadInt32(2224)] = Core.ResourceStrings.Get(37010);
            strArry[Core.BlobReader.ReadInt32(2228)] = Core.ResourceStrings.Get(37099);
            strArry[Core.BlobReader.ReadInt32(2232)] = Core.ResourceStrings.Get(37164);
            strArry[Core.BlobReader.ReadInt32(2236)] = Core.ResourceStrings.Get(327);
            strArry[Core.BlobReader.ReadInt32(2240)] = Core.ResourceStrings.Get(37201);
            strArry[Core.BlobReader.ReadInt32(2244)] = Core.ResourceStrings.Get(37262);
            strArry[Core.BlobReader.ReadInt32(2248)] = Core.ResourceStrings.Get(37317);
            strArry[Core.BlobReader.ReadInt32(2252)] = Core.ResourceStrings.Get(37342);
            strArry[Core.BlobReader.ReadInt32(2256)] = Core.ResourceStrings.Get(37397);
            strArry[Core.BlobReader.ReadInt32(2260)] = Core.ResourceStrings.Get(327);
            strArry[Core.BlobReader.ReadInt32(2264)] = Core.ResourceStrings.Get(37456);
            strArry[Core.BlobReader.ReadInt32(2268)] = Core.ResourceStrings.Get(37531);
            strArry[Core.BlobReader.ReadInt32(2272)] = Core.ResourceStrings.Get(37584);
            strArry[Core.BlobReader.ReadInt32(2276)] = Core.ResourceStrings.Get(37621);
            strArry[Core.BlobReader.ReadInt32(2280)] = Core.ResourceStrings.Get(37656);
            strArry[Core.BlobReader.ReadInt32(2284)] = Core.ResourceStrings.Get(37711);
            strArry[Core.BlobReader.ReadInt32(2288)] = Core.ResourceStrings.Get(37770);
            strArry[Core.BlobReader.ReadInt32(2292)] = Core.ResourceStrings.Get(37819);
            strArry[Core.BlobReader.ReadInt32(2296)] = Core.ResourceStrings.Get(37908);
            strArry[Core.BlobReader.ReadInt32(2300)] = Core.ResourceStrings.Get(37975);
            strArry[Core.BlobReader.ReadInt32(2304)] = Core.ResourceStrings.Get(327);
            strArry[Core.BlobReader.ReadInt32(2308)] = Core.ResourceStrings.Get(38022);

            Random rnd = Core.RandomFactory.Invoke();
            // Both index bounds come from stored values. The upper bound is the array length minus
            // a stored value, which has to keep every possible index inside the array.
            int idx = Core.RandomIndexer.Invoke(rnd, Core.BlobReader.ReadInt32(2312), checked(strArry.Count() - Core.BlobReader.ReadInt32(2316)));
            return strArry[idx];
        }

        void SerializeAndWriteFile()
        {
            if (Core.StringComparer.Invoke(Mode, Core.ResourceStrings.Get(38089), Core.BlobReader.ReadInt32(2320) != 0) == Core.BlobReader.ReadInt32(2324))
            {
                // The file name is built from FilePath and the seed. Calls that share a FilePath
                // but use different seeds write to different files.
                StreamWriter stwr = Core.FileWriterFactory.Invoke(Core.StringFormatter.Invoke(FilePath, Core.ResourceStrings.Get(38096), Core.LongToString.Invoke(ref seed), Core.ResourceStrings.Get(38111)));

                string[] parts = Core.StringArrayFactory.Create(Core.BlobReader.ReadInt32(2328));
                parts[Core.BlobReader.ReadInt32(2332)] = Core.LongToString.Invoke(ref seed);
                parts[Core.BlobReader.ReadInt32(2336)] = Core.ResourceStrings.Get(38120);
                parts[Core.BlobReader.ReadInt32(2340)] = salt;
                parts[Core.BlobReader.ReadInt32(2344)] = Core.ResourceStrings.Get(38120);
                // The resource string is removed from the separator here and in the expected
                // record in the same way. Both sides must apply the same removal or the comparison
                // fails.
                parts[Core.BlobReader.ReadInt32(2348)] = Core.StringSlicer2.Invoke(separator, Core.ResourceStrings.Get(327), "");
                string plainText = Core.StringJoiner.Invoke(parts);

                string key = encryptionKey;
                CipherSerializer.CipherAlgorithm algorithm = (CipherSerializer.CipherAlgorithm)Core.BlobReader.ReadInt32(2352);
                CipherSerializer serializer = new CipherSerializer(algorithm, Core.BlobReader.ReadInt32(2356) != 0);
                serializer.Key.Text = key;
                // Encryption and decryption in this class must use the same algorithm and flag
                // values, and the same key, for the stored text to round-trip.
                TextValue encrypted = serializer.Encrypt(new TextValue(plainText));

                Core.FileTextWriter.Invoke(stwr, encrypted.Base64);
                Core.StreamCloser.Invoke(stwr);

                // Payload is emptied before the check call so that the call does not see an
                // earlier payload. Afterwards Payload is set to the file name, which is formatted
                // exactly as on the write path.
                Payload = "";
                bool checkResult = Core.StaticHolder56.Invoke(this);
                Payload = Core.StringFormatter.Invoke(FilePath, Core.ResourceStrings.Get(38096), Core.LongToString.Invoke(ref seed), Core.ResourceStrings.Get(38111));
            }
        }

        void ApplyEncodedSettings(string encodedSettings)
        {
            if (Core.StringComparer.Invoke(Mode, Core.ResourceStrings.Get(38089), Core.BlobReader.ReadInt32(2368) != 0) == Core.BlobReader.ReadInt32(2372))
            {
                string encodedText = encodedSettings;
                byte[] data = Core.Base64Decoder.Invoke(encodedText);
                MemoryStream settingsStream = Core.MemoryStreamFactory.Invoke(data);

                string key = encryptionKey;
                CipherSerializer.CipherAlgorithm algorithm = (CipherSerializer.CipherAlgorithm)Core.BlobReader.ReadInt32(2376);
                CipherSerializer serializer = new CipherSerializer(algorithm, Core.BlobReader.ReadInt32(2380) != 0);
                serializer.Key.Text = key;
                TextValue decrypted = serializer.Decrypt(settingsStream);
                string content = decrypted.Text;

                if (Core.StringComparer.Invoke(Core.StringSlicer.Invoke(content, Core.BlobReader.ReadInt32(2384), Core.BlobReader.ReadInt32(2388)), Core.ResourceStrings.Get(38140), Core.BlobReader.ReadInt32(2392) != 0) == Core.BlobReader.ReadInt32(2396))
                {
                    // The decrypted text is transformed before it is split, so the fields are
                    // taken from the transformed text, not from the raw decrypted text.
                    content = Core.StringMid.Invoke(content, Core.BlobReader.ReadInt32(2400));

                    char[] delimiters = Core.CharArrays.Create(Core.BlobReader.ReadInt32(2404));
                    delimiters[Core.BlobReader.ReadInt32(2408)] = (char)Core.BlobReader.ReadInt32(2412);
                    string[] fields = Core.StringSplit.Invoke(content, delimiters);

                    string[] expected = Core.StringArrayFactory.Create(Core.BlobReader.ReadInt32(2416));
                    // These parts must be built in the same order and from the same values as in
                    // SerializeAndWriteFile. Otherwise a file written by that method will never
                    // match here.
                    expected[Core.BlobReader.ReadInt32(2420)] = Core.LongToString.Invoke(ref seed);
                    expected[Core.BlobReader.ReadInt32(2424)] = Core.ResourceStrings.Get(38120);
                    expected[Core.BlobReader.ReadInt32(2428)] = salt;
                    expected[Core.BlobReader.ReadInt32(2432)] = Core.ResourceStrings.Get(38120);
                    expected[Core.BlobReader.ReadInt32(2436)] = Core.StringSlicer2.Invoke(separator, Core.ResourceStrings.Get(327), "");

                    // The rebuilt record is compared with one field of the decrypted text. On a
                    // mismatch the method records the error and returns before Payload is
                    // assigned, so Payload keeps whatever value it had before.
                    if ((Core.StringComparer.Invoke(Core.StringJoiner.Invoke(expected), fields[Core.BlobReader.ReadInt32(2440)], Core.BlobReader.ReadInt32(2444) != 0) == Core.BlobReader.ReadInt32(2448) ? 1 : 0) == Core.BlobReader.ReadInt32(2452))
                    {
                        errorMessage = Core.ResourceStrings.Get(38149);
                        return;
                    }
                    Payload = content;
                }
                else
                {
                    // A failed prefix check sets the same error message as a failed record
                    // comparison, so the two failures cannot be told apart by the message.
                    errorMessage = Core.ResourceStrings.Get(38149);
                }
            }
            else if (Core.StringComparer.Invoke(Mode, Core.ResourceStrings.Get(38123), Core.BlobReader.ReadInt32(2456) != 0) == Core.BlobReader.ReadInt32(2460))
            {
                LoadSettingsFromFile();
            }
        }

        /// <summary>
        /// Any failure is caught, and a formatted message built from the exception is returned in
        /// place of the decrypted text. Callers receive a string either way and must check its
        /// content.
        /// </summary>
        internal string DecodeSettingsString(string param)
        {
            string retVal;
            try
            {
                byte[] data = Core.Base64Decoder.Invoke(param);
                MemoryStream settingsStream = Core.MemoryStreamFactory.Invoke(data);
                string key = Core.ResourceStrings.Get(38202);

                CipherSerializer.CipherAlgorithm algorithm = (CipherSerializer.CipherAlgorithm)Core.BlobReader.ReadInt32(2464);
                CipherSerializer serializer = new CipherSerializer(algorithm, Core.BlobReader.ReadInt32(2468) != 0);
                serializer.Key.Text = key;
                TextValue decrypted = serializer.Decrypt(settingsStream);
                retVal = decrypted.Text;
            }
            catch (Exception ex)
            {
                Core.ProjectErrorSetter.Invoke(ex);
                retVal = Core.StringConcat.Invoke(Core.ResourceStrings.Get(38219), Core.ExceptionMessageFormatter.Invoke(ex));
                Core.ProjectErrorClearer.Invoke();
            }
            return retVal;
        }

        /// <summary>
        /// The key is passed to Encrypt on each call instead of being set through Key.Text. It is
        /// the same resource key that DecodeSettingsString uses, so output from this method decodes
        /// there.
        /// </summary>
        internal string EncodeSettingsString(string param)
        {
            CipherSerializer serializer = new CipherSerializer((CipherSerializer.CipherAlgorithm)Core.BlobReader.ReadInt32(2472), Core.BlobReader.ReadInt32(2476) != 0);
            TextValue encrypted = serializer.Encrypt(new TextValue(param), new TextValue(Core.ResourceStrings.Get(38202)));
            return encrypted.Base64;
        }

        /// <summary>
        /// This method reads with a different key resource than the string methods. The decrypted
        /// text is assigned to Payload as it is, without the record check in ApplyEncodedSettings.
        /// </summary>
        void LoadSettingsFromFile()
        {
            StreamReader reader = Core.FileReaderFactory.Invoke(FilePath);
            string fileText = Core.ReaderTextLoader.Invoke(reader);
            Core.ReaderCloser.Invoke(reader);

            byte[] data = Core.Base64Decoder.Invoke(fileText);
            MemoryStream settingsStream = Core.MemoryStreamFactory.Invoke(data);
            string key = Core.ResourceStrings.Get(38226);

            CipherSerializer.CipherAlgorithm algorithm = (CipherSerializer.CipherAlgorithm)Core.BlobReader.ReadInt32(2480);
            CipherSerializer serializer = new CipherSerializer(algorithm, Core.BlobReader.ReadInt32(2484) != 0);
            serializer.Key.Text = key;
            TextValue decrypted = serializer.Decrypt(settingsStream);
            Payload = decrypted.Text;
        }
    }
}
