/*
 * Writes a serializable object to a file with BinaryFormatter and reads it back, letting
 * deserialization create only types from this assembly, primitives and string.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace ConfigDLL
{
    public static class BinaryStream
    {
        /// <summary>
        /// 読み込み可能な型を制限するバインダー
        /// </summary>
        private sealed class RestrictedBinder : SerializationBinder
        {
            /// <summary>
            /// Called for each type named in the stream. A name that does not resolve, or that
            /// resolves outside the allowed set, throws SerializationException and aborts
            /// Deserialize. ConfigData passes as a type of this assembly whose fields are bool, int
            /// and string.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = Type.GetType(typeName + ", " + assemblyName, false);
                if (type != null && (type.Assembly == typeof(BinaryStream).Assembly || type.IsPrimitive || type == typeof(string)))
                {
                    return type;
                }
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }

        /// <summary>
        /// バイナリファイルを読み込み
        /// </summary>
        /// <param name="path">ファイルパス</param>
        /// <returns>読み込まれたデータ</returns>
        public static object LoadFromBinaryFile(string path)
        {
            // FileMode.Open throws FileNotFoundException when the file is missing.
            FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read);
            try
            {
                BinaryFormatter bin = new BinaryFormatter();
                bin.Binder = new RestrictedBinder();
                return bin.Deserialize(stream);
            }
            finally
            {
                stream.Close();
            }
        }

        /// <summary>
        /// バイナリファイルを書き込む
        /// </summary>
        /// <param name="obj">書き込むデータ</param>
        /// <param name="path">パス</param>
        public static void SaveToBinaryFile(object obj, string path)
        {
            // FileMode.Create truncates an existing file before writing.
            FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write);
            try
            {
                BinaryFormatter bin = new BinaryFormatter();
                bin.Serialize(stream, obj);
            }
            finally
            {
                stream.Close();
            }
        }
    }
}
