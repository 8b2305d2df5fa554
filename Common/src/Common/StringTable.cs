/*
 * Serves strings by numeric key from an embedded resource, which the nested Store singleton reads
 * in full on first use. Store calls BinaryReader.ReadString repeatedly until the stream ends. Each
 * string is stored under a key derived from the stream position where it begins, so callers must
 * pass that derived key rather than a plain index.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace Common {
    internal sealed class StringTable {
        public static string GetString(int offset) {
            return Store.Instance.Get(offset);
        }

        public static string DecodeResourceName(int key) {
            char[] chars = "/2\u0006\u001B".ToCharArray ();
            for (int i = 0; i < chars.Length; i++) {
                // Store passes a key of 0, which leaves only the XOR with 106 in effect.
                chars[i] = (char)(chars[i] ^ 106 ^ key);
            }
            return new string (chars);
        }

        private sealed class Store {
            private static readonly ResourceNameDecoder resourceNameDecoder = new ResourceNameDecoder(StringTable.DecodeResourceName);
            public static readonly Store Instance = new Store();

            private Dictionary<int, string> strings;

            private Store() {
                var manifestResourceStream = PackageReader.Unpack
                       (IntrospectionExtensions.GetTypeInfo(typeof(Store))
                           .Assembly.GetManifestResourceStream
                           (resourceNameDecoder.Invoke(0)));
                long length = manifestResourceStream.Length;
                BinaryReader binaryReader = new BinaryReader(manifestResourceStream);

                strings = new Dictionary<int, string>();
                while (manifestResourceStream.Position < length)
                {
                    // The key is taken before ReadString advances the stream: (position + 31) XOR
                    // 14179, so the string at position 0 goes under 14204; distinct positions give
                    // distinct keys, so Add meets no duplicates.
                    strings.Add(((int)manifestResourceStream.Position + 31) ^ 14179, binaryReader.ReadString());
                }
            }

            public string Get(int offset) {
                // An unknown key throws KeyNotFoundException.
                return strings[offset];
            }
        }
    
        private delegate string ResourceNameDecoder(int key);
    }
}
