namespace RandomCharacter
{
    using System.Drawing;
    using System.Windows.Forms;

    //--------------------------------------------------------------------------------
    /// <summary>
    /// <para>XMLSysConfigクラス</para>
    /// <para>システム設定ファイル(config.xml)の内容</para>
    /// </summary>
    //--------------------------------------------------------------------------------
    public class XMLSysConfig
    {
        //--------------------------------------------------------------------------------
        //	フィールド
        //--------------------------------------------------------------------------------
        #region フィールド

        /// <summary>
        /// ウィンドウ状態
        /// </summary>
        public FormWindowState WindowState = FormWindowState.Normal;

        /// <summary>
        /// 座標
        /// </summary>
        public Point WindowLocation = Point.Empty;

        /// <summary>
        /// 生成する個数
        /// </summary>
        public int NmCharCount = 10;

        /// <summary>
        /// 1文字列の文字数
        /// </summary>
        public int NmCharLength = 8;

        /// <summary>
        /// 英字(大)を含めるか
        /// </summary>
        public bool fBIG_Eng = true;

        /// <summary>
        /// 英字(小)を含めるか
        /// </summary>
        public bool fSML_Eng = true;

        /// <summary>
        /// 数字を含めるか
        /// </summary>
        public bool fNumber = true;

        /// <summary>
        /// 記号を含めるか
        /// </summary>
        public bool fSign = false;

        /// <summary>
        /// カスタムを含めるか
        /// </summary>
        public bool fCustam = false;

        /// <summary>
        /// 英字(大)の文字種
        /// </summary>
        public string[] Char_BIG_Eng = new string[] {
            "A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M",
            "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z" };

        /// <summary>
        /// 英字(小)の文字種
        /// </summary>
        public string[] Char_SML_Eng = new string[] {
            "a", "b", "c", "d", "e", "f", "g", "h", "i", "j", "k", "l", "m",
            "n", "o", "p", "q", "r", "s", "t", "u", "v", "w", "x", "y", "z" };

        /// <summary>
        /// 数字の文字種
        /// </summary>
        public string[] Char_Numbers = new string[] {
            "0", "1", "2", "3", "4", "5", "6", "7", "8", "9" };

        /// <summary>
        /// 記号の文字種
        /// </summary>
        public string[] Char_Sign = new string[] {
            "!", "\"", "#", "$", "%", "&", "'", "(", ")", "*", "+", ",", "-", ".", "/", ":",
            ";", "<", "=", ">", "?", "@", "[", "\\", "]", "^", "_", "`", "{", "|", "}", "~" };

        /// <summary>
        /// カスタムの文字種 (1要素をそのまま連結する)
        /// </summary>
        public string[] Char_Custom = new string[0];

        #endregion
    }
}
