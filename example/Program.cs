// The start: a short example program that plays the host's part with the options page. It shows the
// page in a window, raises PreparePage when the window opens, CommitChanges on OK (then closes), and
// RestoreDefaults on Restore Defaults. Closing the window otherwise saves nothing.
using System;
using System.Drawing;
using System.Windows.Forms;
using Refactor_Extractions;

static class Program
{
    [STAThread]
    static void Main()
    {
        OptExtractMethod page = new OptExtractMethod();
        Form form = new Form();
        form.Text = page.Category + " - " + page.PageName;
        form.ClientSize = new Size(page.Width, page.Height + 40);
        page.Dock = DockStyle.Fill;

        FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
        Button ok = new Button { Text = "OK" };
        ok.Click += delegate { page.RaiseCommitChanges(); form.Close(); };
        Button restoreDefaults = new Button { Text = "Restore Defaults", AutoSize = true };
        restoreDefaults.Click += delegate { page.RaiseRestoreDefaults(); };
        buttons.Controls.Add(ok);
        buttons.Controls.Add(restoreDefaults);

        form.Controls.Add(page);
        form.Controls.Add(buttons);
        form.Load += delegate { page.RaisePreparePage(); };
        Application.Run(form);
    }
}
