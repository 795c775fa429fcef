namespace PriteVio
{
    partial class Retiro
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
            this.authBox = new System.Windows.Forms.GroupBox();
            this.amountBox = new System.Windows.Forms.GroupBox();
            this.ingresar = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.retiroMonto = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.useThisAccount = new System.Windows.Forms.RadioButton();
            this.useOtherAccount = new System.Windows.Forms.RadioButton();
            this.txtUsuario = new System.Windows.Forms.TextBox();
            this.claveUsuario = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.authBox.SuspendLayout();
            this.amountBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // authBox
            // 
            this.authBox.Controls.Add(this.label3);
            this.authBox.Controls.Add(this.label2);
            this.authBox.Controls.Add(this.claveUsuario);
            this.authBox.Controls.Add(this.txtUsuario);
            this.authBox.Controls.Add(this.useOtherAccount);
            this.authBox.Controls.Add(this.useThisAccount);
            this.authBox.Location = new System.Drawing.Point(9, 13);
            this.authBox.Name = "authBox";
            this.authBox.Size = new System.Drawing.Size(417, 167);
            this.authBox.TabIndex = 0;
            this.authBox.TabStop = false;
            this.authBox.Text = "Autentificación";
            // 
            // amountBox
            // 
            this.amountBox.Controls.Add(this.label1);
            this.amountBox.Controls.Add(this.retiroMonto);
            this.amountBox.Location = new System.Drawing.Point(9, 195);
            this.amountBox.Name = "amountBox";
            this.amountBox.Size = new System.Drawing.Size(417, 98);
            this.amountBox.TabIndex = 1;
            this.amountBox.TabStop = false;
            this.amountBox.Text = "Monto en efectivo a retirar";
            // 
            // ingresar
            // 
            this.ingresar.Location = new System.Drawing.Point(318, 299);
            this.ingresar.Name = "ingresar";
            this.ingresar.Size = new System.Drawing.Size(106, 35);
            this.ingresar.TabIndex = 2;
            this.ingresar.Text = "Ingresar Retiro";
            this.ingresar.UseVisualStyleBackColor = true;
            this.ingresar.Click += new System.EventHandler(this.ingresar_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(8, 299);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(106, 35);
            this.button2.TabIndex = 3;
            this.button2.Text = "Cancelar";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // retiroMonto
            // 
            this.retiroMonto.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.retiroMonto.Location = new System.Drawing.Point(51, 31);
            this.retiroMonto.Name = "retiroMonto";
            this.retiroMonto.Size = new System.Drawing.Size(259, 38);
            this.retiroMonto.TabIndex = 0;
            this.retiroMonto.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.retiroMonto_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 26.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(8, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(37, 39);
            this.label1.TabIndex = 1;
            this.label1.Text = "$";
            // 
            // useThisAccount
            // 
            this.useThisAccount.AutoSize = true;
            this.useThisAccount.Checked = true;
            this.useThisAccount.Location = new System.Drawing.Point(15, 29);
            this.useThisAccount.Name = "useThisAccount";
            this.useThisAccount.Size = new System.Drawing.Size(241, 17);
            this.useThisAccount.TabIndex = 0;
            this.useThisAccount.TabStop = true;
            this.useThisAccount.Text = "Ingresar retiro con la cuenta de usuario activa";
            this.useThisAccount.UseVisualStyleBackColor = true;
            this.useThisAccount.CheckedChanged += new System.EventHandler(this.useThisAccount_CheckedChanged);
            // 
            // useOtherAccount
            // 
            this.useOtherAccount.AutoSize = true;
            this.useOtherAccount.Location = new System.Drawing.Point(15, 52);
            this.useOtherAccount.Name = "useOtherAccount";
            this.useOtherAccount.Size = new System.Drawing.Size(167, 17);
            this.useOtherAccount.TabIndex = 1;
            this.useOtherAccount.Text = "Ingresar retiro con otra cuenta";
            this.useOtherAccount.UseVisualStyleBackColor = true;
            this.useOtherAccount.CheckedChanged += new System.EventHandler(this.useOtherAccount_CheckedChanged);
            // 
            // txtUsuario
            // 
            this.txtUsuario.Enabled = false;
            this.txtUsuario.Location = new System.Drawing.Point(63, 84);
            this.txtUsuario.Name = "txtUsuario";
            this.txtUsuario.Size = new System.Drawing.Size(174, 20);
            this.txtUsuario.TabIndex = 2;
            // 
            // claveUsuario
            // 
            this.claveUsuario.Enabled = false;
            this.claveUsuario.Location = new System.Drawing.Point(63, 110);
            this.claveUsuario.Name = "claveUsuario";
            this.claveUsuario.PasswordChar = '*';
            this.claveUsuario.Size = new System.Drawing.Size(174, 20);
            this.claveUsuario.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 87);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(43, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Usuario";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 113);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(34, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Clave";
            // 
            // Retiro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 343);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.ingresar);
            this.Controls.Add(this.amountBox);
            this.Controls.Add(this.authBox);
            this.Name = "Retiro";
            this.Text = "Retiros";
            this.authBox.ResumeLayout(false);
            this.authBox.PerformLayout();
            this.amountBox.ResumeLayout(false);
            this.amountBox.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox authBox;
        private System.Windows.Forms.GroupBox amountBox;
        private System.Windows.Forms.Button ingresar;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox claveUsuario;
        private System.Windows.Forms.TextBox txtUsuario;
        private System.Windows.Forms.RadioButton useOtherAccount;
        private System.Windows.Forms.RadioButton useThisAccount;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox retiroMonto;
    }
}
