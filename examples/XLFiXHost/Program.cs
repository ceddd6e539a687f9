/*
 * Example: plays the spreadsheet host for the XLFiX add-in (043), with the host stand-in: loads XLFiX.Connect,
 * connects it, lists the buttons it puts in the host, presses About, Session Manager and Dictionary Editor (the last
 * two are refused: there is no activation key), right-clicks a range and presses Send, and unloads the add-in.
 * Each window stays until closed, or for the given seconds, if any.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Extensibility;
using Microsoft.Office.Core;
using Excel = Microsoft.Office.Interop.Excel;

static class Program
{
    [STAThread]
    static void Main(string[] args)
    {
        if (args.Length > 0)
        {
            var closer = new Timer { Interval = int.Parse(args[0]) * 1000, Enabled = true };
            closer.Tick += (s, e) =>
            {
                foreach (Form open in Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList())
                {
                    Console.WriteLine("  closing window \"" + open.Text + "\"");
                    open.Close();
                }
            };
        }
        var excel = new Excel.Application();
        Excel.Workbook book = excel.Workbooks.Add();
        var addIn = (IDTExtensibility2)Activator.CreateInstance(Type.GetType("XLFiX.Connect, XLFiX"));
        Array custom = new object[0];
        addIn.OnConnection(excel, ext_ConnectMode.ext_cm_AfterStartup, null, ref custom);
        var menu = (CommandBarPopup)excel.CommandBars["XLFiX"].Controls[1];
        Console.WriteLine("XLFiX menu: " + string.Join(", ", Enumerable.Range(1, menu.Controls.Count).Select(i => menu.Controls[i].Caption)));
        foreach (string bar in new[] { "Cell", "Row" })
            Console.WriteLine(bar + " menu: " + excel.CommandBars[bar].Controls[1].Caption);

        foreach (string caption in new[] { "About XLFiX...", "Session Manager...", "Dictionary Editor..." })
        {
            Console.WriteLine("Pressing " + caption);
            menu.Controls[caption].Execute();
            while (Application.OpenForms.Cast<Form>().Any(f => f.Visible)) { Application.DoEvents(); System.Threading.Thread.Sleep(50); }
        }

        var sheet = (Excel.Worksheet)book.Worksheets[1];
        sheet.get_Range("A1", "C1").Value2 = new object[] { "BeginString", "MsgType", "Symbol" };
        sheet.get_Range("A2", "C2").Value2 = new object[] { "FIX.4.2", "D", "IBM" };
        excel.RightClick(sheet.get_Range("A1", "C2"));
        var send = excel.CommandBars["Cell"].Controls[1];
        Console.WriteLine("Right click on " + sheet.get_Range("A1", "C2").get_Address(true, true, Excel.XlReferenceStyle.xlA1, null, null) +
            ": Send " + (send.Enabled ? "enabled" : "disabled (no Session Manager open)"));

        addIn.OnDisconnection(ext_DisconnectMode.ext_dm_UserClosed, ref custom);
        Console.WriteLine("Unloaded; XLFiX toolbar left: " + Enumerable.Range(1, excel.CommandBars.Count).Any(i => excel.CommandBars[i].Name == "XLFiX"));
    }
}
