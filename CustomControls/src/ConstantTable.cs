/// <summary>
/// Serves int, long, float and double constants by index from a store built once, and turns packed
/// byte buffers into typed arrays. The nested store's static constructor creates the single
/// instance. That instance finds an embedded resource by a name computed at run time, unpacks it
/// through PackageReader and fills four arrays from it. The public getters index into those arrays,
/// while DecodeArray unpacks a given buffer and reads one typed array from it.
/// </summary>
internal class ConstantTable {
	private delegate string ResourceNameProvider();

	private sealed class Store {
		private static readonly ResourceNameProvider resourceName;

		public static readonly Store Instance;

		internal int[] ints;

		internal long[] longs;

		internal float[] floats;

		internal double[] doubles;

		static Store() { resourceName = DecodeResourceName; Instance = new Store(); }

		private Store() {
			// The resource is looked up in the assembly that defines Store.
			var stream = PackageReader.Unpack(System.Reflection.IntrospectionExtensions.GetTypeInfo(typeof (Store))
				.Assembly.GetManifestResourceStream(resourceName()));
			Load(stream);
		}

		private void Load(System.IO.Stream source) {
			var reader = new System.IO.BinaryReader(source);

			// Each section starts with a count XORed with its own constant; a count of zero or
			// less leaves that array null.
			var count = reader.ReadInt32() ^ 1492870895;
			if (count > 0) {
				// The pre-decrement loop fills from the end, so a count of 3 fills indices 2, 1,
				// then 0.
				ints = new int[count];
				while (0 <= --count) ints[count] = reader.ReadInt32() ^ 981381910;
			}

			count = reader.ReadInt32() ^ 1053466647;
			if (count > 0) {
				longs = new long[count];
				while (0 <= --count) longs[count] = reader.ReadInt64() ^ 2082059522L;
			}

			count = reader.ReadInt32() ^ 2053555438;
			if (count > 0) {
				// Floats and doubles are read raw, without the XOR mask used for integer values.
				floats = new float[count];
				while (0 <= --count) floats[count] = reader.ReadSingle();
			}

			count = reader.ReadInt32() ^ 525723202;
			if (count > 0) {
				doubles = new double[count];
				while (0 <= --count) doubles[count] = reader.ReadDouble();
			}
		}

		internal static System.Array ReadArray(System.IO.MemoryStream source) {
			var reader = new System.IO.BinaryReader(source);

			// The layout is a type name, a masked length, then a kind byte that chooses how
			// elements are read.
			var typeName = reader.ReadString();
			var length = reader.ReadInt32() ^ 1364295178;
			var kind = reader.ReadByte();
			// Passing true makes an unresolvable name throw, even for kinds 1 and 2, which never
			// use the type.
			var elementType = System.Type.GetType(typeName, true);

			if (kind == 1) {
				var bytes = new byte[length];
				reader.Read(bytes, 0, length);
				return bytes;
			}

			if (kind == 2)
				return reader.ReadChars(length);

			var array = System.Array.CreateInstance(elementType, length);

			ReadElements(kind, array, length, reader);

			return array;
		}

		private static void ReadElements(byte kind, System.Array target, int length, System.IO.BinaryReader reader) {
			for (var index = 0; index < length; index++) {
				object value = null;

				// Kinds 3 through 12 map to cases 0 to 9; for example kind 6 gives case 3 and
				// reads Int32. Any other kind throws.
				switch (kind - 3) {
					case 0: value = reader.ReadBoolean(); break;
					case 1: value = reader.ReadDouble(); break;
					case 2: value = reader.ReadInt16(); break;
					case 3: value = reader.ReadInt32(); break;
					case 4: value = reader.ReadInt64(); break;
					case 5: value = reader.ReadSByte(); break;
					case 6: value = reader.ReadSingle(); break;
					case 7: value = reader.ReadUInt16(); break;
					case 8: value = reader.ReadUInt32(); break;
					case 9: value = reader.ReadUInt64(); break;
					default: throw new System.InvalidOperationException();
				}

				target.SetValue(value, index);
			}
		}
	}

	/// <summary>
	/// The first access to Store.Instance triggers the one-time load.
	/// </summary>
	public static int GetInt32(int index) { return Store.Instance.ints[index]; }
	public static long GetInt64(int index) { return Store.Instance.longs[index]; }
	public static float GetSingle(int index) { return Store.Instance.floats[index]; }
	public static double GetDouble(int index) { return Store.Instance.doubles[index]; }
	/// <summary>
	/// The unpacked stream is disposed once the array has been read.
	/// </summary>
	public static System.Array DecodeArray(byte[] data) { using (var stream = PackageReader.Unpack(new System.IO.MemoryStream(data))) return Store.ReadArray(stream); }
	/// <summary>
	/// Each character is XORed with 129, and the result is the resource name the store loads.
	/// </summary>
	public static string DecodeResourceName() { var chars = "âÖòÏ".ToCharArray(); for (var i = chars.Length; 0 <= --i; ) chars[i] = (char)(chars[i] ^ 129); return new string(chars); }
}
