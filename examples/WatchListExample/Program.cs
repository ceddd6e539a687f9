/*
 * Example: hosts the watch list wrapper AxMiroliaWatch on a form, with the stand-in control
 * behind it (no COM here), and handles its events. Type a symbol and press Add; a click on a row
 * of the list is the control's own symbol click. Closes after the given seconds, if any.
 */
using System;
using System.Windows.Forms;
using AxValreTra;
using MiroliaControls;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        var form = new Form { Text = "Watch list", Width = 420, Height = 320 };
        // Mono's AxHost makes no window (CreateHandle is not supported), so the wrapper sits on
        // the form in a hidden panel and the list below shows its rows.
        var watch = new AxMiroliaWatch();
        var host = new Panel { Visible = false };
        host.Controls.Add(watch);
        var control = new MiroliaWatchControl();
        var symbol = new TextBox { Text = "IBM", Dock = DockStyle.Top };
        var add = new Button { Text = "Add", Dock = DockStyle.Top };
        var rows = new ListBox { Dock = DockStyle.Fill };
        form.Controls.AddRange(new Control[] { rows, add, symbol, host });

        watch.OnWatchlistChanged += (s, e) => form.Text = "Watch list: " + e.newList;
        watch.OnSymbolItemChanged += (s, e) =>
        {
            Console.WriteLine("OnSymbolItemChanged " + e.symbol + (e.bMouse ? " (clicked)" : " (added)"));
            rows.Items.Clear();
            rows.Items.AddRange(watch.GetExportData().Split('\n'));
        };
        add.Click += (s, e) => watch.AddSymbol(symbol.Text);
        rows.Click += (s, e) => { if (rows.SelectedItem != null) control.ClickSymbol((string)rows.SelectedItem); };
        form.Shown += (s, e) =>
        {
            // The stand-in goes behind the wrapper once the form stands (no COM activation here).
            control.Advise(watch.AttachControl(control));
            watch.Watchlist = "Tech";
            watch.AddSymbol("MSFT");
            Console.WriteLine(form.Text + ": " + watch.GetExportData());
        };
        if (args.Length > 0)
        {
            var timer = new Timer { Interval = int.Parse(args[0]) * 1000 };
            timer.Tick += (s, e) => form.Close();
            timer.Start();
        }
        Application.Run(form);
    }
}
