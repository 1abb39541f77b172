/*
 * A Windows Forms window that shows one cell grid as an image, lets the user place cells by
 * clicking, advances the grid on a timer, and saves or loads the whole grid with BinaryFormatter.
 * Every handler works on the shared gridHandle and then reassigns environment_Window.Image from
 * getGridImage, so the picture matches the grid. isRunning, changesMade, interval and currentCount
 * carry state between handlers. Load must run before closing, because FormClosing writes into the
 * settings row that Load put in configXML.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace GameOfLife2
{
	/// <summary>
	/// Summary description for main_Window.
	/// </summary>
	public partial class main_Window : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label number_Of_Cycles;
		private System.Windows.Forms.Timer simulation_Timer;
		private System.Windows.Forms.GroupBox cycle_Box;
		private System.Windows.Forms.PictureBox environment_Window;
        /// <summary>
        /// The one grid every handler acts on; a successful load replaces this reference with the
        /// deserialized object.
        /// </summary>
        private Environment gridHandle;
		/// <summary>
		/// Tick period in milliseconds, copied into the timer each time the simulation starts.
		/// </summary>
		private int interval;
		/// <summary>
		/// Ticks since the last clear, shown in number_Of_Cycles.
		/// </summary>
		private int currentCount;
		private bool isRunning;
		/// <summary>
		/// Set by any grid click or tick and reset by clearEnv; when set, clearing asks for
		/// confirmation first.
		/// </summary>
		private bool changesMade;
		/// <summary>
		/// Static so it holds one process-wide value. It is read from settings.xml at load and
		/// written back at close; when true, clicks place cells even while running.
		/// </summary>
		public static bool settingAllowSpawning;
		public System.Data.DataSet configXML;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.LinkLabel lnkSaveSim;
		private System.Windows.Forms.LinkLabel lnkLoadSim;
		private System.Windows.Forms.LinkLabel lnkNewSim;
		private System.Windows.Forms.LinkLabel lnkStartStopSim;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.LinkLabel lnkSettings;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TrackBar trackSpeed;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.GroupBox grpAddCell;
		private System.Windows.Forms.RadioButton radioYoung;
		private System.Windows.Forms.RadioButton radioMidAge;
		private System.Windows.Forms.RadioButton radioOld;
		private System.Windows.Forms.RadioButton radioSick;
		private System.Windows.Forms.PictureBox picSettings;
		private System.Windows.Forms.PictureBox picSaveSim;
		private System.Windows.Forms.PictureBox picLoadSim;
		private System.Windows.Forms.PictureBox picNewSim;
		private System.Windows.Forms.PictureBox picStartStop;
        private System.Windows.Forms.ImageList imageListIcons;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.TextBox txtSpeed;


		
		/// <summary>
		/// constructor.
		/// </summary>
		public main_Window()
		{
			// The grid is built before InitializeComponent, but its image can only be assigned
			// after it, once environment_Window exists.
			gridHandle = new Environment();
			// 650 matches the trackbar and textbox defaults; the designer's timer interval of 500
			// is replaced on start.
			interval = 650;
			currentCount = 0;
			isRunning = false;
			changesMade = false;

			InitializeComponent();
			environment_Window.Image = gridHandle.getGridImage();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing );
		}


		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(main_Window));
            this.environment_Window = new System.Windows.Forms.PictureBox();
            this.simulation_Timer = new System.Windows.Forms.Timer(this.components);
            this.number_Of_Cycles = new System.Windows.Forms.Label();
            this.cycle_Box = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picSettings = new System.Windows.Forms.PictureBox();
            this.picSaveSim = new System.Windows.Forms.PictureBox();
            this.picLoadSim = new System.Windows.Forms.PictureBox();
            this.picNewSim = new System.Windows.Forms.PictureBox();
            this.picStartStop = new System.Windows.Forms.PictureBox();
            this.grpAddCell = new System.Windows.Forms.GroupBox();
            this.radioSick = new System.Windows.Forms.RadioButton();
            this.radioOld = new System.Windows.Forms.RadioButton();
            this.radioMidAge = new System.Windows.Forms.RadioButton();
            this.radioYoung = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.txtSpeed = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.trackSpeed = new System.Windows.Forms.TrackBar();
            this.lnkSettings = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lnkSaveSim = new System.Windows.Forms.LinkLabel();
            this.lnkLoadSim = new System.Windows.Forms.LinkLabel();
            this.lnkNewSim = new System.Windows.Forms.LinkLabel();
            this.lnkStartStopSim = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.imageListIcons = new System.Windows.Forms.ImageList(this.components);
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.environment_Window)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSettings)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSaveSim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadSim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNewSim)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStartStop)).BeginInit();
            this.grpAddCell.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackSpeed)).BeginInit();
            this.SuspendLayout();
            // 
            // environment_Window
            // 
            this.environment_Window.BackColor = System.Drawing.Color.White;
            this.environment_Window.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.environment_Window.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.environment_Window.Location = new System.Drawing.Point(208, 4);
            this.environment_Window.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.environment_Window.Name = "environment_Window";
            this.environment_Window.Size = new System.Drawing.Size(504, 504);
            this.environment_Window.TabIndex = 0;
            this.environment_Window.TabStop = false;
            this.environment_Window.MouseDown += new System.Windows.Forms.MouseEventHandler(this.environment_Window_MouseDown);
            // 
            // simulation_Timer
            // 
            this.simulation_Timer.Interval = 500;
            this.simulation_Timer.Tick += new System.EventHandler(this.simulation_Timer_Tick);
            // 
            // number_Of_Cycles
            // 
            this.number_Of_Cycles.Location = new System.Drawing.Point(34, 466);
            this.number_Of_Cycles.Name = "number_Of_Cycles";
            this.number_Of_Cycles.Size = new System.Drawing.Size(106, 19);
            this.number_Of_Cycles.TabIndex = 2;
            this.number_Of_Cycles.Text = "0";
            this.number_Of_Cycles.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cycle_Box
            // 
            this.cycle_Box.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cycle_Box.Location = new System.Drawing.Point(16, 452);
            this.cycle_Box.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.cycle_Box.Name = "cycle_Box";
            this.cycle_Box.Size = new System.Drawing.Size(170, 39);
            this.cycle_Box.TabIndex = 3;
            this.cycle_Box.TabStop = false;
            this.cycle_Box.Text = "Cycle";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.panel1.Controls.Add(this.picSettings);
            this.panel1.Controls.Add(this.picSaveSim);
            this.panel1.Controls.Add(this.picLoadSim);
            this.panel1.Controls.Add(this.picNewSim);
            this.panel1.Controls.Add(this.picStartStop);
            this.panel1.Controls.Add(this.grpAddCell);
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.txtSpeed);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.trackSpeed);
            this.panel1.Controls.Add(this.lnkSettings);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.lnkSaveSim);
            this.panel1.Controls.Add(this.lnkLoadSim);
            this.panel1.Controls.Add(this.number_Of_Cycles);
            this.panel1.Controls.Add(this.lnkNewSim);
            this.panel1.Controls.Add(this.lnkStartStopSim);
            this.panel1.Controls.Add(this.cycle_Box);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Location = new System.Drawing.Point(1, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(200, 504);
            this.panel1.TabIndex = 8;
            // 
            // picSettings
            // 
            this.picSettings.Location = new System.Drawing.Point(18, 152);
            this.picSettings.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.picSettings.Name = "picSettings";
            this.picSettings.Size = new System.Drawing.Size(16, 16);
            this.picSettings.TabIndex = 21;
            this.picSettings.TabStop = false;
            // 
            // picSaveSim
            // 
            this.picSaveSim.Location = new System.Drawing.Point(18, 123);
            this.picSaveSim.Name = "picSaveSim";
            this.picSaveSim.Size = new System.Drawing.Size(16, 16);
            this.picSaveSim.TabIndex = 20;
            this.picSaveSim.TabStop = false;
            // 
            // picLoadSim
            // 
            this.picLoadSim.Location = new System.Drawing.Point(18, 102);
            this.picLoadSim.Name = "picLoadSim";
            this.picLoadSim.Size = new System.Drawing.Size(16, 16);
            this.picLoadSim.TabIndex = 19;
            this.picLoadSim.TabStop = false;
            // 
            // picNewSim
            // 
            this.picNewSim.Location = new System.Drawing.Point(18, 81);
            this.picNewSim.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.picNewSim.Name = "picNewSim";
            this.picNewSim.Size = new System.Drawing.Size(16, 16);
            this.picNewSim.TabIndex = 18;
            this.picNewSim.TabStop = false;
            // 
            // picStartStop
            // 
            this.picStartStop.Location = new System.Drawing.Point(18, 51);
            this.picStartStop.Name = "picStartStop";
            this.picStartStop.Size = new System.Drawing.Size(16, 16);
            this.picStartStop.TabIndex = 17;
            this.picStartStop.TabStop = false;
            // 
            // grpAddCell
            // 
            this.grpAddCell.Controls.Add(this.radioSick);
            this.grpAddCell.Controls.Add(this.radioOld);
            this.grpAddCell.Controls.Add(this.radioMidAge);
            this.grpAddCell.Controls.Add(this.radioYoung);
            this.grpAddCell.Location = new System.Drawing.Point(12, 324);
            this.grpAddCell.Name = "grpAddCell";
            this.grpAddCell.Size = new System.Drawing.Size(174, 123);
            this.grpAddCell.TabIndex = 16;
            this.grpAddCell.TabStop = false;
            this.grpAddCell.Text = "Add cell";
            // 
            // radioSick
            // 
            this.radioSick.AutoSize = true;
            this.radioSick.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioSick.ForeColor = System.Drawing.Color.Red;
            this.radioSick.Location = new System.Drawing.Point(13, 92);
            this.radioSick.Name = "radioSick";
            this.radioSick.Size = new System.Drawing.Size(46, 17);
            this.radioSick.TabIndex = 18;
            this.radioSick.Text = "Sick";
            // 
            // radioOld
            // 
            this.radioOld.AutoSize = true;
            this.radioOld.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioOld.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.radioOld.Location = new System.Drawing.Point(13, 68);
            this.radioOld.Name = "radioOld";
            this.radioOld.Size = new System.Drawing.Size(40, 17);
            this.radioOld.TabIndex = 17;
            this.radioOld.Text = "Old";
            // 
            // radioMidAge
            // 
            this.radioMidAge.AutoSize = true;
            this.radioMidAge.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioMidAge.ForeColor = System.Drawing.Color.Blue;
            this.radioMidAge.Location = new System.Drawing.Point(13, 44);
            this.radioMidAge.Name = "radioMidAge";
            this.radioMidAge.Size = new System.Drawing.Size(62, 17);
            this.radioMidAge.TabIndex = 16;
            this.radioMidAge.Text = "Mid-life";
            // 
            // radioYoung
            // 
            this.radioYoung.AutoSize = true;
            this.radioYoung.Checked = true;
            this.radioYoung.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.radioYoung.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.radioYoung.Location = new System.Drawing.Point(13, 20);
            this.radioYoung.Name = "radioYoung";
            this.radioYoung.Size = new System.Drawing.Size(57, 17);
            this.radioYoung.TabIndex = 15;
            this.radioYoung.TabStop = true;
            this.radioYoung.Text = "Young";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(164, 295);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(22, 14);
            this.label6.TabIndex = 14;
            this.label6.Text = "ms.";
            // 
            // txtSpeed
            // 
            this.txtSpeed.Location = new System.Drawing.Point(95, 292);
            this.txtSpeed.Name = "txtSpeed";
            this.txtSpeed.Size = new System.Drawing.Size(69, 20);
            this.txtSpeed.TabIndex = 12;
            this.txtSpeed.Text = "650";
            this.txtSpeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtSpeed.Leave += new System.EventHandler(this.txtSpeed_Leave);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 223);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(40, 14);
            this.label5.TabIndex = 11;
            this.label5.Text = "Speed:";
            // 
            // trackSpeed
            // 
            this.trackSpeed.LargeChange = 200;
            this.trackSpeed.Location = new System.Drawing.Point(12, 244);
            this.trackSpeed.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.trackSpeed.Maximum = 2000;
            this.trackSpeed.Minimum = 200;
            this.trackSpeed.Name = "trackSpeed";
            this.trackSpeed.Size = new System.Drawing.Size(174, 45);
            this.trackSpeed.SmallChange = 50;
            this.trackSpeed.TabIndex = 10;
            this.trackSpeed.TickFrequency = 200;
            this.trackSpeed.Value = 650;
            this.trackSpeed.ValueChanged += new System.EventHandler(this.trackSpeed_ValueChanged);
            this.trackSpeed.Scroll += new System.EventHandler(this.trackSpeed_Scroll);
            // 
            // lnkSettings
            // 
            this.lnkSettings.AutoSize = true;
            this.lnkSettings.Links.Add(new System.Windows.Forms.LinkLabel.Link(0, 11));
            this.lnkSettings.Location = new System.Drawing.Point(34, 154);
            this.lnkSettings.Name = "lnkSettings";
            this.lnkSettings.Size = new System.Drawing.Size(55, 14);
            this.lnkSettings.TabIndex = 8;
            this.lnkSettings.TabStop = true;
            this.lnkSettings.Text = "Settings...";
            this.lnkSettings.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSettings_LinkClicked);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(18, 32);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(88, 14);
            this.label2.TabIndex = 5;
            this.label2.Text = "Select an option:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(12, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(98, 14);
            this.label1.TabIndex = 4;
            this.label1.Text = "Game of Life.NET";
            // 
            // lnkSaveSim
            // 
            this.lnkSaveSim.AutoSize = true;
            this.lnkSaveSim.Links.Add(new System.Windows.Forms.LinkLabel.Link(0, 21));
            this.lnkSaveSim.Location = new System.Drawing.Point(34, 125);
            this.lnkSaveSim.Name = "lnkSaveSim";
            this.lnkSaveSim.Size = new System.Drawing.Size(109, 14);
            this.lnkSaveSim.TabIndex = 3;
            this.lnkSaveSim.TabStop = true;
            this.lnkSaveSim.Text = "Save simulation as...";
            this.lnkSaveSim.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSaveSim_LinkClicked);
            // 
            // lnkLoadSim
            // 
            this.lnkLoadSim.AutoSize = true;
            this.lnkLoadSim.Links.Add(new System.Windows.Forms.LinkLabel.Link(0, 18));
            this.lnkLoadSim.Location = new System.Drawing.Point(34, 104);
            this.lnkLoadSim.Name = "lnkLoadSim";
            this.lnkLoadSim.Size = new System.Drawing.Size(93, 14);
            this.lnkLoadSim.TabIndex = 2;
            this.lnkLoadSim.TabStop = true;
            this.lnkLoadSim.Text = "Load simulation...";
            this.lnkLoadSim.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkLoadSim_LinkClicked);
            // 
            // lnkNewSim
            // 
            this.lnkNewSim.AutoSize = true;
            this.lnkNewSim.Links.Add(new System.Windows.Forms.LinkLabel.Link(0, 14));
            this.lnkNewSim.Location = new System.Drawing.Point(34, 83);
            this.lnkNewSim.Name = "lnkNewSim";
            this.lnkNewSim.Size = new System.Drawing.Size(81, 14);
            this.lnkNewSim.TabIndex = 1;
            this.lnkNewSim.TabStop = true;
            this.lnkNewSim.Text = "New simulation";
            this.lnkNewSim.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkNewSim_LinkClicked);
            // 
            // lnkStartStopSim
            // 
            this.lnkStartStopSim.AutoSize = true;
            this.lnkStartStopSim.Links.Add(new System.Windows.Forms.LinkLabel.Link(0, 21));
            this.lnkStartStopSim.Location = new System.Drawing.Point(34, 53);
            this.lnkStartStopSim.Margin = new System.Windows.Forms.Padding(3, 3, 3, 2);
            this.lnkStartStopSim.Name = "lnkStartStopSim";
            this.lnkStartStopSim.Size = new System.Drawing.Size(82, 14);
            this.lnkStartStopSim.TabIndex = 0;
            this.lnkStartStopSim.TabStop = true;
            this.lnkStartStopSim.Text = "Start simulation";
            this.lnkStartStopSim.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkStartStopSim_LinkClicked);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(18, 62);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(148, 14);
            this.label3.TabIndex = 6;
            this.label3.Text = "_______________________";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(18, 133);
            this.label4.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(148, 14);
            this.label4.TabIndex = 7;
            this.label4.Text = "_______________________";
            // 
            // imageListIcons
            // 
            this.imageListIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageListIcons.ImageSize = new System.Drawing.Size(16, 16);
            this.imageListIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListIcons.ImageStream")));
            this.imageListIcons.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListIcons.Images.SetKeyName(0, "1.bmp");
            this.imageListIcons.Images.SetKeyName(1, "2.bmp");
            this.imageListIcons.Images.SetKeyName(2, "3.bmp");
            this.imageListIcons.Images.SetKeyName(3, "4.bmp");
            this.imageListIcons.Images.SetKeyName(4, "5.bmp");
            this.imageListIcons.Images.SetKeyName(5, "6.bmp");
            this.imageListIcons.Images.SetKeyName(6, "7.bmp");
            // 
            // openFileDialog
            // 
            this.openFileDialog.DefaultExt = "gol";
            this.openFileDialog.Filter = "Simulation Files (*.gol)|*.gol|All Files (*.*)|*.*";
            this.openFileDialog.Title = "Load simulation file";
            this.openFileDialog.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog_FileOk);
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.Filter = "Simulation Files (*.gol)|*.gol|All Files (*.*)|*.*";
            this.saveFileDialog.Title = "Save simulation file";
            // 
            // main_Window
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(714, 511);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.environment_Window);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "main_Window";
            this.Text = "Game of Life.NET";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.main_Window_FormClosing);
            this.Load += new System.EventHandler(this.main_Window_Load);
            ((System.ComponentModel.ISupportInitialize)(this.environment_Window)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picSettings)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSaveSim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadSim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picNewSim)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picStartStop)).EndInit();
            this.grpAddCell.ResumeLayout(false);
            this.grpAddCell.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackSpeed)).EndInit();
            this.ResumeLayout(false);
        }
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		public static void Main(String[] args)
		{
			// Runs the message loop until this window closes.
			Application.Run(new main_Window());
		}

		/// <summary>
		/// Handle Mouse down events on the grid.
		/// </summary>
		private void environment_Window_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// While running, a click is ignored unless spawning is allowed; while stopped, every
			// click goes through.
			if(isRunning)
				if(!settingAllowSpawning)
				    return;

			
			// Set before the range check, so even a click past the cells makes a later clear ask
			// for confirmation.
			changesMade = true;
			// Maps a pixel to a 10-pixel cell, for example e.X = 137 gives (137 - 7) / 10 = 13.
			int	xVal = (e.X - e.X % 10) / 10;
			int	yVal = (e.Y - e.Y % 10) / 10;
			// The picture box is wider and taller than the 50 by 50 cells: a click past them is
			// on no cell.
			if(xVal >= 50 || yVal >= 50)
				return;
			int cellType = 0;

			// Turns the checked radio button into the code passed to clickCell: 2, 3 or 4, else 1
			// for Young.
			if(radioMidAge.Checked)
				cellType = 2;
			else if(radioOld.Checked)
				cellType = 3;
			else if(radioSick.Checked)
				cellType = 4;
			else
				cellType = 1;
			gridHandle.clickCell(xVal, yVal, cellType);

            environment_Window.Image = gridHandle.getGridImage();
		}

		/// <summary>
		/// Handle timer ticks.
		/// </summary>
		private void simulation_Timer_Tick(object sender, System.EventArgs e)
		{
			// Each tick advances the grid one step, redraws it and counts one cycle.
			changesMade = true;
			gridHandle.updateGrid();
			environment_Window.Image = gridHandle.getGridImage();
			currentCount++;
			number_Of_Cycles.Text =""+currentCount;
		}

		/// <summary>
		/// Global clear enviroment method.
		/// </summary>
		private void clear_Environment_Click(object sender, System.EventArgs e)
		{
			this.clearEnv();
		}

		/// <summary>
		/// Clears the envirment of all living cells.
		/// </summary>
		private bool clearEnv()
		{
			// Returns false when the user answers No and nothing is cleared, otherwise true after
			// the grid, counter and flag are reset.
			if(changesMade)
			{
				if(MessageBox.Show("Are you sure?","Game of Life.NET",MessageBoxButtons.YesNo,MessageBoxIcon.Warning).Equals(
					DialogResult.No))
				{
					return false;
				}
			} // end change made
		
			currentCount = 0;
			number_Of_Cycles.Text =""+currentCount;
		
			gridHandle.clearEnvironment();
			environment_Window.Image = gridHandle.getGridImage();
			changesMade = false;
			return true;
		}

        /// <summary>
        /// Only stores the value; a running timer keeps its period until the next start unless
        /// trackSpeed_ValueChanged sets it directly.
        /// </summary>
        public virtual void setInterval(int inter) => interval = inter;
		

        public virtual int getInterval() => interval;
		

		/// <summary>
		/// Picks up on the speed trackbar having been changed and sets it with the 
		/// new value in a textbox.
		/// </summary>
		private void trackSpeed_Scroll(object sender, System.EventArgs e)
		{
			// Scroll fires only for user moves of the trackbar; the timer itself is updated in
			// trackSpeed_ValueChanged.
			txtSpeed.Text =""+trackSpeed.Value;
		}

		/// <summary>
		/// Start stops the simulation.
		/// </summary>
		private void lnkStartStopSim_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Image 0 is the start icon and image 1 the stop icon, matching the link text.
			if(isRunning)
			{			
				number_Of_Cycles.Text =""+currentCount;
				simulation_Timer.Enabled = false;
				this.lnkStartStopSim.Text = "Start simulation";
				picStartStop.Image = imageListIcons.Images[0];
			}
			else
			{
				// interval is copied in here, so a value set through setInterval takes effect at
				// the next start.
				simulation_Timer.Interval = interval;
				simulation_Timer.Enabled = true;
				this.lnkStartStopSim.Text = "Stop simulation";
				picStartStop.Image = imageListIcons.Images[1];
			}
			// The flag is flipped only after both branches above have read the old value, so
			// running becomes stopped and the reverse.
			isRunning = !isRunning;
			// The cell-type choice is locked while running; clicks allowed by settingAllowSpawning
			// still use the last checked type.
			grpAddCell.Enabled = !isRunning;
		}

		/// <summary>
		/// Starts a new simulation by clearing the environment.
		/// </summary>
		private void lnkNewSim_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			this.clearEnv();
		}

		/// <summary>
		/// Opens the settings window.
		/// </summary>
		private void lnkSettings_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Modal, so this window waits until the settings window closes. It receives this
			// window and the current grid reference.
			settings_Window settingsWindow = new settings_Window(this,gridHandle);
			settingsWindow.ShowDialog();
		}

		/// <summary>
		/// Load handler for the main window.
		/// </summary>
		private void main_Window_Load(object sender, System.EventArgs e)
		{
			// Indexes follow the image list order: 0 start, 5 new, 4 load, 3 save, 6 settings.
			picStartStop.Image = imageListIcons.Images[0];
			picNewSim.Image = imageListIcons.Images[5];
			picLoadSim.Image = imageListIcons.Images[4];
			picSaveSim.Image = imageListIcons.Images[3];
			picSettings.Image = imageListIcons.Images[6];

			// Load the configuretion file.
			configXML = new System.Data.DataSet();
			// Reads the preferences from the working directory. A missing or empty file, or one
			// with no row, is read as the default, spawning off, and closing writes it anew.
			FileInfo settingsFile = new FileInfo("./settings.xml");
			if(settingsFile.Exists && settingsFile.Length > 0)
				configXML.ReadXml("./settings.xml");
			// No table was read, so a built-in document supplies one row with spawning off.
			if(configXML.Tables.Count == 0)
				configXML.ReadXml(new StringReader("<settings><config><AllowSpawning>False</AllowSpawning></config></settings>"));
			// Read the stored settings values.
			DataRow dr = configXML.Tables[0].Rows[0];
			// The comparison ignores case; any value other than "true" turns spawning off.
			if(dr["AllowSpawning"].ToString().ToLower().Equals("true"))
			    settingAllowSpawning = true;
			else
			    settingAllowSpawning = false;
		}

		/// <summary>
		/// Event handler for the trackspeed trackbar.
		/// </summary>
		private void trackSpeed_ValueChanged(object sender, System.EventArgs e)
		{
			// Fires for drags, keys and values set from txtSpeed_Leave, and changes the timer at
			// once, even mid-run.
			simulation_Timer.Interval = trackSpeed.Value;
			setInterval(trackSpeed.Value);
		}

		/// <summary>
		/// Closing event handler for the main window.
		/// </summary>
		private void main_Window_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			String ok = "";
			
			// Write out the configuretion state.
			if(settingAllowSpawning)
				ok = "True";
			else 
				ok = "False";

			// Writes back into the same row read at load.
			configXML.Tables[0].Rows[0]["AllowSpawning"] = ok;
			// Overwrites settings.xml in the working directory with the whole DataSet.
			configXML.WriteXml("./settings.xml");
		}

		/// <summary>
		/// Moves the speed trackbar to the value typed in the textbox, or puts the trackbar's value
		/// back when the text is not a whole number in its range.
		/// </summary>
		private void txtSpeed_Leave(object sender, System.EventArgs e)
		{
			// Accepted range is the trackbar's 200 to 2000. For example, "800" moves the trackbar
			// and through ValueChanged the timer, while "50" or "abc" puts the trackbar value back
			// in the box.
			int speed;
			if(int.TryParse(txtSpeed.Text, out speed) && speed >= trackSpeed.Minimum && speed <= trackSpeed.Maximum)
				trackSpeed.Value = speed;
			else
				txtSpeed.Text =""+trackSpeed.Value;
		}

		/// <summary>
		/// Saves the current simulation to the file chosen in the save file dialog box.
		/// </summary>
		private void lnkSaveSim_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// Nothing is written when the dialog is cancelled. The whole Environment object graph
			// is serialized, so it must be serializable.
			if(saveFileDialog.ShowDialog() == DialogResult.OK)
				using(Stream file = saveFileDialog.OpenFile())
					new BinaryFormatter().Serialize(file, gridHandle);
		}

		/// <summary>
		/// Shows the open file dialog box; its FileOk handler loads the chosen simulation.
		/// </summary>
		private void lnkLoadSim_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			// The result is ignored; loading happens in openFileDialog_FileOk before the dialog
			// closes.
			openFileDialog.ShowDialog();
		}

		/// <summary>
		/// Event handler for the open file dialog box.
		/// </summary>
		private void openFileDialog_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
		{
			try
			{
				// gridHandle is assigned only after deserializing and casting both succeed. The
				// cycle counter and changesMade are left as they were.
				using(Stream file = File.OpenRead(openFileDialog.FileName))
					gridHandle = (Environment)new BinaryFormatter().Deserialize(file);
			}
			catch(Exception)
			{
				// The current simulation stays, and the dialog stays open for another choice.
				MessageBox.Show(openFileDialog.FileName + " is not a saved simulation.","Game of Life.NET",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				// Cancelling FileOk keeps the dialog open.
				e.Cancel = true;
				return;
			}
			// Shows the loaded grid.
			environment_Window.Image = gridHandle.getGridImage();
		}
	}
}
