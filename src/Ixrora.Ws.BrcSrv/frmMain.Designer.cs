namespace Ixrora.Ws.BrcSrv
{
	partial class frmMain
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this._btn_stop = new System.Windows.Forms.Button();
			this._btn_start = new System.Windows.Forms.Button();
			this._btn_search = new System.Windows.Forms.Button();
			this._com_speed_list = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this._devices = new System.Windows.Forms.ComboBox();
			this._com_list = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this._btn_cancel = new System.Windows.Forms.Button();
			this._btn_ok = new System.Windows.Forms.Button();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this._check_show_information_baloone = new System.Windows.Forms.CheckBox();
			this._check_auto_start_scanner = new System.Windows.Forms.CheckBox();
			this._check_start_with_windows = new System.Windows.Forms.CheckBox();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this._radio_keyboard_buffer = new System.Windows.Forms.RadioButton();
			this._radio_own_window = new System.Windows.Forms.RadioButton();
			this._radio_clipboard = new System.Windows.Forms.RadioButton();
			this._radio_active_window = new System.Windows.Forms.RadioButton();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this._btn_settings = new System.Windows.Forms.Button();
			this._check_verify_eds = new System.Windows.Forms.CheckBox();
			this._code_page_list = new System.Windows.Forms.ComboBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this._test_box = new System.Windows.Forms.RichTextBox();
			this._errorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this._check_hex_string = new System.Windows.Forms.CheckBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.groupBox3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._errorProvider)).BeginInit();
			this.groupBox6.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this._btn_stop);
			this.groupBox1.Controls.Add(this._btn_start);
			this.groupBox1.Controls.Add(this._btn_search);
			this.groupBox1.Controls.Add(this._com_speed_list);
			this.groupBox1.Controls.Add(this.label2);
			this.groupBox1.Controls.Add(this._devices);
			this.groupBox1.Controls.Add(this._com_list);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Location = new System.Drawing.Point(13, 12);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(700, 120);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Параметры сканера";
			// 
			// _btn_stop
			// 
			this._btn_stop.Enabled = false;
			this._btn_stop.Image = global::Ixrora.Ws.BrcSrv.Properties.Resources.stop;
			this._btn_stop.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btn_stop.Location = new System.Drawing.Point(542, 65);
			this._btn_stop.Name = "_btn_stop";
			this._btn_stop.Size = new System.Drawing.Size(150, 43);
			this._btn_stop.TabIndex = 4;
			this._btn_stop.Text = "Остановить";
			this._btn_stop.UseVisualStyleBackColor = true;
			this._btn_stop.Click += new System.EventHandler(this.OnButton_Stop_Click);
			// 
			// _btn_start
			// 
			this._btn_start.Enabled = false;
			this._btn_start.Image = global::Ixrora.Ws.BrcSrv.Properties.Resources.start;
			this._btn_start.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btn_start.Location = new System.Drawing.Point(542, 13);
			this._btn_start.Name = "_btn_start";
			this._btn_start.Size = new System.Drawing.Size(150, 46);
			this._btn_start.TabIndex = 4;
			this._btn_start.Text = "Запустить";
			this._btn_start.UseVisualStyleBackColor = true;
			this._btn_start.Click += new System.EventHandler(this.OnButton_Start_Click);
			// 
			// _btn_search
			// 
			this._btn_search.Image = global::Ixrora.Ws.BrcSrv.Properties.Resources.search;
			this._btn_search.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btn_search.Location = new System.Drawing.Point(271, 21);
			this._btn_search.Name = "_btn_search";
			this._btn_search.Size = new System.Drawing.Size(150, 78);
			this._btn_search.TabIndex = 3;
			this._btn_search.Text = "Настройки";
			this._btn_search.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this._btn_search.UseVisualStyleBackColor = true;
			this._btn_search.Click += new System.EventHandler(this.OnButton_DeviceSettings_Click);
			// 
			// _com_speed_list
			// 
			this._com_speed_list.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
			this._com_speed_list.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this._com_speed_list.FormattingEnabled = true;
			this._errorProvider.SetIconPadding(this._com_speed_list, -40);
			this._com_speed_list.Location = new System.Drawing.Point(81, 78);
			this._com_speed_list.Name = "_com_speed_list";
			this._com_speed_list.Size = new System.Drawing.Size(184, 21);
			this._com_speed_list.TabIndex = 2;
			this._com_speed_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			this._com_speed_list.TextChanged += new System.EventHandler(this.OnComPortSpeed_TextChanged);
			this._com_speed_list.Validating += new System.ComponentModel.CancelEventHandler(this.OnComPortSpeed_Validating);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(8, 81);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(55, 13);
			this.label2.TabIndex = 0;
			this.label2.Text = "Скорость";
			// 
			// _devices
			// 
			this._devices.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._devices.FormattingEnabled = true;
			this._devices.Location = new System.Drawing.Point(81, 21);
			this._devices.Name = "_devices";
			this._devices.Size = new System.Drawing.Size(184, 21);
			this._devices.TabIndex = 1;
			this._devices.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			// 
			// _com_list
			// 
			this._com_list.FormattingEnabled = true;
			this._errorProvider.SetIconPadding(this._com_list, -40);
			this._com_list.Location = new System.Drawing.Point(81, 51);
			this._com_list.Name = "_com_list";
			this._com_list.Size = new System.Drawing.Size(184, 21);
			this._com_list.TabIndex = 1;
			this._com_list.DropDown += new System.EventHandler(this.OnCOMList_DropDown);
			this._com_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			this._com_list.TextChanged += new System.EventHandler(this.OnComPort_TextChanged);
			this._com_list.Validating += new System.ComponentModel.CancelEventHandler(this.OnComPort_Validating);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(8, 24);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(67, 13);
			this.label4.TabIndex = 0;
			this.label4.Text = "Устройство";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 54);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(31, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "COM";
			// 
			// _btn_cancel
			// 
			this._btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btn_cancel.Location = new System.Drawing.Point(638, 440);
			this._btn_cancel.Name = "_btn_cancel";
			this._btn_cancel.Size = new System.Drawing.Size(75, 23);
			this._btn_cancel.TabIndex = 9;
			this._btn_cancel.Text = "&Отмена";
			this._btn_cancel.UseVisualStyleBackColor = true;
			this._btn_cancel.Click += new System.EventHandler(this.OnButton_Click);
			// 
			// _btn_ok
			// 
			this._btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btn_ok.Location = new System.Drawing.Point(557, 440);
			this._btn_ok.Name = "_btn_ok";
			this._btn_ok.Size = new System.Drawing.Size(75, 23);
			this._btn_ok.TabIndex = 8;
			this._btn_ok.Text = "&ОК";
			this._btn_ok.UseVisualStyleBackColor = true;
			this._btn_ok.Click += new System.EventHandler(this.OnButton_Click);
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this._check_show_information_baloone);
			this.groupBox2.Controls.Add(this._check_auto_start_scanner);
			this.groupBox2.Controls.Add(this._check_start_with_windows);
			this.groupBox2.Location = new System.Drawing.Point(13, 139);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(195, 118);
			this.groupBox2.TabIndex = 2;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Параметры сервиса";
			// 
			// _check_show_information_baloone
			// 
			this._check_show_information_baloone.Location = new System.Drawing.Point(5, 56);
			this._check_show_information_baloone.Name = "_check_show_information_baloone";
			this._check_show_information_baloone.Size = new System.Drawing.Size(175, 45);
			this._check_show_information_baloone.TabIndex = 8;
			this._check_show_information_baloone.Text = "Отображать всплывающие информационные сообщения";
			this._check_show_information_baloone.UseVisualStyleBackColor = true;
			this._check_show_information_baloone.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// _check_auto_start_scanner
			// 
			this._check_auto_start_scanner.AutoSize = true;
			this._check_auto_start_scanner.Location = new System.Drawing.Point(5, 40);
			this._check_auto_start_scanner.Name = "_check_auto_start_scanner";
			this._check_auto_start_scanner.Size = new System.Drawing.Size(185, 17);
			this._check_auto_start_scanner.TabIndex = 6;
			this._check_auto_start_scanner.Text = "Авто запуск чтение со сканера";
			this._check_auto_start_scanner.UseVisualStyleBackColor = true;
			this._check_auto_start_scanner.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// _check_start_with_windows
			// 
			this._check_start_with_windows.AutoSize = true;
			this._check_start_with_windows.Location = new System.Drawing.Point(5, 17);
			this._check_start_with_windows.Name = "_check_start_with_windows";
			this._check_start_with_windows.Size = new System.Drawing.Size(175, 17);
			this._check_start_with_windows.TabIndex = 5;
			this._check_start_with_windows.Text = "Запускать вместе с Windows";
			this._check_start_with_windows.UseVisualStyleBackColor = true;
			this._check_start_with_windows.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this._radio_keyboard_buffer);
			this.groupBox4.Controls.Add(this._radio_own_window);
			this.groupBox4.Controls.Add(this._radio_clipboard);
			this.groupBox4.Controls.Add(this._radio_active_window);
			this.groupBox4.Location = new System.Drawing.Point(214, 139);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(166, 118);
			this.groupBox4.TabIndex = 7;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Отображение результата";
			// 
			// _radio_keyboard_buffer
			// 
			this._radio_keyboard_buffer.AutoSize = true;
			this._radio_keyboard_buffer.Location = new System.Drawing.Point(23, 85);
			this._radio_keyboard_buffer.Name = "_radio_keyboard_buffer";
			this._radio_keyboard_buffer.Size = new System.Drawing.Size(120, 17);
			this._radio_keyboard_buffer.TabIndex = 0;
			this._radio_keyboard_buffer.TabStop = true;
			this._radio_keyboard_buffer.Text = "Буфер клавиатуры";
			this._radio_keyboard_buffer.UseVisualStyleBackColor = true;
			this._radio_keyboard_buffer.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// _radio_own_window
			// 
			this._radio_own_window.AutoSize = true;
			this._radio_own_window.Location = new System.Drawing.Point(23, 62);
			this._radio_own_window.Name = "_radio_own_window";
			this._radio_own_window.Size = new System.Drawing.Size(118, 17);
			this._radio_own_window.TabIndex = 0;
			this._radio_own_window.TabStop = true;
			this._radio_own_window.Text = "Собственное окно";
			this._radio_own_window.UseVisualStyleBackColor = true;
			this._radio_own_window.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// _radio_clipboard
			// 
			this._radio_clipboard.AutoSize = true;
			this._radio_clipboard.Location = new System.Drawing.Point(23, 39);
			this._radio_clipboard.Name = "_radio_clipboard";
			this._radio_clipboard.Size = new System.Drawing.Size(98, 17);
			this._radio_clipboard.TabIndex = 0;
			this._radio_clipboard.TabStop = true;
			this._radio_clipboard.Text = "Буфер обмена";
			this._radio_clipboard.UseVisualStyleBackColor = true;
			this._radio_clipboard.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// _radio_active_window
			// 
			this._radio_active_window.AutoSize = true;
			this._radio_active_window.Checked = true;
			this._radio_active_window.Location = new System.Drawing.Point(23, 16);
			this._radio_active_window.Name = "_radio_active_window";
			this._radio_active_window.Size = new System.Drawing.Size(100, 17);
			this._radio_active_window.TabIndex = 0;
			this._radio_active_window.TabStop = true;
			this._radio_active_window.Text = "Активное окно";
			this._radio_active_window.UseVisualStyleBackColor = true;
			this._radio_active_window.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this._btn_settings);
			this.groupBox5.Controls.Add(this._check_verify_eds);
			this.groupBox5.Location = new System.Drawing.Point(593, 139);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(120, 118);
			this.groupBox5.TabIndex = 3;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Полис ОМС";
			// 
			// _btn_settings
			// 
			this._btn_settings.Image = global::Ixrora.Ws.BrcSrv.Properties.Resources.Properties;
			this._btn_settings.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this._btn_settings.Location = new System.Drawing.Point(7, 40);
			this._btn_settings.Name = "_btn_settings";
			this._btn_settings.Size = new System.Drawing.Size(105, 27);
			this._btn_settings.TabIndex = 1;
			this._btn_settings.Text = "Настройка";
			this._btn_settings.UseVisualStyleBackColor = true;
			this._btn_settings.Click += new System.EventHandler(this.OnButton_EDSSettings_Click);
			// 
			// _check_verify_eds
			// 
			this._check_verify_eds.AutoSize = true;
			this._check_verify_eds.Location = new System.Drawing.Point(7, 17);
			this._check_verify_eds.Name = "_check_verify_eds";
			this._check_verify_eds.Size = new System.Drawing.Size(102, 17);
			this._check_verify_eds.TabIndex = 0;
			this._check_verify_eds.Text = "Проверка ЭЦП";
			this._check_verify_eds.UseVisualStyleBackColor = true;
			this._check_verify_eds.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// _code_page_list
			// 
			this._code_page_list.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this._code_page_list.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
			this._code_page_list.FormattingEnabled = true;
			this._code_page_list.Location = new System.Drawing.Point(6, 19);
			this._code_page_list.Name = "_code_page_list";
			this._code_page_list.Size = new System.Drawing.Size(188, 21);
			this._code_page_list.TabIndex = 2;
			this._code_page_list.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this._test_box);
			this.groupBox3.Location = new System.Drawing.Point(13, 263);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(700, 171);
			this.groupBox3.TabIndex = 3;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Содержимое штрих-кода";
			// 
			// _test_box
			// 
			this._test_box.Font = new System.Drawing.Font("Courier New", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this._test_box.HideSelection = false;
			this._test_box.Location = new System.Drawing.Point(7, 19);
			this._test_box.Name = "_test_box";
			this._test_box.ReadOnly = true;
			this._test_box.Size = new System.Drawing.Size(682, 146);
			this._test_box.TabIndex = 7;
			this._test_box.Text = "";
			// 
			// _errorProvider
			// 
			this._errorProvider.ContainerControl = this;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this._check_hex_string);
			this.groupBox6.Controls.Add(this._code_page_list);
			this.groupBox6.Location = new System.Drawing.Point(387, 138);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(200, 119);
			this.groupBox6.TabIndex = 10;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Кодировка";
			// 
			// _check_hex_string
			// 
			this._check_hex_string.Location = new System.Drawing.Point(7, 47);
			this._check_hex_string.Name = "_check_hex_string";
			this._check_hex_string.Size = new System.Drawing.Size(187, 31);
			this._check_hex_string.TabIndex = 3;
			this._check_hex_string.Text = "Кодировать значение штрих-кода как HEX-STRING";
			this._check_hex_string.UseVisualStyleBackColor = true;
			this._check_hex_string.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// frmMain
			// 
			this.AcceptButton = this._btn_ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btn_cancel;
			this.ClientSize = new System.Drawing.Size(726, 475);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this._btn_ok);
			this.Controls.Add(this._btn_cancel);
			this.Controls.Add(this.groupBox1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "frmMain";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Настройка сервиса работы со сканером штрих-кода";
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			this.groupBox4.ResumeLayout(false);
			this.groupBox4.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.groupBox5.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this._errorProvider)).EndInit();
			this.groupBox6.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.ComboBox _com_speed_list;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox _com_list;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button _btn_cancel;
		private System.Windows.Forms.Button _btn_ok;
		private System.Windows.Forms.Button _btn_search;
		private System.Windows.Forms.Button _btn_start;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.CheckBox _check_start_with_windows;
		private System.Windows.Forms.CheckBox _check_auto_start_scanner;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.RichTextBox _test_box;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.RadioButton _radio_own_window;
		private System.Windows.Forms.RadioButton _radio_clipboard;
		private System.Windows.Forms.RadioButton _radio_active_window;
		private System.Windows.Forms.ComboBox _code_page_list;
		private System.Windows.Forms.RadioButton _radio_keyboard_buffer;
		private System.Windows.Forms.Button _btn_stop;
		private System.Windows.Forms.ComboBox _devices;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.ErrorProvider _errorProvider;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.CheckBox _check_verify_eds;
		private System.Windows.Forms.Button _btn_settings;
		private System.Windows.Forms.CheckBox _check_show_information_baloone;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.CheckBox _check_hex_string;
	}
}
