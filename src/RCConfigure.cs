/*
 * Edits the custom entries held in the shared RCMainForm.XMLSysConfigCls settings. The constructor
 * shows each entry of Char_Custom as one line of a multiline text box, and OK writes the non-empty
 * lines back as a new array. Cancel is both the form's CancelButton and a DialogResult.Cancel
 * button, so it closes the dialog without touching the settings. Changes take effect only through
 * btn_OK_Click.
 */
namespace RandomCharacter
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;

    //--------------------------------------------------------------------------------
    /// <summary>
    /// <para>RCConfigureクラス</para>
    /// <para>カスタムの文字種を編集するダイアログ</para>
    /// </summary>
    //--------------------------------------------------------------------------------
    public class RCConfigure : System.Windows.Forms.Form
    {
        //--------------------------------------------------------------------------------
        //	フィールド
        //--------------------------------------------------------------------------------
        /// <summary>
        /// System.ComponentModel.IContainer型 フィールド
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_Custom;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.Button btn_Cancel;

        //--------------------------------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------------------------------
        /// <summary>
        /// RCConfigureクラスのコンストラクタ
        /// </summary>
        public RCConfigure()
        {
            // 初期化
            this.InitializeComponent();

            // カスタムの文字種を1行に1つ表示する
            this.txt_Custom.Lines = RCMainForm.XMLSysConfigCls.Char_Custom;
        }

        //--------------------------------------------------------------------------------
        //	各種イベントハンドラ
        //--------------------------------------------------------------------------------
        #region 各種イベントハンドラ

        /// <summary>
        /// OKボタンの押下イベント
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベントデータ</param>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            // 空でない行を1要素ずつ設定に戻す
            List<string> custom = new List<string>();
            // Lines splits the text at line breaks, so blank lines in between or at the end come
            // through as empty strings; for example, "a\r\n\r\nb" gives "a", "" and "b", and only
            // "a" and "b" are kept.
            foreach (string line in this.txt_Custom.Lines)
            {
                // Only zero-length lines are skipped: a line of spaces is kept as an entry, and
                // one entry may hold several characters, such as "x0".
                if (line.Length > 0)
                {
                    custom.Add(line);
                }
            }
            // The whole array is replaced, so emptying the box stores an empty array rather than
            // keeping the old entries; setting DialogResult afterwards closes the modal dialog
            // with OK.
            RCMainForm.XMLSysConfigCls.Char_Custom = custom.ToArray();

            // ダイアログを閉じる
            this.DialogResult = DialogResult.OK;
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 使用しているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.txt_Custom = new System.Windows.Forms.TextBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(137, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "カスタム文字 (1行に1つ)";
            // 
            // txt_Custom
            // 
            this.txt_Custom.AcceptsReturn = true;
            this.txt_Custom.Location = new System.Drawing.Point(12, 24);
            this.txt_Custom.Multiline = true;
            this.txt_Custom.Name = "txt_Custom";
            this.txt_Custom.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txt_Custom.Size = new System.Drawing.Size(200, 166);
            this.txt_Custom.TabIndex = 1;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(56, 197);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "OK";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btn_Cancel.Location = new System.Drawing.Point(137, 197);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "キャンセル";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            // 
            // RCConfigure
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btn_Cancel;
            this.ClientSize = new System.Drawing.Size(224, 232);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_Custom);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.btn_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RCConfigure";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "カスタム";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
