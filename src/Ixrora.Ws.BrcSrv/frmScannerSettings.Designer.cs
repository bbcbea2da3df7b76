namespace Ixrora.Ws.BrcSrv
{
	partial class frmScannerSettings
	{
		private void InitializeComponent()
		{
			this._list = new System.Windows.Forms.ListBox();
			this._name = new System.Windows.Forms.TextBox();
			this._btn_add = new System.Windows.Forms.Button();
			this._btn_remove = new System.Windows.Forms.Button();
			this._btn_ok = new System.Windows.Forms.Button();
			this._btn_cancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// _list
			// 
			this._list.Location = new System.Drawing.Point(12, 12);
			this._list.Name = "_list";
			this._list.Size = new System.Drawing.Size(260, 134);
			this._list.TabIndex = 0;
			// 
			// _name
			// 
			this._name.Location = new System.Drawing.Point(12, 152);
			this._name.Name = "_name";
			this._name.Size = new System.Drawing.Size(179, 20);
			this._name.TabIndex = 1;
			// 
			// _btn_add
			// 
			this._btn_add.Location = new System.Drawing.Point(197, 150);
			this._btn_add.Name = "_btn_add";
			this._btn_add.Size = new System.Drawing.Size(75, 23);
			this._btn_add.TabIndex = 2;
			this._btn_add.Text = "Добавить";
			this._btn_add.Click += new System.EventHandler(this.OnButton_Add_Click);
			// 
			// _btn_remove
			// 
			this._btn_remove.Location = new System.Drawing.Point(197, 179);
			this._btn_remove.Name = "_btn_remove";
			this._btn_remove.Size = new System.Drawing.Size(75, 23);
			this._btn_remove.TabIndex = 3;
			this._btn_remove.Text = "Удалить";
			this._btn_remove.Click += new System.EventHandler(this.OnButton_Remove_Click);
			// 
			// _btn_ok
			// 
			this._btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btn_ok.Location = new System.Drawing.Point(116, 214);
			this._btn_ok.Name = "_btn_ok";
			this._btn_ok.Size = new System.Drawing.Size(75, 23);
			this._btn_ok.TabIndex = 4;
			this._btn_ok.Text = "&ОК";
			// 
			// _btn_cancel
			// 
			this._btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btn_cancel.Location = new System.Drawing.Point(197, 214);
			this._btn_cancel.Name = "_btn_cancel";
			this._btn_cancel.Size = new System.Drawing.Size(75, 23);
			this._btn_cancel.TabIndex = 5;
			this._btn_cancel.Text = "&Отмена";
			// 
			// frmScannerSettings
			// 
			this.AcceptButton = this._btn_ok;
			this.CancelButton = this._btn_cancel;
			this.ClientSize = new System.Drawing.Size(284, 249);
			this.Controls.Add(this._list);
			this.Controls.Add(this._name);
			this.Controls.Add(this._btn_add);
			this.Controls.Add(this._btn_remove);
			this.Controls.Add(this._btn_ok);
			this.Controls.Add(this._btn_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmScannerSettings";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Устройства";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ListBox _list;
		private System.Windows.Forms.TextBox _name;
		private System.Windows.Forms.Button _btn_add;
		private System.Windows.Forms.Button _btn_remove;
		private System.Windows.Forms.Button _btn_ok;
		private System.Windows.Forms.Button _btn_cancel;
	}
}
