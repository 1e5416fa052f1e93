/*
 * Generates random strings by pooling the configured entries of each checked character set and
 * drawing from that pool with a cryptographic random number generator. The static XMLSysConfigCls
 * is the settings object the form shares: the constructor loads it from config.xml in the startup
 * folder and copies its values into the controls, and the FormClosing handler copies the control
 * values back and writes the file. btn_Generate_Click builds the pool and the output text, calling
 * GetRandomIndex once for each character. btn_config_Click opens RCConfigure as a modal dialog.
 */
namespace RandomCharacter
{
    using System;
    using System.IO;
    using System.Text;
    using System.Windows.Forms;
	using System.Collections.Generic;
    using System.Security.Cryptography;

    //--------------------------------------------------------------------------------
    /// <summary>
    /// <para>RCMainFormクラス</para>
    /// </summary>
    //--------------------------------------------------------------------------------
    public class RCMainForm : System.Windows.Forms.Form
    {
        //--------------------------------------------------------------------------------
        //	フィールド
        //--------------------------------------------------------------------------------
        /// <summary>
        /// System.ComponentModel.IContainer型 フィールド
        /// </summary>
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.NumericUpDown num_CharLength;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Holds every option control and both buttons, so disabling it during generation blocks
        /// changes to the inputs and a second click on the generate button.
        /// </summary>
        private System.Windows.Forms.GroupBox gb_Options;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox cb_char_BIG_AZ;
        private System.Windows.Forms.CheckBox cb_char_SML_az;
        private System.Windows.Forms.NumericUpDown num_CharCount;
        private System.Windows.Forms.CheckBox cb_char_0_9;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cb_char_Sign;
        private System.Windows.Forms.Button btn_Generate;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.TextBox output;
        private System.Windows.Forms.Button btn_config;
        private System.Windows.Forms.CheckBox cb_Custam;

        /// <summary>
        /// システム設定ファイル
        /// </summary>
        public static string ConfigSys = Application.StartupPath + "\\config.xml";

        /// <summary>
        /// システム設定ファイルXMLクラスのインスタンス
        /// </summary>
        public static XMLSysConfig XMLSysConfigCls = new XMLSysConfig();

        //--------------------------------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------------------------------
        /// <summary>
        /// RCMainFormクラスのコンストラクタ
        /// </summary>
        public RCMainForm()
        {
            // 初期化
            this.InitializeComponent();

            // If the file is missing, or if deserializing throws, the object made by the field
            // initializer stays in place, so the controls below still get its values.
            try
            {
                // 設定ファイルがあるか？
                if (File.Exists( RCMainForm.ConfigSys ))
                {
                    // 設定をロードする
                    RCMainForm.XMLSysConfigCls = (XMLSysConfig)KreisLibrary.Serialize.XMLDeserialize( typeof( XMLSysConfig ), RCMainForm.ConfigSys );
                }
            }
            catch
            {
                MessageBox.Show( "設定ファイルのロードに失敗", "エラー" );
            }

            // ウィンドウ状態
            this.WindowState = RCMainForm.XMLSysConfigCls.WindowState;
            // 座標
            this.Location = RCMainForm.XMLSysConfigCls.WindowLocation;

            // 生成する個数
            this.num_CharCount.Value = RCMainForm.XMLSysConfigCls.NmCharCount;
            // 1文字列の文字数
            this.num_CharLength.Value = RCMainForm.XMLSysConfigCls.NmCharLength;
            // 含める文字種
			this.cb_char_BIG_AZ.Checked = XMLSysConfigCls.fBIG_Eng;
			this.cb_char_SML_az.Checked = XMLSysConfigCls.fSML_Eng;
			this.cb_char_0_9.Checked = XMLSysConfigCls.fNumber;
			this.cb_char_Sign.Checked = XMLSysConfigCls.fSign;
			this.cb_Custam.Checked = XMLSysConfigCls.fCustam;
		}

		//--------------------------------------------------------------------------------
		//	各種イベントハンドラ
		//--------------------------------------------------------------------------------
		#region 各種イベントハンドラ

