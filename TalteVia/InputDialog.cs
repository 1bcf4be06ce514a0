/*
 * Prompts for one line of text: setLabel and setDefaultText fill the label and box before showing,
 * and getResult reads the box afterwards. Enter presses OK and Escape presses Cancel, which set
 * the dialog result.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace TalteVia
{
	public class InputDialog : Form
	{
		private Label label1;
		private Button button1;
		private Button button2;
		private TextBox textBox1;
		private Container components;

		public InputDialog()
		{
			InitializeComponent();
		}

		public void setLabel(string strLabel)
		{
			label1.Text = strLabel;
		}

		public void setDefaultText(string strText)
		{
			textBox1.Text = strText;
		}

		public string getResult()
		{
			return textBox1.Text;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new Label();
			this.button1 = new Button();
			this.button2 = new Button();
			this.textBox1 = new TextBox();
			this.SuspendLayout();

			this.label1.AutoSize = true;
			this.label1.Location = new Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new Size(35, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";

			this.button1.DialogResult = DialogResult.OK;
			this.button1.Location = new Point(240, 50);
			this.button1.Name = "button1";
			this.button1.Size = new Size(75, 23);
			this.button1.TabIndex = 1;
			this.button1.Text = "OK";
			this.button1.UseVisualStyleBackColor = true;

			this.button2.DialogResult = DialogResult.Cancel;
			this.button2.Location = new Point(321, 50);
			this.button2.Name = "button2";
			this.button2.Size = new Size(75, 23);
			this.button2.TabIndex = 2;
			this.button2.Text = "Cancel";
			this.button2.UseVisualStyleBackColor = true;

			this.textBox1.Location = new Point(14, 25);
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new Size(382, 19);
			this.textBox1.TabIndex = 3;

			this.AcceptButton = this.button1;
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.CancelButton = this.button2;
			this.ClientSize = new Size(402, 85);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.button2);
			this.Controls.Add(this.button1);
			this.Controls.Add(this.label1);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Name = "InputDialog";
			this.Text = "InputDialog";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
