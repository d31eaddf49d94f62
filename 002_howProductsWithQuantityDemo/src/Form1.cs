/*
 * Lets the user pick an XML document and an XSLT stylesheet through file dialogs, then transforms
 * the XML and writes the result to a file chosen in a save dialog. The text typed in the quantity
 * box is passed to the stylesheet as a parameter. The two load handlers fill the shared xmlDoc and
 * xsltDoc fields, in either order. Saving needs both: the save button is enabled only after an XML
 * load, and its handler refuses to run without a stylesheet.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using System.IO;


namespace howProductsWithQuantityDemo
{
    /// <summary>
    /// Summary description for Form1.
    /// </summary>
    public partial class Form1 : System.Windows.Forms.Form
    {
        private System.Windows.Forms.OpenFileDialog openXMLFile;
        private System.Windows.Forms.Button btnLoadXMLFile;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtQuantity;
        private System.Windows.Forms.Button btnViewResults;
        private System.Windows.Forms.Button btnLoadXSLTFile;
        private System.Windows.Forms.OpenFileDialog openXSLTFile;
        private System.Windows.Forms.SaveFileDialog saveTransformation;
        /// <summary>
        /// Stays null until an XML file is chosen, which is why the save button starts disabled.
        /// </summary>
        private XmlDocument xmlDoc = null;
        /// <summary>
        /// The save button does not depend on this field, so btnViewResults_Click checks it for
        /// null.
        /// </summary>
        private XslTransform xsltDoc = null;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        public Form1()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if(disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.openXMLFile = new System.Windows.Forms.OpenFileDialog();
            this.btnLoadXMLFile = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtQuantity = new System.Windows.Forms.TextBox();
            this.btnViewResults = new System.Windows.Forms.Button();
            this.btnLoadXSLTFile = new System.Windows.Forms.Button();
            this.openXSLTFile = new System.Windows.Forms.OpenFileDialog();
            this.saveTransformation = new System.Windows.Forms.SaveFileDialog();
            this.SuspendLayout();
            // 
            // openXMLFile
            // 
            this.openXMLFile.Filter = "XML Files|*.xml|All Files|*.*";
            // 
            // btnLoadXMLFile
            // 
            this.btnLoadXMLFile.Location = new System.Drawing.Point(32, 8);
            this.btnLoadXMLFile.Name = "btnLoadXMLFile";
            this.btnLoadXMLFile.Size = new System.Drawing.Size(168, 24);
            this.btnLoadXMLFile.TabIndex = 0;
            this.btnLoadXMLFile.Text = "Load an XML File";
            this.btnLoadXMLFile.Click += new System.EventHandler(this.btnLoadXMLFile_Click);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(96, 64);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(296, 16);
            this.label1.TabIndex = 1;
            this.label1.Text = "Return only those products with a quantity greater than...";
            // 
            // txtQuantity
            // 
            this.txtQuantity.Location = new System.Drawing.Point(104, 80);
            this.txtQuantity.Name = "txtQuantity";
            this.txtQuantity.Size = new System.Drawing.Size(176, 20);
            this.txtQuantity.TabIndex = 2;
            this.txtQuantity.Text = "";
            // 
            // btnViewResults
            // 
            this.btnViewResults.Enabled = false;
            this.btnViewResults.Location = new System.Drawing.Point(168, 112);
            this.btnViewResults.Name = "btnViewResults";
            this.btnViewResults.Size = new System.Drawing.Size(136, 24);
            this.btnViewResults.TabIndex = 3;
            this.btnViewResults.Text = "Save Results";
            this.btnViewResults.Click += new System.EventHandler(this.btnViewResults_Click);
            // 
            // btnLoadXSLTFile
            // 
            this.btnLoadXSLTFile.Location = new System.Drawing.Point(256, 8);
            this.btnLoadXSLTFile.Name = "btnLoadXSLTFile";
            this.btnLoadXSLTFile.Size = new System.Drawing.Size(168, 24);
            this.btnLoadXSLTFile.TabIndex = 5;
            this.btnLoadXSLTFile.Text = "Load an XSLT File";
            this.btnLoadXSLTFile.Click += new System.EventHandler(this.btnLoadXSLTFile_Click);
            // 
            // openXSLTFile
            // 
            this.openXSLTFile.Filter = "XSLT Stylesheet|*.xsl|All Files|*.*";
            // 
            // saveTransformation
            // 
            this.saveTransformation.FileName = "doc1";
            this.saveTransformation.Filter = "XML Files|*.xml";
            // 
            // Form1
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(488, 141);
            this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                          this.btnLoadXSLTFile,
                                                                          this.btnViewResults,
                                                                          this.txtQuantity,
                                                                          this.label1,
                                                                          this.btnLoadXMLFile});
            this.Name = "Form1";
            this.Text = "XSLT Parameters Demo";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main() 
        {
            Application.Run(new Form1());
        }

        private void Form1_Load(object sender, System.EventArgs e)
        {
        }

        private void btnLoadXMLFile_Click(object sender, System.EventArgs e)
        {
            // Cancelling the dialog keeps any earlier document and the current button state.
            if(openXMLFile.ShowDialog() == DialogResult.OK)
            {
                xmlDoc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                xmlDoc.XmlResolver = null;
                xmlDoc.Load(openXMLFile.FileName);
                // Enabling the button only here means xmlDoc holds a loaded document whenever a
                // transform can start.
                btnViewResults.Enabled = true;
            }
        }       

        private void btnViewResults_Click(object sender, System.EventArgs e)
        {
            // Loading an XML file is enough to enable Save, so the stylesheet may still be
            // missing.
            if(xsltDoc == null)
            {
                MessageBox.Show("Load an XSLT file first.");
                return;
            }
            if(saveTransformation.ShowDialog() == DialogResult.OK)
            {
                // The stylesheet reads the typed text as its parameter named quantity.
                XsltArgumentList xslArg = new XsltArgumentList();
                // The empty namespace URI matches a parameter with no namespace. The text is
                // passed unchanged as a string, even when empty, so any numeric comparison is up
                // to the stylesheet.
                xslArg.AddParam("quantity", "", txtQuantity.Text);
                // StreamWriter creates or overwrites the chosen file, and the using block closes
                // it after the transform.
                using (StreamWriter writer = new StreamWriter(saveTransformation.FileName))
                {
                    xsltDoc.Transform(xmlDoc, xslArg, writer);
                }
            }
        }
        private void btnLoadXSLTFile_Click(object sender, System.EventArgs e)
        {
            if(openXSLTFile.ShowDialog() == DialogResult.OK)
            {
                xsltDoc = new XslTransform();
                // A newly loaded stylesheet replaces the earlier one and applies from the next
                // save.
                xsltDoc.Load(openXSLTFile.FileName);
            }
        }
    }
}
