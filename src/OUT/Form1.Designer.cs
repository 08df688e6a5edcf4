namespace GenericHIDSimpleDemo
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;

    public partial class Form1 : Form
    {
        private Button Connect_btn;
        private Button ToggleLED_btn;
        private Button GetPushbuttonState_btn;
        private Label StateLabel;
        private Button button1;
        private Timer timer1;
        private IContainer components;

        public Form1()
        {
            bool fCallDispose = false;
            try
            {
                this.InitializeComponent();
                this.myInit();
                fCallDispose = true;
            }
            finally
            {
                if (!fCallDispose)
                {
                    base.Dispose(true);
                }
            }
        }

        private void DisposeComponents()
        {
            if (this.components != null)
            {
                this.components.Dispose();
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            StreamReader iniFile = null;
            string buf1 = null;
            string buf2 = null;
            try
            {
                iniFile = new StreamReader("./iousb.ini");
                buf1 = iniFile.ReadLine();
                buf2 = iniFile.ReadLine();
                iniFile.Close();
                this.Location = new Point(int.Parse(buf1), int.Parse(buf2));
            }
            catch (Exception)
            {
                this.Location = new Point(100, 100);
            }
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager;
            this.components = new Container();
            manager = new ComponentResourceManager(typeof(Form1));
            this.Connect_btn = new Button();
            this.ToggleLED_btn = new Button();
            this.GetPushbuttonState_btn = new Button();
            this.StateLabel = new Label();
            this.button1 = new Button();
            this.timer1 = new Timer(this.components);
            this.SuspendLayout();
            this.Connect_btn.Font = new Font("MS UI Gothic", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.Connect_btn.Location = new Point(4, 15);
            this.Connect_btn.Margin = new Padding(4);
            this.Connect_btn.Name = "Connect_btn";
            this.Connect_btn.Size = new Size(0xe7, 56);
            this.Connect_btn.TabIndex = 0;
            this.Connect_btn.Text = "1秒\x3000Alt+&1";
            this.Connect_btn.UseVisualStyleBackColor = true;
            this.Connect_btn.Click += new EventHandler(this.Connect_btn_Click);
            this.ToggleLED_btn.Font = new Font("MS UI Gothic", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.ToggleLED_btn.Location = new Point(4, 0x4f);
            this.ToggleLED_btn.Margin = new Padding(4);
            this.ToggleLED_btn.Name = "ToggleLED_btn";
            this.ToggleLED_btn.Size = new Size(0xe7, 56);
            this.ToggleLED_btn.TabIndex = 1;
            this.ToggleLED_btn.Text = "5秒\x3000Alt+&5";
            this.ToggleLED_btn.UseVisualStyleBackColor = true;
            this.ToggleLED_btn.Click += new EventHandler(this.ToggleLED_btn_Click);
            this.GetPushbuttonState_btn.Font = new Font("MS UI Gothic", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.GetPushbuttonState_btn.Location = new Point(4, 0x8e);
            this.GetPushbuttonState_btn.Margin = new Padding(4);
            this.GetPushbuttonState_btn.Name = "GetPushbuttonState_btn";
            this.GetPushbuttonState_btn.Size = new Size(0xe7, 56);
            this.GetPushbuttonState_btn.TabIndex = 2;
            this.GetPushbuttonState_btn.Text = "連続\x3000Alt+&9";
            this.GetPushbuttonState_btn.UseVisualStyleBackColor = true;
            this.GetPushbuttonState_btn.Click += new EventHandler(this.GetPushbuttonState_btn_Click);
            this.StateLabel.AutoSize = true;
            this.StateLabel.Enabled = false;
            this.StateLabel.Font = new Font("MS UI Gothic", 9f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.StateLabel.ForeColor = Color.Gray;
            this.StateLabel.Location = new Point(0x10, 0x10d);
            this.StateLabel.Margin = new Padding(4, 0, 4, 0);
            this.StateLabel.Name = "StateLabel";
            this.StateLabel.Size = new Size(0x43, 15);
            this.StateLabel.TabIndex = 3;
            this.StateLabel.Text = "状態表示";
            this.button1.DialogResult = DialogResult.Abort;
            this.button1.Font = new Font("MS UI Gothic", 12f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.button1.Location = new Point(4, 0xce);
            this.button1.Margin = new Padding(4);
            this.button1.Name = "button1";
            this.button1.Size = new Size(0xe7, 56);
            this.button1.TabIndex = 4;
            this.button1.Text = "終 了\x3000Alt+&E";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new EventHandler(this.button1_Click);
            this.timer1.Interval = 500;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            this.AutoScaleDimensions = new SizeF(8f, 15f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.LightGray;
            this.ClientSize = new Size(0xf1, 0x127);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.StateLabel);
            this.Controls.Add(this.GetPushbuttonState_btn);
            this.Controls.Add(this.ToggleLED_btn);
            this.Controls.Add(this.Connect_btn);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Icon = (Icon) manager.GetObject("$this.Icon");
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.Manual;
            this.Text = "出力操作";
            this.Load += new EventHandler(this.Form1_Load);
            this.FormClosing += new FormClosingEventHandler(this.Form1_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void label1_Click(object sender, EventArgs e)
        {
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            this.myInit();
        }

        private static bool MatchFound = false;
    }
}
