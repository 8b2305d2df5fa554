/*
 * Serves numeric constants and arrays from packed binary data. The first Get call creates the
 * nested Store singleton. Store finds an embedded resource in its own assembly by a name built at
 * run time, passes it through PackageReader.Unpack, and reads four masked counts, each followed by
 * that many ints, longs, floats or doubles. DecodeArray sends a caller-supplied byte array through
 * the same unpack step and hands the result to Store.ReadArray, which reads a type name, length
 * and type code and builds a typed array.
 */
using System;
using System.IO;
using System.Reflection;

namespace Common {
    internal class ConstantTable {
        /// <summary>
        /// Looks up by position in the ints array filled by Load; an index outside the count read
        /// there throws IndexOutOfRangeException, and if that count was zero or negative the array
        /// stays null.
        /// </summary>
        public static int GetInt32(int index) {
            return Store.Instance.ints[index];
        }
        public static long GetInt64(int index) {
            return Store.Instance.longs[index];
        }
        public static float GetSingle(int index) {
            return Store.Instance.floats[index];
        }
        public static double GetDouble(int index) {
            return Store.Instance.doubles[index];
        }
        public static Array DecodeArray(byte[] data) {
            // The using block disposes the unpacked stream once ReadArray has consumed it.
            using (var memoryStream = PackageReader.Unpack(new MemoryStream(data)))
            {
                return Store.ReadArray(memoryStream);
            }
        }

        /// <summary>
        /// Rebuilds the manifest resource name by XOR-ing each character of the literal with 95;
        /// Store calls it through a delegate when it opens the resource.
        /// </summary>
        public static string DecodeResourceName() {
            char[] chars = "4/(\u0005%".ToCharArray ();
            for (int i = 0; i < chars.Length; i++) {
                chars[i] = (char)(chars[i] ^ 95);
            }
            return new string (chars);
        }
    
        private sealed class Store {
            /// <summary>
            /// Must stay above Instance: static initializers run in textual order and the Store
            /// constructor invokes this delegate, so swapping the two lines would leave it null
            /// during construction.
            /// </summary>
            private static readonly ResourceNameDecoder resourceNameDecoder = new ResourceNameDecoder(ConstantTable.DecodeResourceName);
            public static readonly Store Instance = new Store();

            internal int[] ints;
            internal long[] longs;
            internal float[] floats;
            internal double[] doubles;

            /// <summary>
            /// An exception thrown here surfaces as TypeInitializationException, and every later
            /// access to Store.Instance throws again.
            /// </summary>
            private Store() {
                MemoryStream memoryStream = PackageReader.Unpack
                (IntrospectionExtensions.GetTypeInfo(typeof(Store))
                    .Assembly.GetManifestResourceStream(resourceNameDecoder.Invoke()));
                Load(memoryStream);
            }

            private void Load(Stream stream) {
                var binaryReader = new BinaryReader(stream);
                // Each section begins with a count masked by its own constant; the sections must
                // be read in exactly this order (ints, longs, floats, doubles) because the stream
                // has no markers between them.
                int count = binaryReader.ReadInt32() ^ 1846172823;
                if (count > 0) {
                    ints = new int[count];
                    // Fills from the last index down, so the first value in the stream lands at
                    // index count-1; for a count of 3 and stored values a, b, c, the result is
                    // ints[2]=a, ints[1]=b, ints[0]=c.
                    while (--count >= 0) {
                        ints[count] = binaryReader.ReadInt32() ^ 1871229333;
                    }
                }

                count = binaryReader.ReadInt32() ^ 775288547;
                if (count > 0) {
                    longs = new long[count];
                    while (--count >= 0) {
                        // The int mask widens to a long with zero upper bits, so only the low 32
                        // bits of each long are flipped.
                        longs[count] = binaryReader.ReadInt64() ^ 842951846;
                    }
                }
                count = binaryReader.ReadInt32() ^ 792072757;
                if (count > 0) {
                    floats = new float[count];
                    while (--count >= 0) {
                        // Floats and doubles are stored unmasked.
                        floats[count] = binaryReader.ReadSingle();
                    }
                }
                count = binaryReader.ReadInt32() ^ 1716598947;
                if (count > 0) {
                    doubles = new double[count];
                    while (--count >= 0) {
                        doubles[count] = binaryReader.ReadDouble();
                    }
                }
            }

            internal static Array ReadArray(System.IO.MemoryStream stream) {
                var binaryReader = new BinaryReader(stream);
                // Layout: a length-prefixed type name, a masked Int32 length, then one type-code
                // byte before the element data.
                var typeName = binaryReader.ReadString();
                int length = binaryReader.ReadInt32() ^ 153228187;
                byte typeCode = binaryReader.ReadByte();
                // Throws if the type name cannot be resolved, even for codes 1 and 2, which never
                // use the resolved type.
                Type elementType = Type.GetType(typeName, true);

                if (typeCode == 1) {
                    byte[] bytes = new byte[length];
                    binaryReader.Read(bytes, 0, length);
                    return bytes;
                }
                if (typeCode == 2) {
                    // ReadChars decodes with the reader's encoding (UTF-8 by default), so length
                    // counts characters, not bytes.
                    return binaryReader.ReadChars(length);
                }
                var array = Array.CreateInstance(elementType, length);
                FillArray(typeCode, array, length, binaryReader);
                return array;
            }

            /// <summary>
            /// Codes 3 through 12 map in order to bool, double, short, int, long, sbyte, float,
            /// ushort, uint and ulong, each read once per element; any other code throws
            /// InvalidOperationException on the first element, while a length of zero reads nothing
            /// and leaves the empty array.
            /// </summary>
            private static void FillArray(byte typeCode, Array array, int length, BinaryReader reader) {
                for (int index = 0; index < length; index++)
                {
                    object value;
                    switch (typeCode - 3) {
                    case 0:
                        value = reader.ReadBoolean();
                        break;
                    case 1:
                        value = reader.ReadDouble();
                        break;
                    case 2:
                        value = reader.ReadInt16();
                        break;
                    case 3:
                        value = reader.ReadInt32();
                        break;
                    case 4:
                        value = reader.ReadInt64();
                        break;
                    case 5:
                        value = reader.ReadSByte();
                        break;
                    case 6:
                        value = reader.ReadSingle();
                        break;
                    case 7:
                        value = reader.ReadUInt16();
                        break;
                    case 8:
                        value = reader.ReadUInt32();
                        break;
                    case 9:
                        value = reader.ReadUInt64();
                        break;
                    default:
                        throw new InvalidOperationException();
                    }
                    // SetValue stores the boxed value into an array of the type named in the
                    // stream, and throws if it cannot convert the value to that element type.
                    array.SetValue(value, index);
                }
            }
        }
    
        private delegate string ResourceNameDecoder();
    }
}
