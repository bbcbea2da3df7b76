namespace Ixrora.Ws.BrcSrv
{
	partial class frmEDS
	{
		private void InitializeComponent()
		{
			this._list = new System.Windows.Forms.ListBox();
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
			// _btn_add
			// 
			this._btn_add.Location = new System.Drawing.Point(197, 152);
			this._btn_add.Name = "_btn_add";
			this._btn_add.Size = new System.Drawing.Size(75, 23);
			this._btn_add.TabIndex = 2;
			this._btn_add.Text = "Добавить";
			this._btn_add.Click += new System.EventHandler(this.OnButton_Add_Click);
			// 
			// _btn_remove
			// 
			this._btn_remove.Location = new System.Drawing.Point(116, 152);
			this._btn_remove.Name = "_btn_remove";
			this._btn_remove.Size = new System.Drawing.Size(75, 23);
			this._btn_remove.TabIndex = 3;
			this._btn_remove.Text = "Удалить";
			this._btn_remove.Click += new System.EventHandler(this.OnButton_Remove_Click);
			// 
			// _btn_ok
			// 
			this._btn_ok.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btn_ok.Location = new System.Drawing.Point(116, 185);
			this._btn_ok.Name = "_btn_ok";
			this._btn_ok.Size = new System.Drawing.Size(75, 23);
			this._btn_ok.TabIndex = 4;
			this._btn_ok.Text = "&ОК";
			// 
			// _btn_cancel
			// 
			this._btn_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btn_cancel.Location = new System.Drawing.Point(197, 185);
			this._btn_cancel.Name = "_btn_cancel";
			this._btn_cancel.Size = new System.Drawing.Size(75, 23);
			this._btn_cancel.TabIndex = 5;
			this._btn_cancel.Text = "&Отмена";
			// 
			// frmEDS
			// 
			this.AcceptButton = this._btn_ok;
			this.CancelButton = this._btn_cancel;
			this.ClientSize = new System.Drawing.Size(284, 220);
			this.Controls.Add(this._list);
			this.Controls.Add(this._btn_add);
			this.Controls.Add(this._btn_remove);
			this.Controls.Add(this._btn_ok);
			this.Controls.Add(this._btn_cancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmEDS";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Сертификаты ЭЦП";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.ListBox _list;
		private System.Windows.Forms.Button _btn_add;
		private System.Windows.Forms.Button _btn_remove;
		private System.Windows.Forms.Button _btn_ok;
		private System.Windows.Forms.Button _btn_cancel;
	}
}
