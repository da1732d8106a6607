/*
 * Defines two modeless test windows that TNVTest_TwoAddons_Addon02 opens. Each has an OK button
 * and a text box, and Form2 can also list the shape names on Visio's active page. The owning addon
 * calls SpecialInit after Show to pass in a close callback and itself. However a form closes, its
 * Closing handler calls that callback, which lets the addon drop the form and queue its session's
 * end.
 */
namespace NVTest_TwoAddons {
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    class NVTest_TwoAddons_Addon02_Form1 : System.Windows.Forms.Form {

        System.Windows.Forms.Button bt_OK;
        System.Windows.Forms.TextBox textBox1;
        System.Windows.Forms.Label label1;

        /// <summary>
        /// Callback from the owning addon. It stays unset until SpecialInit runs, and the Closing
        /// handler relies on it.
        /// </summary>
        private TFormClosing fImClosing;
        private TNVTest_TwoAddons_Addon02 fOwnerAddon;

        private System.ComponentModel.Container components = null;

        public NVTest_TwoAddons_Addon02_Form1() {
            InitializeComponent();
        }//ctor

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }//Dispose()

        //---------

        private void InitializeComponent() {
            this.bt_OK = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // bt_OK
            // 
            this.bt_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_OK.Location = new System.Drawing.Point(208, 8);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.TabIndex = 0;
            this.bt_OK.Text = "OK";
            this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(16, 80);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(272, 176);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "textBox1";
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(256, 24);
            this.label1.TabIndex = 2;
            this.label1.Text = "Simple window, no Win API fiddling with HWnds";
            // 
            // NVTest_TwoAddons_Addon02_Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(320, 271);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.bt_OK);
            this.Name = "NVTest_TwoAddons_Addon02_Form1";
            this.Text = "NVTest_TwoAddons_Addon02_Form1";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.NVTest_TwoAddons_Addon02_Form1_Closing);
            this.ResumeLayout(false);
        }//InitializeComponent()

        /// <summary>
        /// Close raises Closing, so the OK button ends the session through the same path as the
        /// window's close box.
        /// </summary>
        private void bt_OK_Click(object sender, System.EventArgs e) {
            this.Close();
        }
        //.......

        public void SpecialInit(TFormClosing AClosingMethod, TNVTest_TwoAddons_Addon02 AAddon) {
            // Must run before the form can close, since the Closing handler invokes this delegate.
            fImClosing = AClosingMethod;
            fOwnerAddon = AAddon;
        }//SpecialInit()

        /// <summary>
        /// Runs for every close, whether from the user or from the addon's Form1_Close.
        /// </summary>
        private void NVTest_TwoAddons_Addon02_Form1_Closing(object sender, CancelEventArgs e) {
            fImClosing();
        }//NVTest_TwoAddons_Addon02_Form1_Closing()

    }
}//NVTest_TwoAddons

namespace NVTest_TwoAddons {

    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;

    using Visio = Microsoft.Office.Interop.Visio;

    class NVTest_TwoAddons_Addon02_Form2 : System.Windows.Forms.Form {

        System.Windows.Forms.Panel panel1;
        System.Windows.Forms.Label label1;
        System.Windows.Forms.Button bt_OK;
        System.Windows.Forms.Button bt_ShapesList;
        System.Windows.Forms.TextBox textBox1;

        /// <summary>
        /// Callback from the owning addon. It stays unset until SpecialInit runs, and the Closing
        /// handler relies on it.
        /// </summary>
        private TFormClosing fImClosing;
        /// <summary>
        /// Used by the shapes button to reach Visio through the owning library.
        /// </summary>
        private TNVTest_TwoAddons_Addon02 fOwnerAddon;

        private System.ComponentModel.Container components = null;

        public NVTest_TwoAddons_Addon02_Form2() {
            InitializeComponent();
        }//ctor

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }//Dispose()

        //---------

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.bt_ShapesList = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.bt_OK = new System.Windows.Forms.Button();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bt_ShapesList);
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.bt_OK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(360, 72);
            this.panel1.TabIndex = 4;
            // 
            // bt_ShapesList
            // 
            this.bt_ShapesList.Location = new System.Drawing.Point(16, 40);
            this.bt_ShapesList.Name = "bt_ShapesList";
            this.bt_ShapesList.TabIndex = 6;
            this.bt_ShapesList.Text = "List Shapes";
            this.bt_ShapesList.Click += new System.EventHandler(this.bt_ShapesList_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(16, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(256, 24);
            this.label1.TabIndex = 5;
            this.label1.Text = "Form with some Win API fiddling with HWnds";
            // 
            // bt_OK
            // 
            this.bt_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.bt_OK.Location = new System.Drawing.Point(120, 40);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.TabIndex = 4;
            this.bt_OK.Text = "OK";
            this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Location = new System.Drawing.Point(0, 72);
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox1.Size = new System.Drawing.Size(360, 227);
            this.textBox1.TabIndex = 5;
            this.textBox1.Text = "textBox1";
            // 
            // NVTest_TwoAddons_Addon02_Form2
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(360, 299);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.panel1);
            this.Name = "NVTest_TwoAddons_Addon02_Form2";
            this.Text = "NVTest_TwoAddons_Addon02_Form2";
            this.Closing += new System.ComponentModel.CancelEventHandler(this.NVTest_TwoAddons_Addon02_Form2_Closing);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }//InitializeComponent()

        //..........

        public void SpecialInit(TFormClosing AClosingMethod, TNVTest_TwoAddons_Addon02 AAddon) {
            fImClosing = AClosingMethod;
            fOwnerAddon = AAddon;
        }//SpecialInit()

        /// <summary>
        /// Runs for every close, whether from the user or from the addon's Form2_Close.
        /// </summary>
        private void NVTest_TwoAddons_Addon02_Form2_Closing(object sender, CancelEventArgs e) {
            fImClosing();
        }//NVTest_TwoAddons_Addon02_Form2_Closing()

        /// <summary>
        /// Builds one line per shape on the active page, using CRLF because the multiline TextBox
        /// needs it to break lines.
        /// </summary>
        private void bt_ShapesList_Click(object sender, System.EventArgs e) {
            string S = "";
            Visio.Page VPage = fOwnerAddon.OwnerVSL.VisApp.ActivePage;
            if (VPage != null) {
            	foreach (Visio.Shape Shp in VPage.Shapes) S = S + Shp.Name + "\r\n";
            }
            // An empty result means there was no active page or the page had no shapes. Otherwise
            // a header line is prefixed.
            if (S == "") S = "No shapes found"; else S = "Shapes:\r\n" + S;
            textBox1.Text = S;
        }

        private void bt_OK_Click(object sender, System.EventArgs e) {
        	this.Close();
        }

    }
}//NVTest_TwoAddons
