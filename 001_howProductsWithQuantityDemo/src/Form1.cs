/*
 * Loads an XML document and an XSLT stylesheet picked through file dialogs, then transforms the
 * XML into a file the user chooses. During the transform, a SalesTaxComputor is exposed to the
 * stylesheet as an extension object. The two loaded documents live in fields shared by the click
 * handlers. The XML and XSLT files may be loaded in either order, but saving needs both.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;

namespace howProductsWithQuantityDemo
{
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.OpenFileDialog openXMLFile;
		private System.Xml.XmlDocument xmlDoc = null;
		private System.Xml.Xsl.XslTransform xsltDoc = null;
		private System.Windows.Forms.Button btnLoadXMLFile;
		private System.Windows.Forms.Button btnViewResults;
		private System.Windows.Forms.Button btnLoadXSLTFile;
		private System.Windows.Forms.OpenFileDialog openXSLTFile;
		private System.Windows.Forms.SaveFileDialog saveTransformation;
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
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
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
			// btnViewResults
			// 
			this.btnViewResults.Enabled = false;
			this.btnViewResults.Location = new System.Drawing.Point(168, 40);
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
			this.ClientSize = new System.Drawing.Size(488, 77);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																			  this.btnLoadXSLTFile,
																			  this.btnViewResults,
																			  this.btnLoadXMLFile});
			this.Name = "Form1";
			this.Text = "External Extension Function";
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
			if (openXMLFile.ShowDialog() == DialogResult.OK)
			{
				xmlDoc = new XmlDocument();
				// A null resolver stops loading from fetching external resources such as DTDs or
				// external entities.
				xmlDoc.XmlResolver = null;
				xmlDoc.Load(openXMLFile.FileName);
				// The save button turns on only after a successful Load, because a throwing Load
				// skips this line. That keeps xmlDoc non-null by the time the save handler runs.
				btnViewResults.Enabled = true;
			}
		}

		private void btnViewResults_Click(object sender, System.EventArgs e)
		{
			// The save button's enabled state only guarantees the XML, so the stylesheet needs
			// this separate check.
			if (xsltDoc == null)
			{
				MessageBox.Show("Load an XSLT file first.");
				return;
			}
			if (saveTransformation.ShowDialog()==DialogResult.OK)
			{
				// create 'external extension object'				
				XsltArgumentList xslArg = new XsltArgumentList();
				// Stylesheet calls to functions in this namespace URI are routed to public methods
				// of this object, so the stylesheet must bind a prefix to the same URI.
				xslArg.AddExtensionObject("http://www.foo.com", new SalesTaxComputor());
				// A null encoding writes UTF-8, and the using block closes the file even if
				// Transform throws.
				using (XmlTextWriter writer = new XmlTextWriter(saveTransformation.FileName, null))
				{
					xsltDoc.Transform(xmlDoc, xslArg, writer);
				}
			}
		}

		private void btnLoadXSLTFile_Click(object sender, System.EventArgs e)
		{
			if(openXSLTFile.ShowDialog() == DialogResult.OK)
			{
				// Each selection replaces any earlier stylesheet.
				xsltDoc = new XslTransform();
				xsltDoc.Load(openXSLTFile.FileName);
			}
		}
	}
}
