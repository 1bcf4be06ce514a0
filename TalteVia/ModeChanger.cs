/*
 * Shows a small fixed tool window with two matching groups of controls, one for the main view and
 * one for the palette, all backed by the shared GStaticData.staticData object. The constructor
 * builds the controls, then copies the stored grid flags and zoom values into them so the window
 * opens with the current settings. Each handler writes to the shared object and asks the matching
 * view to redraw. The zoom handlers then read the zoom back for display, so the form keeps no copy
 * of any setting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TalteVia
{
    /// <summary>
    /// Tool window that reads and writes zoom and grid settings held in GStaticData.staticData for
    /// the main view and the palette.
    /// </summary>
    public class ModeChanger : Form
    {
        private Label label1;
        private GroupBox groupBox1;
        private Button buttonZoomResetMain;
        private Button buttonZoomOutMain;
        private TextBox textBoxZoomMain;
        private Button buttonZoomInMain;
        private CheckBox checkBoxShowGridMain;
        private CheckBox checkBoxShowGridPalette;
        private Button buttonZoomResetPalette;
        private Button buttonZoomOutPalette;
        private GroupBox groupBox2;
        private TextBox textBoxZoomPalette;
        private Button buttonZoomInPalette;
        private Label label2;
        /// <summary>
        /// InitializeComponent never assigns this, so Dispose only disposes it if it has been set
        /// somewhere else.
        /// </summary>
        private System.ComponentModel.Container components;

        public ModeChanger()
        {
            // Becomes true only after every step below succeeds, and the finally block uses it to
            // tell a failed construction from a finished one.
            bool initialized = false;
            try
            {
                InitializeComponent();
                // CheckedChanged is already wired at this point, so a stored value of true fires
                // the handler, which writes the same value back and refreshes the view.
                this.checkBoxShowGridMain.Checked = GStaticData.staticData.isDrawGrid();
                this.checkBoxShowGridPalette.Checked = GStaticData.staticData.m_bIsShowGridPalette;

                // The read-only zoom boxes are filled here because otherwise only the zoom button
                // handlers write to them.
                this.updateZoomTextBoxMain();
                this.updateZoomTextBoxPalette();
                initialized = true;
            }
            finally
            {
                // A failure partway through construction disposes the controls already created
                // before the exception propagates.
                if (!initialized)
                    base.Dispose(true);
            }
        }

        /// <summary>
        /// Both groups use the same positions inside their boxes, and only the group box locations
        /// (y 12 and y 96) set them apart. Layout is suspended while controls are added and resumed
        /// at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.checkBoxShowGridMain = new System.Windows.Forms.CheckBox();
            this.buttonZoomResetMain = new System.Windows.Forms.Button();
            this.buttonZoomOutMain = new System.Windows.Forms.Button();
            this.textBoxZoomMain = new System.Windows.Forms.TextBox();
            this.buttonZoomInMain = new System.Windows.Forms.Button();
            this.checkBoxShowGridPalette = new System.Windows.Forms.CheckBox();
            this.buttonZoomResetPalette = new System.Windows.Forms.Button();
            this.buttonZoomOutPalette = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.textBoxZoomPalette = new System.Windows.Forms.TextBox();
            this.buttonZoomInPalette = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(33, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "Zoom";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.checkBoxShowGridMain);
            this.groupBox1.Controls.Add(this.buttonZoomResetMain);
            this.groupBox1.Controls.Add(this.buttonZoomOutMain);
            this.groupBox1.Controls.Add(this.textBoxZoomMain);
            this.groupBox1.Controls.Add(this.buttonZoomInMain);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(276, 78);
            this.groupBox1.TabIndex = 1;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Main";
            // 
            // checkBoxShowGridMain
            // 
            this.checkBoxShowGridMain.AutoSize = true;
            this.checkBoxShowGridMain.Location = new System.Drawing.Point(18, 39);
            this.checkBoxShowGridMain.Name = "checkBoxShowGridMain";
            this.checkBoxShowGridMain.Size = new System.Drawing.Size(76, 16);
            this.checkBoxShowGridMain.TabIndex = 5;
            this.checkBoxShowGridMain.Text = "Show Grid";
            this.checkBoxShowGridMain.UseVisualStyleBackColor = true;
            this.checkBoxShowGridMain.CheckedChanged += new System.EventHandler(this.checkBoxShowGridMain_CheckedChanged);
            // 
            // buttonZoomResetMain
            // 
            this.buttonZoomResetMain.Location = new System.Drawing.Point(155, 10);
            this.buttonZoomResetMain.Name = "buttonZoomResetMain";
            this.buttonZoomResetMain.Size = new System.Drawing.Size(75, 23);
            this.buttonZoomResetMain.TabIndex = 4;
            this.buttonZoomResetMain.Text = "Reset";
            this.buttonZoomResetMain.UseVisualStyleBackColor = true;
            this.buttonZoomResetMain.Click += new System.EventHandler(this.buttonZoomResetMain_Click);
            // 
            // buttonZoomOutMain
            // 
            this.buttonZoomOutMain.Location = new System.Drawing.Point(126, 10);
            this.buttonZoomOutMain.Name = "buttonZoomOutMain";
            this.buttonZoomOutMain.Size = new System.Drawing.Size(23, 23);
            this.buttonZoomOutMain.TabIndex = 3;
            this.buttonZoomOutMain.Text = "-";
            this.buttonZoomOutMain.UseVisualStyleBackColor = true;
            this.buttonZoomOutMain.Click += new System.EventHandler(this.buttonZoomOutMain_Click);
            // 
            // textBoxZoomMain
            // 
            this.textBoxZoomMain.Location = new System.Drawing.Point(82, 12);
            this.textBoxZoomMain.Name = "textBoxZoomMain";
            this.textBoxZoomMain.ReadOnly = true;
            this.textBoxZoomMain.Size = new System.Drawing.Size(38, 19);
            this.textBoxZoomMain.TabIndex = 2;
            // 
            // buttonZoomInMain
            // 
            this.buttonZoomInMain.Location = new System.Drawing.Point(55, 10);
            this.buttonZoomInMain.Name = "buttonZoomInMain";
            this.buttonZoomInMain.Size = new System.Drawing.Size(21, 23);
            this.buttonZoomInMain.TabIndex = 1;
            this.buttonZoomInMain.Text = "+";
            this.buttonZoomInMain.UseVisualStyleBackColor = true;
            this.buttonZoomInMain.Click += new System.EventHandler(this.buttonZoomInMain_Click);
            // 
            // checkBoxShowGridPalette
            // 
            this.checkBoxShowGridPalette.AutoSize = true;
            this.checkBoxShowGridPalette.Location = new System.Drawing.Point(18, 39);
            this.checkBoxShowGridPalette.Name = "checkBoxShowGridPalette";
            this.checkBoxShowGridPalette.Size = new System.Drawing.Size(76, 16);
            this.checkBoxShowGridPalette.TabIndex = 5;
            this.checkBoxShowGridPalette.Text = "Show Grid";
            this.checkBoxShowGridPalette.UseVisualStyleBackColor = true;
            this.checkBoxShowGridPalette.CheckedChanged += new System.EventHandler(this.checkBoxShowGridPalette_CheckedChanged);
            // 
            // buttonZoomResetPalette
            // 
            this.buttonZoomResetPalette.Location = new System.Drawing.Point(155, 10);
            this.buttonZoomResetPalette.Name = "buttonZoomResetPalette";
            this.buttonZoomResetPalette.Size = new System.Drawing.Size(75, 23);
            this.buttonZoomResetPalette.TabIndex = 4;
            this.buttonZoomResetPalette.Text = "Reset";
            this.buttonZoomResetPalette.UseVisualStyleBackColor = true;
            this.buttonZoomResetPalette.Click += new System.EventHandler(this.buttonZoomResetPalette_Click);
            // 
            // buttonZoomOutPalette
            // 
            this.buttonZoomOutPalette.Location = new System.Drawing.Point(126, 10);
            this.buttonZoomOutPalette.Name = "buttonZoomOutPalette";
            this.buttonZoomOutPalette.Size = new System.Drawing.Size(23, 23);
            this.buttonZoomOutPalette.TabIndex = 3;
            this.buttonZoomOutPalette.Text = "-";
            this.buttonZoomOutPalette.UseVisualStyleBackColor = true;
            this.buttonZoomOutPalette.Click += new System.EventHandler(this.buttonZoomOutPalette_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.checkBoxShowGridPalette);
            this.groupBox2.Controls.Add(this.buttonZoomResetPalette);
            this.groupBox2.Controls.Add(this.buttonZoomOutPalette);
            this.groupBox2.Controls.Add(this.textBoxZoomPalette);
            this.groupBox2.Controls.Add(this.buttonZoomInPalette);
            this.groupBox2.Controls.Add(this.label2);
            this.groupBox2.Location = new System.Drawing.Point(12, 96);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(276, 78);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Palette";
            // 
            // textBoxZoomPalette
            // 
            this.textBoxZoomPalette.Location = new System.Drawing.Point(82, 12);
            this.textBoxZoomPalette.Name = "textBoxZoomPalette";
            this.textBoxZoomPalette.ReadOnly = true;
            this.textBoxZoomPalette.Size = new System.Drawing.Size(38, 19);
            this.textBoxZoomPalette.TabIndex = 2;
            // 
            // buttonZoomInPalette
            // 
            this.buttonZoomInPalette.Location = new System.Drawing.Point(55, 10);
            this.buttonZoomInPalette.Name = "buttonZoomInPalette";
            this.buttonZoomInPalette.Size = new System.Drawing.Size(21, 23);
            this.buttonZoomInPalette.TabIndex = 1;
            this.buttonZoomInPalette.Text = "+";
            this.buttonZoomInPalette.UseVisualStyleBackColor = true;
            this.buttonZoomInPalette.Click += new System.EventHandler(this.buttonZoomInPalette_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(16, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(33, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "Zoom";
            // 
            // ModeChanger
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(300, 204);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ModeChanger";
            this.ShowInTaskbar = false;
            this.Text = "ModeChanger";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Each zoom handler changes the zoom, then redraws the affected view, then shows the new
        /// value. The Main buttons touch only the main view and the Palette buttons only the
        /// palette.
        /// </summary>
        private void buttonZoomInMain_Click(object sender, EventArgs e)
        {
            GStaticData.staticData.zoomIn();
            // The view is redrawn before the text update, and the text shows the value that
            // getZoom returns rather than one worked out here.
            GStaticData.staticData.refreshForm();
            this.updateZoomTextBoxMain();
        }

        private void buttonZoomOutMain_Click(object sender, EventArgs e)
        {
            GStaticData.staticData.zoomOut();
            GStaticData.staticData.refreshForm();
            this.updateZoomTextBoxMain();
        }

        private void buttonZoomResetMain_Click(object sender, EventArgs e)
        {
            GStaticData.staticData.zoomReset();
            GStaticData.staticData.refreshForm();
            this.updateZoomTextBoxMain();
        }

        /// <summary>
        /// The text box is read-only, so its text always comes from GStaticData and is refreshed
        /// after every change.
        /// </summary>
        private void updateZoomTextBoxMain()
        {
            // Convert.ToString uses its default formatting of whatever getZoom returns, with no
            // rounding or unit added.
            this.textBoxZoomMain.Text = Convert.ToString(GStaticData.staticData.getZoom());
        }

        private void updateZoomTextBoxPalette()
        {
            this.textBoxZoomPalette.Text = Convert.ToString(GStaticData.staticData.getZoomPalette());
        }

        private void buttonZoomInPalette_Click(object sender, System.EventArgs e)
        {
            GStaticData.staticData.zoomInPalette();
            // Palette handlers call refreshPaletteForm instead of refreshForm, so the main view is
            // not redrawn by them.
            GStaticData.staticData.refreshPaletteForm();
            this.updateZoomTextBoxPalette();
        }

        private void buttonZoomOutPalette_Click(object sender, System.EventArgs e)
        {
            GStaticData.staticData.zoomOutPalette();
            GStaticData.staticData.refreshPaletteForm();
            this.updateZoomTextBoxPalette();
        }

        private void buttonZoomResetPalette_Click(object sender, System.EventArgs e)
        {
            GStaticData.staticData.zoomResetPalette();
            GStaticData.staticData.refreshPaletteForm();
            this.updateZoomTextBoxPalette();
        }

        /// <summary>
        /// Main grid state goes through setDrawGrid, while palette grid state is written straight
        /// to the field.
        /// </summary>
        private void checkBoxShowGridMain_CheckedChanged(object sender, System.EventArgs e)
        {
            // This runs when the user clicks and also when Checked is set in code, as in the
            // constructor.
            GStaticData.staticData.setDrawGrid(this.checkBoxShowGridMain.Checked);
            GStaticData.staticData.refreshForm();
        }

        private void checkBoxShowGridPalette_CheckedChanged(object sender, System.EventArgs e)
        {
            // The palette flag gets the same write-then-redraw order as the main grid.
            GStaticData.staticData.m_bIsShowGridPalette = this.checkBoxShowGridPalette.Checked;
            GStaticData.staticData.refreshPaletteForm();
        }


        /// <summary>
        /// base.Dispose runs in the finally block, so it still happens if disposing components
        /// throws.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is true on an explicit Dispose call, and only then is components touched.
            if (disposing)
            {
                try
                {
                    if (components != null)
                        components.Dispose();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path only the base class runs, and components is left alone.
                base.Dispose(false);
            }
        }
    }
}