		/// <summary>
		/// 作成ボタンの押下イベント
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベントデータ</param>
		private void btn_Generate_Click(object sender, System.EventArgs e)
		{
            // 出力欄初期化
            this.output.Clear();
            // The options group stays disabled only while this runs. The finally block enables it
            // again after success, after the too-few-entries return and after an exception.
            try
			{
                // オプションエリアの使用不可
                this.gb_Options.Enabled = false;

				// Entries are added in checkbox order: upper, lower, numbers, sign, custom. They
				// are strings, so one draw appends a whole entry, and an entry longer than one
				// character makes the result longer than the length setting.
				List<string> arry = new List<string>();
				if(cb_char_BIG_AZ.Checked)
				{
					arry.AddRange(RCMainForm.XMLSysConfigCls.Char_BIG_Eng);
				}
				if(cb_char_SML_az.Checked)
				{
					arry.AddRange(RCMainForm.XMLSysConfigCls.Char_SML_Eng);
				}
				if(cb_char_0_9.Checked)
				{
					arry.AddRange(RCMainForm.XMLSysConfigCls.Char_Numbers);
				}
				if(cb_char_Sign.Checked)
				{
					arry.AddRange(RCMainForm.XMLSysConfigCls.Char_Sign);
				}
				if(cb_Custam.Checked)
				{
					arry.AddRange(RCMainForm.XMLSysConfigCls.Char_Custom);
				}

				// A pool of 9 or fewer entries stops here before any output is written. This
				// includes the empty pool left when no box is checked.
				if(arry.Count <= 9)
				{
					MessageBox.Show("ランダム文字列を作成するだけの文字が存在しません", "エラー");
					return;
				}
                using (RandomNumberGenerator r = RandomNumberGenerator.Create())
                {
                    // Both loop bounds compare against the decimal Value. A count of 0 writes
                    // nothing, and a length of 0 with a count of 5 writes five empty lines.
                    for (int i = 0; i < this.num_CharCount.Value; i++)
                    {
                        string rdata = string.Empty;
                        for (int j = 0; j < this.num_CharLength.Value; j++)
                        {
							// Each character is an independent uniform draw over the whole pool,
							// so an entry that appears in two checked sets is twice as likely to
							// be drawn.
							rdata += arry[GetRandomIndex(r, arry.Count)];
                        }
                        // Every string ends with CRLF, including the last one, so the text box
                        // ends on an empty line.
                        output.AppendText(rdata + "\r\n");
                    }
                }

                MessageBox.Show("ランダム文字列作成完了", "完了");
            }
            catch
				{
					MessageBox.Show("ランダム文字列作成中にエラー発生", "エラー");
					return;
				}
			finally
			{
                // オプションエリアの使用可
                this.gb_Options.Enabled = true;
			}
		}

        private void btn_config_Click(object sender, EventArgs e)
        {
            // The dialog is disposed in finally, whether ShowDialog returns normally or throws.
            RCConfigure config = new RCConfigure();
            try
            {
                config.ShowDialog();
            }
            catch
            {
                MessageBox.Show("なんらかのエラーが発生しました", "エラー");
				return;
            }
            finally
            {
                config.Dispose();
            }
        }

        /// <summary>
        /// Copies the control values into the shared settings object and then saves it to
        /// ConfigSys, so the next start restores them. The decimal values are cast to int, which
        /// truncates any fraction.
        /// </summary>
        private void RCMainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ウィンドウ状態
            RCMainForm.XMLSysConfigCls.WindowState = this.WindowState;
            // 座標
            RCMainForm.XMLSysConfigCls.WindowLocation = this.Location;
            // 生成する個数
            RCMainForm.XMLSysConfigCls.NmCharCount = (int)this.num_CharCount.Value;
            // 1文字列の文字数
            RCMainForm.XMLSysConfigCls.NmCharLength = (int)this.num_CharLength.Value;
			// 含める文字種
			RCMainForm.XMLSysConfigCls.fSML_Eng = this.cb_char_SML_az.Checked;
			RCMainForm.XMLSysConfigCls.fBIG_Eng = this.cb_char_BIG_AZ.Checked;
			RCMainForm.XMLSysConfigCls.fNumber = this.cb_char_0_9.Checked;
			RCMainForm.XMLSysConfigCls.fSign = this.cb_char_Sign.Checked;
			RCMainForm.XMLSysConfigCls.fCustam = this.cb_Custam.Checked;

			// 設定を保存する
			KreisLibrary.Serialize.XMLSerialize(typeof(XMLSysConfig), RCMainForm.XMLSysConfigCls, RCMainForm.ConfigSys);
        }

