/*
 * Settings dialog that edits an Environment's rules and main_Window's spawning flag. On Load it
 * copies the current values into its boxes; any edit enables Apply, and both Apply and Ok pass
 * through set, which checks every box and pushes all values at once or none. Ok closes only after
 * a successful set, while Cancel closes without applying, though settings already applied stay.
 */
using System;
using System.Windows.Forms;

namespace GameOfLife2
{
    public partial class settings_Window : Form
    {
        private Label label2;

        private Label label3;

        private Label label4;

        private System.ComponentModel.Container components;

        private Label label7;

        private Label label6;

        private Label label5;

        private GroupBox groupBox1;

        private GroupBox groupBox2;

        private TextBox rule1_TextBox;

        private TextBox rule2_TextBox;

        private TextBox rule3_TextBox;

        private CheckBox aging_CheckBox;

        private CheckBox contagious_CheckBox;

        private TextBox cycles_Per_TextBox;

        private TextBox cycles_Until_TextBox;

        private TextBox prob_TextBox;

        private Button show_Defaults;

        private Button set_Ok;

        private Button apply_Settings;

        private Button cancel_Change;

        private main_Window form;

        private GroupBox groupBox3;

        private CheckBox chkAllowSpawn;

        private Environment gridHandle;

        public settings_Window(main_Window form, Environment gridHandle)
        {
            // components stays null, so Dispose skips it.
            this.components = null;
            this.InitializeComponent();
            this.form = form;
            this.gridHandle = gridHandle;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Enter triggers Ok and Escape triggers Cancel through AcceptButton and CancelButton; with
        /// ControlBox off the title bar has no close button, so these buttons are the way out. The
        /// starting texts match the default Organism values.
        /// </summary>
        private void InitializeComponent()
        {
            this.show_Defaults = new Button();
            this.label2 = new Label();
            this.rule1_TextBox = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.rule2_TextBox = new TextBox();
            this.rule3_TextBox = new TextBox();
            this.set_Ok = new Button();
            this.contagious_CheckBox = new CheckBox();
            this.apply_Settings = new Button();
            this.label7 = new Label();
            this.prob_TextBox = new TextBox();
            this.cycles_Until_TextBox = new TextBox();
            this.label6 = new Label();
            this.cycles_Per_TextBox = new TextBox();
            this.label5 = new Label();
            this.aging_CheckBox = new CheckBox();
            this.groupBox1 = new GroupBox();
            this.groupBox2 = new GroupBox();
            this.cancel_Change = new Button();
            this.groupBox3 = new GroupBox();
            this.chkAllowSpawn = new CheckBox();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            this.show_Defaults.BackColor = System.Drawing.SystemColors.ControlLight;
            this.show_Defaults.FlatStyle = FlatStyle.Flat;
            this.show_Defaults.ForeColor = System.Drawing.SystemColors.ControlText;
            this.show_Defaults.Location = new System.Drawing.Point(143, 295);
            this.show_Defaults.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.show_Defaults.Name = "show_Defaults";
            this.show_Defaults.Size = new System.Drawing.Size(64, 24);
            this.show_Defaults.TabIndex = 10;
            this.show_Defaults.Text = "&Defaults";
            this.show_Defaults.Click += new System.EventHandler(this.show_Defaults_Click);
            this.label2.Location = new System.Drawing.Point(24, 142);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(120, 40);
            this.label2.TabIndex = 3;
            this.label2.Text = "Number of surrounding active cells required for a new cell (0-8):";
            this.rule1_TextBox.Location = new System.Drawing.Point(152, 142);
            this.rule1_TextBox.Name = "rule1_TextBox";
            this.rule1_TextBox.Size = new System.Drawing.Size(32, 20);
            this.rule1_TextBox.TabIndex = 2;
            this.rule1_TextBox.Text = "3";
            this.rule1_TextBox.TextChanged += new System.EventHandler(this.rule1_TextBox_TextChange);
            this.label3.Location = new System.Drawing.Point(24, 190);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 40);
            this.label3.TabIndex = 5;
            this.label3.Text = "Maximum population density (min-8):";
            this.label4.Location = new System.Drawing.Point(24, 238);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(120, 40);
            this.label4.TabIndex = 6;
            this.label4.Text = "Minimum population density (0-7):";
            this.rule2_TextBox.Location = new System.Drawing.Point(152, 190);
            this.rule2_TextBox.Name = "rule2_TextBox";
            this.rule2_TextBox.Size = new System.Drawing.Size(32, 20);
            this.rule2_TextBox.TabIndex = 6;
            this.rule2_TextBox.Text = "3";
            this.rule2_TextBox.TextChanged += new System.EventHandler(this.rule2_TextBox_TextChange);
            this.rule3_TextBox.Location = new System.Drawing.Point(152, 238);
            this.rule3_TextBox.Name = "rule3_TextBox";
            this.rule3_TextBox.Size = new System.Drawing.Size(32, 20);
            this.rule3_TextBox.TabIndex = 8;
            this.rule3_TextBox.Text = "2";
            this.rule3_TextBox.TextChanged += new System.EventHandler(this.rule3_TextBox_TextChanged);
            this.set_Ok.BackColor = System.Drawing.SystemColors.ControlLight;
            this.set_Ok.FlatStyle = FlatStyle.Flat;
            this.set_Ok.ForeColor = System.Drawing.SystemColors.ControlText;
            this.set_Ok.Location = new System.Drawing.Point(208, 295);
            this.set_Ok.Margin = new System.Windows.Forms.Padding(0, 3, 1, 3);
            this.set_Ok.Name = "set_Ok";
            this.set_Ok.Size = new System.Drawing.Size(64, 24);
            this.set_Ok.TabIndex = 11;
            this.set_Ok.Text = "&Ok";
            this.set_Ok.Click += new System.EventHandler(this.set_Ok_Click);
            this.contagious_CheckBox.Checked = true;
            this.contagious_CheckBox.CheckState = CheckState.Checked;
            this.contagious_CheckBox.Location = new System.Drawing.Point(92, 24);
            this.contagious_CheckBox.Name = "contagious_CheckBox";
            this.contagious_CheckBox.Size = new System.Drawing.Size(84, 16);
            this.contagious_CheckBox.TabIndex = 4;
            this.contagious_CheckBox.Text = "Contagious ";
            this.contagious_CheckBox.CheckedChanged += new System.EventHandler(this.contagious_CheckBox_CheckedChanged);
            this.apply_Settings.BackColor = System.Drawing.SystemColors.ControlLight;
            this.apply_Settings.FlatStyle = FlatStyle.Flat;
            this.apply_Settings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.apply_Settings.Location = new System.Drawing.Point(338, 295);
            this.apply_Settings.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.apply_Settings.Name = "apply_Settings";
            this.apply_Settings.Size = new System.Drawing.Size(64, 24);
            this.apply_Settings.TabIndex = 13;
            this.apply_Settings.Text = "&Apply";
            this.apply_Settings.Click += new System.EventHandler(this.apply_Settings_Click);
            this.label7.Location = new System.Drawing.Point(11, 87);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 40);
            this.label7.TabIndex = 15;
            this.label7.Text = "Cycles until disease is fatal:";
            this.prob_TextBox.Location = new System.Drawing.Point(104, 133);
            this.prob_TextBox.Name = "prob_TextBox";
            this.prob_TextBox.Size = new System.Drawing.Size(48, 20);
            this.prob_TextBox.TabIndex = 9;
            this.prob_TextBox.Text = ".0005";
            this.prob_TextBox.TextChanged += new System.EventHandler(this.prob_TextBox_TextChanged);
            this.cycles_Until_TextBox.Location = new System.Drawing.Point(104, 88);
            this.cycles_Until_TextBox.Name = "cycles_Until_TextBox";
            this.cycles_Until_TextBox.Size = new System.Drawing.Size(32, 20);
            this.cycles_Until_TextBox.TabIndex = 7;
            this.cycles_Until_TextBox.Text = "1";
            this.cycles_Until_TextBox.TextChanged += new System.EventHandler(this.cycles_Until_TextBox_TextChanged);
            this.label6.Location = new System.Drawing.Point(11, 50);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(72, 32);
            this.label6.TabIndex = 13;
            this.label6.Text = "Cycles per stage of life:";
            this.cycles_Per_TextBox.Location = new System.Drawing.Point(104, 51);
            this.cycles_Per_TextBox.Name = "cycles_Per_TextBox";
            this.cycles_Per_TextBox.Size = new System.Drawing.Size(32, 20);
            this.cycles_Per_TextBox.TabIndex = 5;
            this.cycles_Per_TextBox.Text = "2";
            this.cycles_Per_TextBox.TextChanged += new System.EventHandler(this.cycles_Per_TextBox_TextChanged);
            this.label5.Location = new System.Drawing.Point(11, 133);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(93, 32);
            this.label5.TabIndex = 10;
            this.label5.Text = "Prob. of disease (.0000-1):";
            this.aging_CheckBox.Checked = true;
            this.aging_CheckBox.CheckState = CheckState.Checked;
            this.aging_CheckBox.Location = new System.Drawing.Point(16, 24);
            this.aging_CheckBox.Name = "aging_CheckBox";
            this.aging_CheckBox.Size = new System.Drawing.Size(56, 16);
            this.aging_CheckBox.TabIndex = 3;
            this.aging_CheckBox.Text = "Aging";
            this.aging_CheckBox.CheckedChanged += new System.EventHandler(this.aging_CheckBox_CheckedChanged);
            this.groupBox1.Location = new System.Drawing.Point(13, 113);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(192, 174);
            this.groupBox1.TabIndex = 19;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Original Rules";
            this.groupBox2.Controls.Add(this.cycles_Per_TextBox);
            this.groupBox2.Controls.Add(this.cycles_Until_TextBox);
            this.groupBox2.Controls.Add(this.prob_TextBox);
            this.groupBox2.Controls.Add(this.label5);
            this.groupBox2.Controls.Add(this.label6);
            this.groupBox2.Controls.Add(this.label7);
            this.groupBox2.Controls.Add(this.aging_CheckBox);
            this.groupBox2.Controls.Add(this.contagious_CheckBox);
            this.groupBox2.Location = new System.Drawing.Point(212, 113);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(192, 174);
            this.groupBox2.TabIndex = 20;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Aging and Disease";
            this.cancel_Change.BackColor = System.Drawing.SystemColors.ControlLight;
            this.cancel_Change.DialogResult = DialogResult.Cancel;
            this.cancel_Change.FlatStyle = FlatStyle.Flat;
            this.cancel_Change.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cancel_Change.Location = new System.Drawing.Point(273, 295);
            this.cancel_Change.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
            this.cancel_Change.Name = "cancel_Change";
            this.cancel_Change.Size = new System.Drawing.Size(64, 24);
            this.cancel_Change.TabIndex = 12;
            this.cancel_Change.Text = "&Cancel";
            this.cancel_Change.Click += new System.EventHandler(this.cancel_Change_Click);
            this.groupBox3.Controls.Add(this.chkAllowSpawn);
            this.groupBox3.Location = new System.Drawing.Point(13, 13);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(385, 93);
            this.groupBox3.TabIndex = 21;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "General Options";
            this.chkAllowSpawn.AutoSize = true;
            this.chkAllowSpawn.Location = new System.Drawing.Point(11, 20);
            this.chkAllowSpawn.Name = "chkAllowSpawn";
            this.chkAllowSpawn.Size = new System.Drawing.Size(258, 17);
            this.chkAllowSpawn.TabIndex = 0;
            this.chkAllowSpawn.Text = "Allow spawning of cells while simulation is running.";
            this.chkAllowSpawn.CheckedChanged += new System.EventHandler(this.chkAllowSpawn_CheckedChanged);
            this.AcceptButton = this.set_Ok;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.cancel_Change;
            this.ClientSize = new System.Drawing.Size(410, 334);
            this.ControlBox = false;
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.cancel_Change);
            this.Controls.Add(this.apply_Settings);
            this.Controls.Add(this.rule3_TextBox);
            this.Controls.Add(this.rule2_TextBox);
            this.Controls.Add(this.rule1_TextBox);
            this.Controls.Add(this.set_Ok);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.show_Defaults);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.groupBox2);
            this.ForeColor = System.Drawing.SystemColors.InfoText;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "settings_Window";
            this.Text = "Settings";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.settings_Window_Load);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void settings_Window_Load(object sender, EventArgs e)
        {
            // Each assignment below may fire its box's TextChanged or CheckedChanged handler,
            // which enables Apply.
            this.rule1_TextBox.Text = "" + this.gridHandle.getRule1();
            this.rule2_TextBox.Text = "" + this.gridHandle.getRule2();
            this.rule3_TextBox.Text = "" + this.gridHandle.getRule3();
            this.cycles_Per_TextBox.Text = "" + this.gridHandle.getCycles();
            this.cycles_Until_TextBox.Text = "" + this.gridHandle.getDaysToDie();
            this.prob_TextBox.Text = "" + this.gridHandle.getDiseaseProb();
            this.contagious_CheckBox.Checked = this.gridHandle.getContagious();
            this.aging_CheckBox.Checked = this.gridHandle.getAging();
            this.chkAllowSpawn.Checked = main_Window.settingAllowSpawning;
            // Runs last so the handlers fired above leave no pending-change mark after loading.
            this.apply_Settings.Enabled = false;
        }

        /// <summary>
        /// Only fills the boxes with the same values InitializeComponent sets; nothing reaches the
        /// grid until Ok or Apply, and these edits enable Apply.
        /// </summary>
        private void show_Defaults_Click(object sender, EventArgs e)
        {
            this.rule1_TextBox.Text = "3";
            this.rule2_TextBox.Text = "3";
            this.rule3_TextBox.Text = "2";
            this.cycles_Per_TextBox.Text = "2";
            this.cycles_Until_TextBox.Text = "1";
            this.prob_TextBox.Text = ".0005";
            this.contagious_CheckBox.Checked = true;
            this.aging_CheckBox.Checked = true;
            this.chkAllowSpawn.Checked = false;
        }

        private void set_Ok_Click(object sender, EventArgs e)
        {
            // An invalid value keeps the dialog open after set's warning, so the user can correct
            // it.
            if (this.set())
            {
                this.Close();
            }
        }

        private void apply_Settings_Click(object sender, EventArgs e)
        {
            // The result is ignored: on failure set has already shown the message and Apply stays
            // enabled.
            this.set();
        }

        /// <summary>
        /// Reads the boxes and, when every value is a number in its range, applies them all to the
        /// grid and to main_Window. Otherwise a message box says which value is wrong, and nothing
        /// is applied.
        /// </summary>
        /// <returns>true if the settings were applied</returns>
        private bool set()
        {
            // Checks run in a fixed order and stop at the first failure, so only one message
            // shows.
            int rule1, rule2, rule3, cyclesPer, cyclesUntil;
            // Parsed with the current culture's number format, the same format Load uses to show
            // the probability, so the two match.
            double prob;
            string error = null;
            // rule3 is parsed before rule2 because rule2's lower bound is rule3: with a minimum of
            // 2, a maximum of 1 is refused.
            if (!int.TryParse(this.rule1_TextBox.Text, out rule1) || rule1 < 0 || rule1 > 8)
            {
                error = "The number of cells required for a new cell must be a whole number from 0 to 8.";
            }
            else if (!int.TryParse(this.rule3_TextBox.Text, out rule3) || rule3 < 0 || rule3 > 7)
            {
                error = "The minimum population density must be a whole number from 0 to 7.";
            }
            else if (!int.TryParse(this.rule2_TextBox.Text, out rule2) || rule2 < rule3 || rule2 > 8)
            {
                error = "The maximum population density must be a whole number from the minimum to 8.";
            }
            else if (!int.TryParse(this.cycles_Per_TextBox.Text, out cyclesPer) || cyclesPer < 1)
            {
                error = "The cycles per stage of life must be a whole number of at least 1.";
            }
            else if (!int.TryParse(this.cycles_Until_TextBox.Text, out cyclesUntil) || cyclesUntil < 1)
            {
                error = "The cycles until disease is fatal must be a whole number of at least 1.";
            }
            else if (!double.TryParse(this.prob_TextBox.Text, out prob) || prob < 0 || prob > 1)
            {
                error = "The probability of disease must be a number from 0 to 1, such as .0005.";
            }
            else
            {
                // Reached only when every value passed; setRules takes the counts in new-cell,
                // maximum, minimum order.
                this.gridHandle.setRules(rule1, rule2, rule3);
                this.gridHandle.setCyclesPerLifeStage(cyclesPer);
                this.gridHandle.setDaysToDieWithDisease(cyclesUntil);
                this.gridHandle.setDiseaseProb(prob);
                this.gridHandle.setContagios(this.contagious_CheckBox.Checked);
                this.gridHandle.setAging(this.aging_CheckBox.Checked);
                // The spawning flag is a static on main_Window, not part of the grid.
                main_Window.settingAllowSpawning = this.chkAllowSpawn.Checked;
                // Nothing is pending any more.
                this.apply_Settings.Enabled = false;
                return true;
            }

            MessageBox.Show(error, "Settings", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private void cancel_Change_Click(object sender, EventArgs e)
        {
            // Close is needed as well as the button's DialogResult, which closes only a modal
            // dialog.
            this.Close();
        }

        /// <summary>
        /// This handler and those below only mark unsaved edits by enabling Apply; set disables it
        /// again after a successful apply.
        /// </summary>
        private void rule3_TextBox_TextChanged(object sender, EventArgs e)
        {
            this.apply_Settings.Enabled = true;
        }

        private void interval_TextBox_TextChanged(object sender, EventArgs e)
        {
            this.apply_Settings.Enabled = true;
        }

        private void rule1_TextBox_TextChange(object sender, EventArgs e)
        {
            this.apply_Settings.Enabled = true;
        }

        private void rule2_TextBox_TextChange(object sender, EventArgs e)
        {
            this.apply_Settings.Enabled = true;
        }

        private void cycles_Per_TextBox_TextChanged(object sender, EventArgs e)
        {
            this.apply_Settings.Enabled = true;
        }

        private void cycles_Until_TextBox_TextChanged(object sender, EventArgs e)
        {
            this.apply_Settings.Enabled = true;
        }

        private void prob_TextBox_TextChanged(object sender, EventArgs e)
        {
            this.apply_Settings.Enabled = true;
        }

        private void aging_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.apply_Settings.Enabled = true;
        }

        private void contagious_CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.apply_Settings.Enabled = true;
        }

        private void chkAllowSpawn_CheckedChanged(object sender, EventArgs e)
        {
            this.apply_Settings.Enabled = true;
        }
    }
}
