/*
 * Starts the Windows Forms message loop with the main form; Main returns only after that form
 * closes, which ends the application.
 */
namespace RandomCharacter
{
    using System;
    using System.Windows.Forms;

    //--------------------------------------------------------------------------------
    /// <summary>
    /// <para>Programクラス</para>
    /// </summary>
    //--------------------------------------------------------------------------------
    static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイントです。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.Run(new RCMainForm());
        }
    }
}