        #endregion

		#region メソッド

		/// <summary>
		/// 0 以上 max 未満の偏りのない乱数を返します。
		/// </summary>
		/// <param name="rng">乱数生成器</param>
		/// <param name="max">上限 (含まない)</param>
		/// <returns>乱数</returns>
		private static int GetRandomIndex(RandomNumberGenerator rng, int max)
		{
			// max must be positive; a zero max throws DivideByZeroException in the modulo below.
			// The caller only passes a list count greater than 9.
			byte[] buf = new byte[4];
			// limit is the largest multiple of max that is not above uint.MaxValue. For max 62:
			// 4294967295 % 62 = 3, so limit = 4294967292 = 62 × 69273666, and the four values from
			// 4294967292 to 4294967295 are drawn again.
			uint limit = uint.MaxValue - (uint.MaxValue % (uint)max);
			uint value;
			do
			{
				rng.GetBytes(buf);
				// The four random bytes are read as an unsigned 32-bit value, uniform over 0 to
				// uint.MaxValue.
				value = BitConverter.ToUInt32(buf, 0);
			} while (value >= limit);
			// Below limit, each remainder from 0 to max-1 comes from exactly limit/max values, so
			// the index has no bias toward low numbers.
			return (int)(value % (uint)max);
		}

		/// <summary>
		/// 使用しているリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
		protected override void Dispose(bool disposing)
		{
			// Components are released only when disposing is true, because on the finalizer path
			// managed objects must not be touched.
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
            this.num_CharLength = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.gb_Options = new System.Windows.Forms.GroupBox();
            this.btn_config = new System.Windows.Forms.Button();
            this.cb_Custam = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cb_char_BIG_AZ = new System.Windows.Forms.CheckBox();
            this.cb_char_SML_az = new System.Windows.Forms.CheckBox();
            this.num_CharCount = new System.Windows.Forms.NumericUpDown();
            this.cb_char_0_9 = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_char_Sign = new System.Windows.Forms.CheckBox();
            this.btn_Generate = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.output = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.num_CharLength)).BeginInit();
            this.gb_Options.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_CharCount)).BeginInit();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // num_CharLength
            // 
            this.num_CharLength.Location = new System.Drawing.Point(134, 23);
            this.num_CharLength.Name = "num_CharLength";
            this.num_CharLength.Size = new System.Drawing.Size(65, 19);
            this.num_CharLength.TabIndex = 0;
            this.num_CharLength.Value = new decimal(new int[] {
            8,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(93, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "1文字列の文字数";
            // 
            // gb_Options
            // 
            this.gb_Options.Controls.Add(this.btn_config);
            this.gb_Options.Controls.Add(this.cb_Custam);
            this.gb_Options.Controls.Add(this.label3);
            this.gb_Options.Controls.Add(this.cb_char_BIG_AZ);
            this.gb_Options.Controls.Add(this.cb_char_SML_az);
            this.gb_Options.Controls.Add(this.num_CharCount);
            this.gb_Options.Controls.Add(this.cb_char_0_9);
            this.gb_Options.Controls.Add(this.label2);
            this.gb_Options.Controls.Add(this.cb_char_Sign);
            this.gb_Options.Controls.Add(this.btn_Generate);
            this.gb_Options.Controls.Add(this.num_CharLength);
            this.gb_Options.Controls.Add(this.label1);
            this.gb_Options.Location = new System.Drawing.Point(12, 12);
            this.gb_Options.Name = "gb_Options";
            this.gb_Options.Size = new System.Drawing.Size(290, 166);
            this.gb_Options.TabIndex = 2;
            this.gb_Options.TabStop = false;
            this.gb_Options.Text = "オプション";
            // 
            // btn_config
            // 
            this.btn_config.Location = new System.Drawing.Point(209, 95);
            this.btn_config.Name = "btn_config";
            this.btn_config.Size = new System.Drawing.Size(75, 23);
            this.btn_config.TabIndex = 11;
            this.btn_config.Text = "カスタム...";
            this.btn_config.UseVisualStyleBackColor = true;
            this.btn_config.Click += new System.EventHandler(this.btn_config_Click);
            // 
            // cb_Custam
            // 
            this.cb_Custam.AutoSize = true;
            this.cb_Custam.Location = new System.Drawing.Point(18, 143);
            this.cb_Custam.Name = "cb_Custam";
            this.cb_Custam.Size = new System.Drawing.Size(60, 16);
            this.cb_Custam.TabIndex = 10;
            this.cb_Custam.Text = "カスタム";
            this.cb_Custam.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 84);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(72, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "含める文字種";
            // 
            // cb_char_BIG_AZ
            // 
            this.cb_char_BIG_AZ.AutoSize = true;
            this.cb_char_BIG_AZ.Checked = true;
            this.cb_char_BIG_AZ.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_char_BIG_AZ.Location = new System.Drawing.Point(18, 99);
            this.cb_char_BIG_AZ.Name = "cb_char_BIG_AZ";
            this.cb_char_BIG_AZ.Size = new System.Drawing.Size(68, 16);
            this.cb_char_BIG_AZ.TabIndex = 2;
            this.cb_char_BIG_AZ.Text = "英字(大)";
            this.cb_char_BIG_AZ.UseVisualStyleBackColor = true;
            // 
            // cb_char_SML_az
            // 
            this.cb_char_SML_az.AutoSize = true;
            this.cb_char_SML_az.Checked = true;
            this.cb_char_SML_az.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_char_SML_az.Location = new System.Drawing.Point(111, 99);
            this.cb_char_SML_az.Name = "cb_char_SML_az";
            this.cb_char_SML_az.Size = new System.Drawing.Size(68, 16);
            this.cb_char_SML_az.TabIndex = 3;
            this.cb_char_SML_az.Text = "英字(小)";
            this.cb_char_SML_az.UseVisualStyleBackColor = true;
            // 
            // num_CharCount
            // 
            this.num_CharCount.Location = new System.Drawing.Point(134, 48);
            this.num_CharCount.Name = "num_CharCount";
            this.num_CharCount.Size = new System.Drawing.Size(65, 19);
            this.num_CharCount.TabIndex = 8;
            this.num_CharCount.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            // 
            // cb_char_0_9
            // 
            this.cb_char_0_9.AutoSize = true;
            this.cb_char_0_9.Checked = true;
            this.cb_char_0_9.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cb_char_0_9.Location = new System.Drawing.Point(18, 121);
            this.cb_char_0_9.Name = "cb_char_0_9";
            this.cb_char_0_9.Size = new System.Drawing.Size(48, 16);
            this.cb_char_0_9.TabIndex = 4;
            this.cb_char_0_9.Text = "数字";
            this.cb_char_0_9.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(82, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "何個生成するか";
            // 
            // cb_char_Sign
            // 
            this.cb_char_Sign.AutoSize = true;
            this.cb_char_Sign.Location = new System.Drawing.Point(111, 121);
            this.cb_char_Sign.Name = "cb_char_Sign";
            this.cb_char_Sign.Size = new System.Drawing.Size(48, 16);
            this.cb_char_Sign.TabIndex = 5;
            this.cb_char_Sign.Text = "記号";
            this.cb_char_Sign.UseVisualStyleBackColor = true;
            // 
            // btn_Generate
            // 
            this.btn_Generate.Location = new System.Drawing.Point(209, 137);
            this.btn_Generate.Name = "btn_Generate";
            this.btn_Generate.Size = new System.Drawing.Size(75, 23);
            this.btn_Generate.TabIndex = 6;
            this.btn_Generate.Text = "作成";
            this.btn_Generate.UseVisualStyleBackColor = true;
            this.btn_Generate.Click += new System.EventHandler(this.btn_Generate_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.output);
            this.groupBox2.Location = new System.Drawing.Point(12, 184);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(290, 208);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "出力";
            // 
            // output
            // 
            this.output.Dock = System.Windows.Forms.DockStyle.Fill;
            this.output.Location = new System.Drawing.Point(3, 15);
            this.output.Multiline = true;
            this.output.Name = "output";
            this.output.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.output.Size = new System.Drawing.Size(284, 190);
            this.output.TabIndex = 0;
            // 
            // RCMainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(314, 398);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.gb_Options);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "RCMainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "RandomChar";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RCMainForm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.num_CharLength)).EndInit();
            this.gb_Options.ResumeLayout(false);
            this.gb_Options.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.num_CharCount)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
