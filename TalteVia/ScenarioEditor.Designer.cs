namespace TalteVia {
    partial class ScenarioEditor {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public void setupTitle()
        {
            this.Text = GStaticData.staticData.getScenarioFilePath();
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.buttonScenarioChangeID = new System.Windows.Forms.Button();
            this.buttonScenarioDelete = new System.Windows.Forms.Button();
            this.buttonScenarioInsert = new System.Windows.Forms.Button();
            this.textBoxID = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.listBoxScenarios = new System.Windows.Forms.ListBox();
            this.label3 = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.buttonItemAdd = new System.Windows.Forms.Button();
            this.buttonItemDown = new System.Windows.Forms.Button();
            this.buttonItemInsert = new System.Windows.Forms.Button();
            this.buttonItemUp = new System.Windows.Forms.Button();
            this.buttonItemDelete = new System.Windows.Forms.Button();
            this.listBoxItem = new System.Windows.Forms.ListBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.buttonChange = new System.Windows.Forms.Button();
            this.buttonRevert = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label8 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.groupBoxText = new System.Windows.Forms.GroupBox();
            this.labelOpt9 = new System.Windows.Forms.Label();
            this.textBoxOpt9 = new System.Windows.Forms.TextBox();
            this.labelOpt8 = new System.Windows.Forms.Label();
            this.textBoxOpt8 = new System.Windows.Forms.TextBox();
            this.labelOpt7 = new System.Windows.Forms.Label();
            this.textBoxOpt7 = new System.Windows.Forms.TextBox();
            this.labelOpt6 = new System.Windows.Forms.Label();
            this.textBoxOpt6 = new System.Windows.Forms.TextBox();
            this.labelOpt5 = new System.Windows.Forms.Label();
            this.textBoxOpt5 = new System.Windows.Forms.TextBox();
            this.labelOpt4 = new System.Windows.Forms.Label();
            this.textBoxOpt4 = new System.Windows.Forms.TextBox();
            this.labelOpt3 = new System.Windows.Forms.Label();
            this.textBoxOpt3 = new System.Windows.Forms.TextBox();
            this.labelOpt2 = new System.Windows.Forms.Label();
            this.textBoxOpt2 = new System.Windows.Forms.TextBox();
            this.labelOpt1 = new System.Windows.Forms.Label();
            this.textBoxOpt1 = new System.Windows.Forms.TextBox();
            this.textBoxMessages = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.buttonFromLine = new System.Windows.Forms.Button();
            this.textBoxLine = new System.Windows.Forms.TextBox();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.groupBoxText.SuspendLayout();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel3);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(820, 471);
            this.splitContainer1.SplitterDistance = 167;
            this.splitContainer1.TabIndex = 0;
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.panel4, 0, 1);
            this.tableLayoutPanel3.Controls.Add(this.listBoxScenarios, 0, 2);
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel3.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 3;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(167, 471);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.buttonScenarioChangeID);
            this.panel4.Controls.Add(this.buttonScenarioDelete);
            this.panel4.Controls.Add(this.buttonScenarioInsert);
            this.panel4.Controls.Add(this.textBoxID);
            this.panel4.Controls.Add(this.label1);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel4.Location = new System.Drawing.Point(3, 23);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(161, 92);
            this.panel4.TabIndex = 1;
            // 
            // buttonScenarioChangeID
            // 
            this.buttonScenarioChangeID.Location = new System.Drawing.Point(82, 32);
            this.buttonScenarioChangeID.Name = "buttonScenarioChangeID";
            this.buttonScenarioChangeID.Size = new System.Drawing.Size(75, 23);
            this.buttonScenarioChangeID.TabIndex = 5;
            this.buttonScenarioChangeID.Text = "Change ID";
            this.buttonScenarioChangeID.UseVisualStyleBackColor = true;
            this.buttonScenarioChangeID.Click += new System.EventHandler(this.buttonScenarioChangeID_Click);
            // 
            // buttonScenarioDelete
            // 
            this.buttonScenarioDelete.Location = new System.Drawing.Point(82, 3);
            this.buttonScenarioDelete.Name = "buttonScenarioDelete";
            this.buttonScenarioDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonScenarioDelete.TabIndex = 2;
            this.buttonScenarioDelete.Text = "Delete";
            this.buttonScenarioDelete.UseVisualStyleBackColor = true;
            this.buttonScenarioDelete.Click += new System.EventHandler(this.buttonScenarioDelete_Click);
            // 
            // buttonScenarioInsert
            // 
            this.buttonScenarioInsert.Location = new System.Drawing.Point(3, 3);
            this.buttonScenarioInsert.Name = "buttonScenarioInsert";
            this.buttonScenarioInsert.Size = new System.Drawing.Size(75, 23);
            this.buttonScenarioInsert.TabIndex = 1;
            this.buttonScenarioInsert.Text = "Insert";
            this.buttonScenarioInsert.UseVisualStyleBackColor = true;
            this.buttonScenarioInsert.Click += new System.EventHandler(this.buttonScenarioInsert_Click);
            // 
            // textBoxID
            // 
            this.textBoxID.Location = new System.Drawing.Point(33, 61);
            this.textBoxID.Name = "textBoxID";
            this.textBoxID.Size = new System.Drawing.Size(68, 19);
            this.textBoxID.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "ID:";
            // 
            // listBoxScenarios
            // 
            this.listBoxScenarios.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxScenarios.FormattingEnabled = true;
            this.listBoxScenarios.ItemHeight = 12;
            this.listBoxScenarios.Location = new System.Drawing.Point(3, 121);
            this.listBoxScenarios.Name = "listBoxScenarios";
            this.listBoxScenarios.ScrollAlwaysVisible = true;
            this.listBoxScenarios.Size = new System.Drawing.Size(161, 340);
            this.listBoxScenarios.TabIndex = 0;
            this.listBoxScenarios.SelectedIndexChanged += new System.EventHandler(this.listBoxScenarios_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label3.Location = new System.Drawing.Point(3, 8);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(161, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "Scenarios";
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.tableLayoutPanel2);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer2.Size = new System.Drawing.Size(649, 471);
            this.splitContainer2.SplitterDistance = 165;
            this.splitContainer2.TabIndex = 1;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel5, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.listBoxItem, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 3;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(165, 471);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label4.Location = new System.Drawing.Point(3, 8);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(159, 12);
            this.label4.TabIndex = 0;
            this.label4.Text = "Items";
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.buttonItemAdd);
            this.panel5.Controls.Add(this.buttonItemDown);
            this.panel5.Controls.Add(this.buttonItemInsert);
            this.panel5.Controls.Add(this.buttonItemUp);
            this.panel5.Controls.Add(this.buttonItemDelete);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel5.Location = new System.Drawing.Point(3, 23);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(159, 92);
            this.panel5.TabIndex = 1;
            // 
            // buttonItemAdd
            // 
            this.buttonItemAdd.Location = new System.Drawing.Point(3, 61);
            this.buttonItemAdd.Name = "buttonItemAdd";
            this.buttonItemAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonItemAdd.TabIndex = 10;
            this.buttonItemAdd.Text = "Add";
            this.buttonItemAdd.UseVisualStyleBackColor = true;
            this.buttonItemAdd.Click += new System.EventHandler(this.buttonItemAdd_Click);
            // 
            // buttonItemDown
            // 
            this.buttonItemDown.Location = new System.Drawing.Point(82, 32);
            this.buttonItemDown.Name = "buttonItemDown";
            this.buttonItemDown.Size = new System.Drawing.Size(75, 23);
            this.buttonItemDown.TabIndex = 8;
            this.buttonItemDown.Text = "Down";
            this.buttonItemDown.UseVisualStyleBackColor = true;
            this.buttonItemDown.Click += new System.EventHandler(this.buttonItemDown_Click);
            // 
            // buttonItemInsert
            // 
            this.buttonItemInsert.Location = new System.Drawing.Point(3, 3);
            this.buttonItemInsert.Name = "buttonItemInsert";
            this.buttonItemInsert.Size = new System.Drawing.Size(75, 23);
            this.buttonItemInsert.TabIndex = 5;
            this.buttonItemInsert.Text = "Insert";
            this.buttonItemInsert.UseVisualStyleBackColor = true;
            this.buttonItemInsert.Click += new System.EventHandler(this.buttonItemInsert_Click);
            // 
            // buttonItemUp
            // 
            this.buttonItemUp.Location = new System.Drawing.Point(3, 32);
            this.buttonItemUp.Name = "buttonItemUp";
            this.buttonItemUp.Size = new System.Drawing.Size(75, 23);
            this.buttonItemUp.TabIndex = 7;
            this.buttonItemUp.Text = "Up";
            this.buttonItemUp.UseVisualStyleBackColor = true;
            this.buttonItemUp.Click += new System.EventHandler(this.buttonItemUp_Click);
            // 
            // buttonItemDelete
            // 
            this.buttonItemDelete.Location = new System.Drawing.Point(82, 3);
            this.buttonItemDelete.Name = "buttonItemDelete";
            this.buttonItemDelete.Size = new System.Drawing.Size(75, 23);
            this.buttonItemDelete.TabIndex = 6;
            this.buttonItemDelete.Text = "Delete";
            this.buttonItemDelete.UseVisualStyleBackColor = true;
            this.buttonItemDelete.Click += new System.EventHandler(this.buttonItemDelete_Click);
            // 
            // listBoxItem
            // 
            this.listBoxItem.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBoxItem.FormattingEnabled = true;
            this.listBoxItem.ItemHeight = 12;
            this.listBoxItem.Location = new System.Drawing.Point(3, 121);
            this.listBoxItem.Name = "listBoxItem";
            this.listBoxItem.Size = new System.Drawing.Size(159, 340);
            this.listBoxItem.TabIndex = 2;
            this.listBoxItem.SelectedIndexChanged += new System.EventHandler(this.listBoxItem_SelectedIndexChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.pictureBox1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.textBoxMessages, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.textBoxLine, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 182F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(480, 471);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(3, 292);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(128, 128);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Paint += new System.Windows.Forms.PaintEventHandler(this.pictureBox1_Paint);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.buttonChange);
            this.panel1.Controls.Add(this.buttonRevert);
            this.panel1.Controls.Add(this.buttonSave);
            this.panel1.Controls.Add(this.comboBox1);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 37);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(129, 249);
            this.panel1.TabIndex = 1;
            // 
            // buttonChange
            // 
            this.buttonChange.Location = new System.Drawing.Point(7, 145);
            this.buttonChange.Name = "buttonChange";
            this.buttonChange.Size = new System.Drawing.Size(104, 38);
            this.buttonChange.TabIndex = 6;
            this.buttonChange.Text = "Change Event-Pack";
            this.buttonChange.UseVisualStyleBackColor = true;
            this.buttonChange.Click += new System.EventHandler(this.buttonChange_Click);
            // 
            // buttonRevert
            // 
            this.buttonRevert.Location = new System.Drawing.Point(5, 109);
            this.buttonRevert.Name = "buttonRevert";
            this.buttonRevert.Size = new System.Drawing.Size(75, 23);
            this.buttonRevert.TabIndex = 5;
            this.buttonRevert.Text = "> Revert >";
            this.buttonRevert.UseVisualStyleBackColor = true;
            this.buttonRevert.Click += new System.EventHandler(this.buttonRevert_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(5, 78);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.TabIndex = 4;
            this.buttonSave.Text = "< Save <";
            this.buttonSave.UseVisualStyleBackColor = true;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(5, 52);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(121, 20);
            this.comboBox1.TabIndex = 3;
            this.comboBox1.SelectedIndexChanged += new System.EventHandler(this.comboBox1_SelectedIndexChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(5, 33);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(32, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "Type:";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.groupBoxText);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(138, 37);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(339, 249);
            this.panel2.TabIndex = 2;
            // 
            // groupBoxText
            // 
            this.groupBoxText.Controls.Add(this.labelOpt9);
            this.groupBoxText.Controls.Add(this.textBoxOpt9);
            this.groupBoxText.Controls.Add(this.labelOpt8);
            this.groupBoxText.Controls.Add(this.textBoxOpt8);
            this.groupBoxText.Controls.Add(this.labelOpt7);
            this.groupBoxText.Controls.Add(this.textBoxOpt7);
            this.groupBoxText.Controls.Add(this.labelOpt6);
            this.groupBoxText.Controls.Add(this.textBoxOpt6);
            this.groupBoxText.Controls.Add(this.labelOpt5);
            this.groupBoxText.Controls.Add(this.textBoxOpt5);
            this.groupBoxText.Controls.Add(this.labelOpt4);
            this.groupBoxText.Controls.Add(this.textBoxOpt4);
            this.groupBoxText.Controls.Add(this.labelOpt3);
            this.groupBoxText.Controls.Add(this.textBoxOpt3);
            this.groupBoxText.Controls.Add(this.labelOpt2);
            this.groupBoxText.Controls.Add(this.textBoxOpt2);
            this.groupBoxText.Controls.Add(this.labelOpt1);
            this.groupBoxText.Controls.Add(this.textBoxOpt1);
            this.groupBoxText.Location = new System.Drawing.Point(3, 3);
            this.groupBoxText.Name = "groupBoxText";
            this.groupBoxText.Size = new System.Drawing.Size(242, 244);
            this.groupBoxText.TabIndex = 2;
            this.groupBoxText.TabStop = false;
            this.groupBoxText.Text = "Text/Emotion";
            // 
            // labelOpt9
            // 
            this.labelOpt9.AutoSize = true;
            this.labelOpt9.Location = new System.Drawing.Point(6, 215);
            this.labelOpt9.Name = "labelOpt9";
            this.labelOpt9.Size = new System.Drawing.Size(47, 12);
            this.labelOpt9.TabIndex = 16;
            this.labelOpt9.Text = "Face ID:";
            // 
            // textBoxOpt9
            // 
            this.textBoxOpt9.Location = new System.Drawing.Point(136, 212);
            this.textBoxOpt9.Name = "textBoxOpt9";
            this.textBoxOpt9.Size = new System.Drawing.Size(100, 19);
            this.textBoxOpt9.TabIndex = 17;
            // 
            // labelOpt8
            // 
            this.labelOpt8.AutoSize = true;
            this.labelOpt8.Location = new System.Drawing.Point(6, 190);
            this.labelOpt8.Name = "labelOpt8";
            this.labelOpt8.Size = new System.Drawing.Size(116, 12);
            this.labelOpt8.TabIndex = 14;
            this.labelOpt8.Text = "Emotion Sequence ID:";
            // 
            // textBoxOpt8
            // 
            this.textBoxOpt8.Location = new System.Drawing.Point(136, 187);
            this.textBoxOpt8.Name = "textBoxOpt8";
            this.textBoxOpt8.Size = new System.Drawing.Size(100, 19);
            this.textBoxOpt8.TabIndex = 15;
            // 
            // labelOpt7
            // 
            this.labelOpt7.AutoSize = true;
            this.labelOpt7.Location = new System.Drawing.Point(6, 165);
            this.labelOpt7.Name = "labelOpt7";
            this.labelOpt7.Size = new System.Drawing.Size(47, 12);
            this.labelOpt7.TabIndex = 12;
            this.labelOpt7.Text = "Face ID:";
            // 
            // textBoxOpt7
            // 
            this.textBoxOpt7.Location = new System.Drawing.Point(136, 162);
            this.textBoxOpt7.Name = "textBoxOpt7";
            this.textBoxOpt7.Size = new System.Drawing.Size(100, 19);
            this.textBoxOpt7.TabIndex = 13;
            // 
            // labelOpt6
            // 
            this.labelOpt6.AutoSize = true;
            this.labelOpt6.Location = new System.Drawing.Point(6, 140);
            this.labelOpt6.Name = "labelOpt6";
            this.labelOpt6.Size = new System.Drawing.Size(116, 12);
            this.labelOpt6.TabIndex = 10;
            this.labelOpt6.Text = "Emotion Sequence ID:";
            // 
            // textBoxOpt6
            // 
            this.textBoxOpt6.Location = new System.Drawing.Point(136, 137);
            this.textBoxOpt6.Name = "textBoxOpt6";
            this.textBoxOpt6.Size = new System.Drawing.Size(100, 19);
            this.textBoxOpt6.TabIndex = 11;
            // 
            // labelOpt5
            // 
            this.labelOpt5.AutoSize = true;
            this.labelOpt5.Location = new System.Drawing.Point(6, 115);
            this.labelOpt5.Name = "labelOpt5";
            this.labelOpt5.Size = new System.Drawing.Size(97, 12);
            this.labelOpt5.TabIndex = 8;
            this.labelOpt5.Text = "Emotion Sprite ID:";
            // 
            // textBoxOpt5
            // 
            this.textBoxOpt5.Location = new System.Drawing.Point(136, 112);
            this.textBoxOpt5.Name = "textBoxOpt5";
            this.textBoxOpt5.Size = new System.Drawing.Size(100, 19);
            this.textBoxOpt5.TabIndex = 9;
            // 
            // labelOpt4
            // 
            this.labelOpt4.AutoSize = true;
            this.labelOpt4.Location = new System.Drawing.Point(6, 90);
            this.labelOpt4.Name = "labelOpt4";
            this.labelOpt4.Size = new System.Drawing.Size(102, 12);
            this.labelOpt4.TabIndex = 6;
            this.labelOpt4.Text = "Right Sequence ID:";
            // 
            // textBoxOpt4
            // 
            this.textBoxOpt4.Location = new System.Drawing.Point(136, 87);
            this.textBoxOpt4.Name = "textBoxOpt4";
            this.textBoxOpt4.Size = new System.Drawing.Size(100, 19);
            this.textBoxOpt4.TabIndex = 7;
            // 
            // labelOpt3
            // 
            this.labelOpt3.AutoSize = true;
            this.labelOpt3.Location = new System.Drawing.Point(6, 65);
            this.labelOpt3.Name = "labelOpt3";
            this.labelOpt3.Size = new System.Drawing.Size(83, 12);
            this.labelOpt3.TabIndex = 4;
            this.labelOpt3.Text = "Right Sprite ID:";
            // 
            // textBoxOpt3
            // 
            this.textBoxOpt3.Location = new System.Drawing.Point(136, 62);
            this.textBoxOpt3.Name = "textBoxOpt3";
            this.textBoxOpt3.Size = new System.Drawing.Size(100, 19);
            this.textBoxOpt3.TabIndex = 5;
            this.textBoxOpt3.TextChanged += new System.EventHandler(this.textBoxOpt3_TextChanged);
            // 
            // labelOpt2
            // 
            this.labelOpt2.AutoSize = true;
            this.labelOpt2.Location = new System.Drawing.Point(6, 40);
            this.labelOpt2.Name = "labelOpt2";
            this.labelOpt2.Size = new System.Drawing.Size(95, 12);
            this.labelOpt2.TabIndex = 2;
            this.labelOpt2.Text = "Left Sequence ID:";
            // 
            // textBoxOpt2
            // 
            this.textBoxOpt2.Location = new System.Drawing.Point(136, 37);
            this.textBoxOpt2.Name = "textBoxOpt2";
            this.textBoxOpt2.Size = new System.Drawing.Size(100, 19);
            this.textBoxOpt2.TabIndex = 3;
            // 
            // labelOpt1
            // 
            this.labelOpt1.AutoSize = true;
            this.labelOpt1.Location = new System.Drawing.Point(6, 15);
            this.labelOpt1.Name = "labelOpt1";
            this.labelOpt1.Size = new System.Drawing.Size(76, 12);
            this.labelOpt1.TabIndex = 0;
            this.labelOpt1.Text = "Left Sprite ID:";
            // 
            // textBoxOpt1
            // 
            this.textBoxOpt1.Location = new System.Drawing.Point(136, 12);
            this.textBoxOpt1.Name = "textBoxOpt1";
            this.textBoxOpt1.Size = new System.Drawing.Size(100, 19);
            this.textBoxOpt1.TabIndex = 1;
            // 
            // textBoxMessages
            // 
            this.textBoxMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxMessages.Location = new System.Drawing.Point(138, 292);
            this.textBoxMessages.Multiline = true;
            this.textBoxMessages.Name = "textBoxMessages";
            this.textBoxMessages.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBoxMessages.Size = new System.Drawing.Size(339, 176);
            this.textBoxMessages.TabIndex = 3;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.buttonFromLine);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(129, 28);
            this.panel3.TabIndex = 4;
            // 
            // buttonFromLine
            // 
            this.buttonFromLine.Location = new System.Drawing.Point(3, 5);
            this.buttonFromLine.Name = "buttonFromLine";
            this.buttonFromLine.Size = new System.Drawing.Size(123, 23);
            this.buttonFromLine.TabIndex = 0;
            this.buttonFromLine.Text = "Convert From >";
            this.buttonFromLine.UseVisualStyleBackColor = true;
            this.buttonFromLine.Click += new System.EventHandler(this.buttonFromLine_Click);
            // 
            // textBoxLine
            // 
            this.textBoxLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBoxLine.Location = new System.Drawing.Point(138, 3);
            this.textBoxLine.Multiline = true;
            this.textBoxLine.Name = "textBoxLine";
            this.textBoxLine.Size = new System.Drawing.Size(339, 28);
            this.textBoxLine.TabIndex = 5;
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // ScenarioEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(820, 471);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "ScenarioEditor";
            this.Text = "ScenarioEditor";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ScenarioEditor_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.groupBoxText.ResumeLayout(false);
            this.groupBoxText.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxID;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label labelOpt1;
        private System.Windows.Forms.ListBox listBoxScenarios;
        private System.Windows.Forms.TextBox textBoxOpt1;
        private System.Windows.Forms.TextBox textBoxMessages;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonScenarioInsert;
        private System.Windows.Forms.Button buttonScenarioDelete;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button buttonItemDown;
        private System.Windows.Forms.Button buttonItemInsert;
        private System.Windows.Forms.Button buttonItemUp;
        private System.Windows.Forms.Button buttonItemDelete;
        private System.Windows.Forms.ListBox listBoxItem;
        private System.Windows.Forms.GroupBox groupBoxText;
        private System.Windows.Forms.Label labelOpt4;
        private System.Windows.Forms.TextBox textBoxOpt4;
        private System.Windows.Forms.Label labelOpt3;
        private System.Windows.Forms.TextBox textBoxOpt3;
        private System.Windows.Forms.Label labelOpt2;
        private System.Windows.Forms.TextBox textBoxOpt2;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label labelOpt7;
        private System.Windows.Forms.TextBox textBoxOpt7;
        private System.Windows.Forms.Label labelOpt6;
        private System.Windows.Forms.TextBox textBoxOpt6;
        private System.Windows.Forms.Label labelOpt5;
        private System.Windows.Forms.TextBox textBoxOpt5;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Button buttonRevert;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Button buttonChange;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button buttonFromLine;
        private System.Windows.Forms.TextBox textBoxLine;
        private System.Windows.Forms.Button buttonScenarioChangeID;
        private System.Windows.Forms.Label labelOpt9;
        private System.Windows.Forms.TextBox textBoxOpt9;
        private System.Windows.Forms.Label labelOpt8;
        private System.Windows.Forms.TextBox textBoxOpt8;
        private System.Windows.Forms.Button buttonItemAdd;
    }
}
