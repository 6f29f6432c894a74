/*
 * Extension methods write an object array as a count followed by each element, using TNet
 * serialization, and read it back. ReadArray and CombineArrays fill arrays taken from a per-length
 * cache in GetTempBuffer. A returned array is therefore shared, and the next call that asks for
 * the same length overwrites it, so callers must copy it to keep it. Before any buffer is fetched,
 * CheckCount rejects counts that are negative or, on a seekable stream, larger than the bytes
 * left.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using TNet;

public static class BinaryExtensions
{
    /// <summary>
    /// One cached array per length. Only lengths up to 255 reach it, so the byte key is exact and
    /// lengths never collide.
    /// </summary>
    static Dictionary<byte, object[]> mTemp = new Dictionary<byte, object[]>();
    static object[] GetTempBuffer(int count)
    {
	    // Longer arrays are freshly allocated on every call and never cached.
	    if (count > byte.MaxValue) return new object[count];

	    object[] arr;
	    if (!mTemp.TryGetValue((byte)count, out arr) || arr.Length != count)
	    {
		    arr = new object[count];
		    mTemp[(byte)count] = arr;
	    }
	    return arr;
    }

    static void CheckCount(BinaryReader reader, int count)
    {
        if (count < 0) throw new IOException("Invalid array length: " + count);
        Stream s = reader.BaseStream;
        // On a non-seekable stream only the negative check applies. Example: Length 100 and
        // Position 90 leave 10 bytes, so a count of 11 throws.
        if (s.CanSeek && count > s.Length - s.Position)
            throw new IOException("Array length exceeds remaining data: " + count);
    }
    
    public static void WriteArray (this BinaryWriter bw, params object[] objs) {
        TNet.Serialization.WriteInt(bw, objs.Length);
        if (objs.Length == 0) return;

        for (int i=0, imax=objs.Length; i<imax; ++i)
        {
	        TNet.Serialization.WriteObject(bw, objs[i]);
        }
    }

    public static object[] ReadArray(this BinaryReader reader) {
        int count = TNet.Serialization.ReadInt(reader);
        CheckCount(reader, count);
        // An empty array reads back as null, not as a zero-length array.
        if (count == 0) return null;

        object[] objs = GetTempBuffer(count);

        for (int i = 0; i < count; i++) {
            objs[i] = TNet.Serialization.ReadObject(reader);
        }
        return objs;
    }

    public static object[] ReadArray(this BinaryReader reader, object obj) {
        int read = TNet.Serialization.ReadInt(reader);
        CheckCount(reader, read);
        // Slot 0 holds the caller's object, so a stored count of 2 gives a 3-element array [obj,
        // x, y].
        int count = read + 1;
        object[] objs = GetTempBuffer(count);
        objs[0] = obj;

        for (int i = 1; i < count; i++) {
            objs[i] = TNet.Serialization.ReadObject(reader);
        }
        return objs;
    }

    public static object[] CombineArrays(object obj, params object[] objs) {
        int length = objs.Length;
        object[] myObjs = GetTempBuffer(length + 1);
        myObjs[0] = obj;

        for (int i = 0; i < length; ++i) {
            myObjs[i+1] = objs[i];
        }
		
        return myObjs;
    }
}
