/*
 * Resolves each type name read from a file together with its assembly name, and lets that type be
 * created only if it passes the check below. Anything else ends the read with a
 * SerializationException, which IsUnreadable counts among the errors of a damaged or wrong-format
 * file.
 */
using System;
using System.Drawing.Printing;
using System.IO;
using System.Runtime.Serialization;

namespace BellaVia
{
    // ファイルを読むときに、ファイルに書かれる型(このライブラリの型、数値、用紙サイズ)だけを作らせる
    internal sealed class DocBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type myType = Type.GetType(typeName + ", " + assemblyName);
            // A name that cannot be resolved gives null here, so it falls through to the throw.
            if (myType != null && (myType.Assembly == typeof(DocBinder).Assembly || myType.IsPrimitive || myType == typeof(PaperSize) || myType == typeof(PaperKind)))
            {
                return myType;
            }
            throw new SerializationException(typeName + " はファイルに書かれる型ではありません");
        }

        // 壊れたファイル、形式の違うファイルを読んだときの例外か
        internal static bool IsUnreadable(Exception ex)
        {
            return ex is IOException || ex is InvalidDataException || ex is SerializationException || ex is InvalidCastException;
        }
    }
}
