/*
 * Drives two builds of a Windows Forms demo, reached through extern aliases because both declare
 * the same namespace-qualified Form1, by pressing their buttons and answering the file dialogs
 * those buttons open, then checks the XML they write. Run hosts each form on its own STA thread
 * and passes any failure back to the test thread. Click arms a timer before pressing a button so
 * that the modal dialog can be filled in or cancelled. Saved reloads the written file for XPath
 * assertions.
 */
extern alias ExtensionDemo;
extern alias ParametersDemo;
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using Xunit;

public class FormTests
{
    static readonly string Samples = AppDomain.CurrentDomain.BaseDirectory;

    // Shows the form on an STA thread, as Main does, and runs the steps against it.
    static void Run(Func<Form> create, Action<Form> steps)
    {
        // Set by the worker thread and read only after Join, so assertion failures inside steps
        // surface as test failures.
        Exception error = null;
        Thread thread = new Thread(() =>
        {
            // Pins the culture so that any number or currency formatting done by the form does not
            // vary with the machine running the tests.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
            try
            {
                using (Form form = create()) { form.Show(); steps(form); }
            }
            catch (Exception ex) { error = ex; }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        thread.Join();
        if (error != null) throw error;
    }

    // Clicks the button and answers the file dialog it opens with path, or cancels it when path is null.
    static void Click(Form form, string button, string path)
    {
        // The WinForms timer ticks through the message loop that the modal dialog runs, so the
        // dialog can be answered while PerformClick is still blocked.
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form dialog = Application.OpenForms[Application.OpenForms.Count - 1];
            // If the newest open form is still the main form, the dialog has not appeared yet, so
            // the tick waits for the next one.
            if (dialog == form) return;
            timer.Stop();
            if (path == null) { dialog.CancelButton.PerformClick(); return; }
            dialog.ActiveControl.Text = path;
            dialog.AcceptButton.PerformClick();
        };
        timer.Start();
        ((Button)form.Controls[button]).PerformClick();
        // Reached only after the dialog has closed and the button's handler has returned.
        timer.Dispose();
    }

    static XmlDocument Saved(string path)
    {
        XmlDocument doc = new XmlDocument();
        doc.Load(path);
        return doc;
    }

    [Fact]
    public void ExtensionDemoSavesPricesWithTax()
    {
        string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        Run(() => new ExtensionDemo::howProductsWithQuantityDemo.Form1(), form =>
        {
            Control save = form.Controls["btnViewResults"];
            Click(form, "btnLoadXMLFile", null);
            // Cancelling the load dialog must leave saving disabled.
            Assert.False(save.Enabled);
            Click(form, "btnLoadXMLFile", Path.Combine(Samples, "products.xml"));
            Assert.True(save.Enabled);
            Click(form, "btnViewResults", output);
            // Saving before a stylesheet is loaded is expected to write nothing.
            Assert.False(File.Exists(output));
            Click(form, "btnLoadXSLTFile", Path.Combine(Samples, "shippingCost.xsl"));
            Click(form, "btnViewResults", output);
        });
        XmlElement widget = (XmlElement)Saved(output).SelectSingleNode("/products/product[@name='Widget']");
        Assert.Equal("$21.35", widget.GetAttribute("cost"));
        File.Delete(output);
    }

    [Fact]
    public void ParametersDemoSavesProductsAboveQuantity()
    {
        string output = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
        Run(() => new ParametersDemo::howProductsWithQuantityDemo.Form1(), form =>
        {
            Click(form, "btnLoadXMLFile", Path.Combine(Samples, "products.xml"));
            Click(form, "btnViewResults", output);
            Assert.False(File.Exists(output));
            Click(form, "btnLoadXSLTFile", Path.Combine(Samples, "quantity.xsl"));
            // Sets the threshold to 5, and the output is then expected to list exactly Gadget and
            // then Gizmo.
            form.Controls["txtQuantity"].Text = "5";
            Click(form, "btnViewResults", output);
        });
        XmlNodeList names = Saved(output).SelectNodes("/products/product/name");
        Assert.Equal(2, names.Count);
        Assert.Equal("Gadget", names[0].InnerText);
        Assert.Equal("Gizmo", names[1].InnerText);
        File.Delete(output);
    }
}
