/*
 * Drives RCMainForm and its RCConfigure dialog through controls found by name, and checks the
 * output box and the message boxes they raise. The form keeps its config path and settings in
 * static fields, so each test's constructor points them at a fresh temporary directory and at
 * fresh defaults. Answer runs an action while a 100 ms timer answers the modal windows it opens,
 * so nothing blocks. Open builds a form that must raise no message box, then shows it.
 */
namespace RandomCharacter.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;
    using Xunit;

    //--------------------------------------------------------------------------------
    /// <summary>
    /// <para>RCMainFormを利用者と同じ操作で動かすテスト</para>
    /// </summary>
    //--------------------------------------------------------------------------------
    public class RCMainFormTests : IDisposable
    {
        /// <summary>
        /// A random name under the temp path gives each test instance its own directory, so a
        /// config.xml written by one test is never read by another.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public RCMainFormTests()
        {
            Directory.CreateDirectory(this.dir);
            // ConfigSys and XMLSysConfigCls are static, so without this reset a new form would
            // load the previous test's saved file and settings.
            RCMainForm.ConfigSys = Path.Combine(this.dir, "config.xml");
            RCMainForm.XMLSysConfigCls = new XMLSysConfig();
        }

        public void Dispose()
        {
            Directory.Delete(this.dir, true);
        }

        [Fact]
        public void Generate_DigitsOnly_FillsOutputAndShowsDone()
        {
            using (RCMainForm form = Open())
            {
                SetBoxes(form, false, false, true, false, false);
                Find<NumericUpDown>(form, "num_CharCount").Value = 3;
                Find<NumericUpDown>(form, "num_CharLength").Value = 6;

                // Answer is needed even on success, because generation ends with a modal message
                // box that would otherwise wait for a click.
                List<string> shown = Answer(() => Find<Button>(form, "btn_Generate").PerformClick());

                Assert.Equal(new[] { "完了:ランダム文字列作成完了" }, shown);
                string[] lines = Find<TextBox>(form, "output").Text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(3, lines.Length);
                // With count 3, length 6 and only digits ticked, every line must be exactly six
                // characters from 0 to 9.
                Assert.All(lines, line => Assert.Matches("^[0-9]{6}$", line));
            }
        }

        [Fact]
        public void Generate_TooFewCharacters_ShowsErrorAndEnablesOptions()
        {
            using (RCMainForm form = Open())
            {
                // 何も選ばない場合と、9要素しかないカスタムだけの場合
                SetBoxes(form, false, false, false, false, false);
                AssertTooFew(form);
                // Nine custom entries are still too few, while the ten entries in the dialog test
                // do generate output, so the limit lies between the two.
                RCMainForm.XMLSysConfigCls.Char_Custom = new[] { "a", "b", "c", "d", "e", "f", "g", "h", "i" };
                SetBoxes(form, false, false, false, false, true);
                AssertTooFew(form);
            }
        }

        [Fact]
        public void Custom_DialogOk_SetsEntriesAndCancelKeepsThem()
        {
            string[] entries = Enumerable.Range(0, 10).Select(i => "x" + i).ToArray();
            using (RCMainForm form = Open())
            {
                Answer(() => Find<Button>(form, "btn_config").PerformClick(), dialog =>
                {
                    // The two trailing line breaks add empty lines that the dialog must drop, so
                    // the stored array equals the ten entries exactly.
                    Find<TextBox>(dialog, "txt_Custom").Text = string.Join("\r\n", entries) + "\r\n\r\n";
                    Find<Button>(dialog, "btn_OK").PerformClick();
                });
                Assert.Equal(entries, RCMainForm.XMLSysConfigCls.Char_Custom);

                string[] reopened = null;
                Answer(() => Find<Button>(form, "btn_config").PerformClick(), dialog =>
                {
                    reopened = Find<TextBox>(dialog, "txt_Custom").Lines;
                    Find<TextBox>(dialog, "txt_Custom").Text = "changed";
                    // Cancel must leave the stored entries unchanged even though the text box was
                    // edited.
                    Find<Button>(dialog, "btn_Cancel").PerformClick();
                });
                Assert.Equal(entries, reopened);
                Assert.Equal(entries, RCMainForm.XMLSysConfigCls.Char_Custom);

                // カスタムだけで作成すると、各要素がそのまま連結される
                SetBoxes(form, false, false, false, false, true);
                Find<NumericUpDown>(form, "num_CharLength").Value = 3;
                Answer(() => Find<Button>(form, "btn_Generate").PerformClick());
                string[] lines = Find<TextBox>(form, "output").Text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                Assert.Equal(10, lines.Length);
                // Length counts entries, not characters: with length 3, each line joins three
                // two-character entries, such as x3x7x1, six characters in all.
                Assert.All(lines, line => Assert.Matches("^(x[0-9]){3}$", line));
            }
        }

        [Fact]
        public void Settings_SavedOnClosing_ShownAtNextStart()
        {
            RCMainForm form = Open();
            Assert.Equal(10, Find<NumericUpDown>(form, "num_CharCount").Value);
            Assert.Equal(8, Find<NumericUpDown>(form, "num_CharLength").Value);
            Find<NumericUpDown>(form, "num_CharCount").Value = 4;
            Find<NumericUpDown>(form, "num_CharLength").Value = 5;
            SetBoxes(form, false, true, false, true, true);
            form.Location = new System.Drawing.Point(30, 40);
            // Closing writes the settings to ConfigSys. The new XMLSysConfig below mimics a fresh
            // process, so the next form can only get 4, 5, the ticks and the location from that
            // file.
            form.Close();
            form.Dispose();

            // 次回起動 (新しいプロセスでは設定インスタンスは既定値から始まる)
            RCMainForm.XMLSysConfigCls = new XMLSysConfig();
            using (RCMainForm next = Open())
            {
                Assert.Equal(4, Find<NumericUpDown>(next, "num_CharCount").Value);
                Assert.Equal(5, Find<NumericUpDown>(next, "num_CharLength").Value);
                Assert.Equal(new[] { false, true, false, true, true }, Boxes(next));
                Assert.Equal(new System.Drawing.Point(30, 40), next.Location);
                Assert.Equal(FormWindowState.Normal, next.WindowState);
            }
        }

        [Fact]
        public void Start_BrokenConfig_ShowsErrorAndKeepsDefaults()
        {
            File.WriteAllText(RCMainForm.ConfigSys, "not xml");
            RCMainForm form = null;

            // The constructor itself shows the error box, so construction runs inside Answer and
            // the form is assigned from within the lambda.
            List<string> shown = Answer(() => form = new RCMainForm());

            using (form)
            {
                Assert.Equal(new[] { "エラー:設定ファイルのロードに失敗" }, shown);
                Assert.Equal(10, Find<NumericUpDown>(form, "num_CharCount").Value);
                Assert.Equal(8, Find<NumericUpDown>(form, "num_CharLength").Value);
                // After the failed load the form shows the XMLSysConfig defaults: 10 and 8, with
                // upper case, lower case and digits ticked.
                Assert.Equal(new[] { true, true, true, false, false }, Boxes(form));
            }
        }

        #region ヘルパー

        private static readonly string[] BoxNames = { "cb_char_BIG_AZ", "cb_char_SML_az", "cb_char_0_9", "cb_char_Sign", "cb_Custam" };

        private static RCMainForm Open()
        {
            RCMainForm form = null;
            Assert.Empty(Answer(() => form = new RCMainForm()));
            form.Show();
            return form;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Controls.Find with true also searches nested containers such as group boxes; Single
            // fails the test if the name matches no control or several.
            return (T)form.Controls.Find(name, true).Single();
        }

        private static void SetBoxes(Form form, params bool[] ticks)
        {
            for (int i = 0; i < BoxNames.Length; i++)
            {
                // ticks is matched to BoxNames by position and needs at least five values.
                Find<CheckBox>(form, BoxNames[i]).Checked = ticks[i];
            }
        }

        private static bool[] Boxes(Form form)
        {
            return BoxNames.Select(name => Find<CheckBox>(form, name).Checked).ToArray();
        }

        private static void AssertTooFew(RCMainForm form)
        {
            List<string> shown = Answer(() => Find<Button>(form, "btn_Generate").PerformClick());
            Assert.Equal(new[] { "エラー:ランダム文字列を作成するだけの文字が存在しません" }, shown);
            Assert.Equal(string.Empty, Find<TextBox>(form, "output").Text);
            Assert.True(Find<GroupBox>(form, "gb_Options").Enabled);
        }

        /// <summary>
        /// 操作の間に開いたダイアログへ答え、閉じたメッセージボックスを「見出し:本文」で返す
        /// </summary>
        private static List<string> Answer(Action action, Action<RCConfigure> onDialog = null)
        {
            List<string> shown = new List<string>();
            using (Timer timer = new Timer { Interval = 100 })
            {
                // A modal window runs its own message loop, so this Tick still fires while action
                // is blocked inside ShowDialog or a message box.
                timer.Tick += (s, e) =>
                {
                    // The open forms are copied first, because closing a message box changes
                    // Application.OpenForms during the loop.
                    foreach (Form open in Application.OpenForms.Cast<Form>().ToArray())
                    {
                        if (open is RCConfigure && onDialog != null)
                        {
                            Action<RCConfigure> answer = onDialog;
                            // onDialog is cleared before it runs, so a later tick does not answer
                            // the dialog a second time while it is still open or closing.
                            onDialog = null;
                            answer((RCConfigure)open);
                        }
                        else if (!(open is RCMainForm) && !(open is RCConfigure))
                        {
                            // Any other window is taken as a message box: its body is read from
                            // the private msgbox_text field and recorded together with its
                            // caption.
                            FieldInfo text = open.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                            shown.Add(open.Text + ":" + text.GetValue(open));
                            open.Close();
                        }
                    }
                };
                timer.Start();
                action();
            }
            return shown;
        }

        #endregion
    }
}
