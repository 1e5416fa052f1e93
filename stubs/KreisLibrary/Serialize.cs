// スタンドイン: 作者自身のライブラリ KreisLibrary はどのレジストリからも入手できないため、
// RCMainForm が呼ぶ 2 つのメンバーだけを XmlSerializer で実装した小さな代替です。
namespace KreisLibrary
{
    using System;
    using System.IO;
    using System.Xml.Serialization;

    //--------------------------------------------------------------------------------
    /// <summary>
    /// <para>Serializeクラス (スタンドイン)</para>
    /// </summary>
    //--------------------------------------------------------------------------------
    public static class Serialize
    {
        /// <summary>
        /// XMLファイルからオブジェクトを読み込みます。失敗時の例外は呼び出し元へ渡します。
        /// </summary>
        /// <param name="type">オブジェクトの型</param>
        /// <param name="path">XMLファイルのパス</param>
        /// <returns>読み込んだオブジェクト</returns>
        public static object XMLDeserialize(Type type, string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                return new XmlSerializer(type).Deserialize(stream);
            }
        }

        /// <summary>
        /// オブジェクトをXMLファイルへ書き込みます。
        /// </summary>
        /// <param name="type">オブジェクトの型</param>
        /// <param name="obj">書き込むオブジェクト</param>
        /// <param name="path">XMLファイルのパス</param>
        public static void XMLSerialize(Type type, object obj, string path)
        {
            using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(type).Serialize(stream, obj);
            }
        }
    }
}
