/*
 * Drives the Trade Scripts window through the main window's ribbon, using reflection to reach
 * private fields and event handlers. It adds a strategy by answering the name dialog, fills the
 * four scripts and saves them. It then validates twice, once valid and once with a faulty Sell
 * script, checks the function guide and pasting, renames the strategy and removes it. At each step
 * it compares the ribbon's strategy combo with the list captured before the add. The finally block
 * undoes the logon flag and the box answer and deletes either name, so later tests in the "Studio"
 * collection never see them.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CynoNo.Fusion.Studio;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using Xunit;

namespace Tests.Studio
{
    // The Trade Scripts screen behind the logon: its strategy library, four scripts, validation on the solver stand-in's
    // "Trade Script", the function guide, and the ribbon's strategy list kept in step.
    [Collection("Studio")]
    public class TradeScriptJobTests
    {
        /// <summary>
        /// Instance members only: a static private field or handler would not be found, GetField
        /// would return null and Field would throw.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        static T Field<T>(object o, string name) { return (T)o.GetType().GetField(name, Private).GetValue(o); }
        /// <summary>
        /// Calls a designer-wired handler with a null sender and EventArgs.Empty, so a handler that
        /// reads its sender sees null.
        /// </summary>
        static void Handler(object o, string name) { o.GetType().GetMethod(name, Private).Invoke(o, new object[] { null, EventArgs.Empty }); }
        /// <summary>
        /// The four editors are the fields controlScriptBuy, controlScriptSell,
        /// controlScriptExitLong and controlScriptExitShort.
        /// </summary>
        static ControlTradeScript Script(FormTradeScript form, string name) { return Field<ControlTradeScript>(form, "controlScript" + name); }

        // The name dialog answered with the name, then the button that opens it.
        static void Named(FormTradeScript form, string button, string name)
        {
            // The answer is registered first because the handler below opens the dialog and only
            // returns after it.
            ChartJobTests.WhenShown<FormInput>(input => { Field<TextEdit>(input, "textInput").Text = name; input.DialogResult = DialogResult.OK; });
            Handler(form, button);
        }

        [Fact]
        public void TheTradeScriptsScreenAddsEditsValidatesRenamesAndRemovesAStrategy()
        {
            StudioStartTests.OnUiThread(main =>
            {
                Global.bLicensed = true;    // what a successful logon sets
                try
                {
                    main.ShowFormHome();
                    Field<BarItem>(main, "barButtonTradeScript").PerformClick();
                    FormTradeScript form = Assert.IsType<FormTradeScript>(main.ActiveMdiChild);
                    RepositoryItemComboBox strategies = Field<RepositoryItemComboBox>(main, "repComboStrategy");
                    // Snapshot of the ribbon's strategies, so later checks compare the whole list
                    // in order rather than just look for one name.
                    string[] before = strategies.Items.Cast<object>().Select(i => i.ToString()).ToArray();
                    Named(form, "buttonAdd_Click", "Crossing");
                    Assert.Equal("Crossing", Field<LabelControl>(form, "labelStrategyName").Text);
                    // Concat means the new name is appended at the end and nothing else in the
                    // list changes.
                    Assert.Equal(before.Concat(new[] { "Crossing" }), strategies.Items.Cast<object>().Select(i => i.ToString()));

                    Script(form, "Buy").Script = "CROSSOVER(CLOSE, SMA(CLOSE, 10))";
                    Script(form, "Sell").Script = "CROSSOVER(SMA(CLOSE, 10), CLOSE)";
                    Script(form, "ExitLong").Script = "CLOSE < REF(CLOSE, 1)";
                    Script(form, "ExitShort").Script = "CLOSE > REF(CLOSE, 1)";
                    // Saved before validating; the rename below reloads the scripts from storage,
                    // so only this saved state survives.
                    Handler(form, "buttonSave_Click");
                    Control status = Field<Control>(form, "labelStatus");
                    Handler(form, "buttonValidate_Click");
                    // Validation reports through the status label; WaitFor pumps messages here for
                    // up to a minute until it is non-empty.
                    UiThread.WaitFor(() => status.Text != "");
                    Assert.Equal("Valid", status.Text);
                    Script(form, "Sell").Script = "IF(CLOSE > OPEN, 1)";
                    // Cleared so the wait sees the new result instead of the earlier "Valid".
                    status.Text = "";
                    Handler(form, "buttonValidate_Click");
                    UiThread.WaitFor(() => status.Text != "");
                    Assert.Equal("Trade Script: SellScript line 1: IF takes 3 arguments, not 2", status.Text);

                    ListBoxControl functions = Field<ListBoxControl>(form, "listFunctions");
                    Assert.Equal(85, functions.Items.Count);
                    // Selecting an entry fills the info box with the signature, a blank line and
                    // its description.
                    functions.SelectedIndex = functions.Items.IndexOf("ABS(Number)");
                    Assert.StartsWith("ABS(Number)\r\n\r\nThe ABS function", Field<Control>(form, "editFunctionInfo").Text);
                    Handler(form, "buttonPasteFunction_Click");
                    // Pasting puts the signature on a new CRLF line after the Buy script's text.
                    Assert.Equal("CROSSOVER(CLOSE, SMA(CLOSE, 10))\r\nABS(Number)", Script(form, "Buy").Script);

                    // After the rename the Sell editor shows the saved CROSSOVER(SMA(CLOSE, 10),
                    // CLOSE) again, not the unsaved IF(CLOSE > OPEN, 1).
                    Named(form, "buttonRename_Click", "Crossover");     // the saved scripts shown again under the new name
                    CynoNo.Fusion.Studio.Storage.TradeStrategy saved = Global.SFCore.TradeScripts.Item("Crossover");
                    Assert.Equal(new[] { "CROSSOVER(SMA(CLOSE, 10), CLOSE)", "CLOSE > REF(CLOSE, 1)" }, new[] { saved.SellScript.Script, saved.ExitShortScript.Script });
                    Assert.Equal(saved.SellScript.Script, Script(form, "Sell").Script);
                    Assert.Equal(before.Concat(new[] { "Crossover" }), strategies.Items.Cast<object>().Select(i => i.ToString()));

                    // With Answer set, the UiThread timer gives the confirmation box OK instead of
                    // closing it.
                    UiThread.Answer = DialogResult.OK;      // the removal confirmed
                    Handler(form, "buttonRemove_Click");
                    Assert.Null(Global.SFCore.TradeScripts.Item("Crossover"));
                    Assert.Equal(before, strategies.Items.Cast<object>().Select(i => i.ToString()));
                }
                finally
                {
                    // Reset first so boxes in later tests are closed again, not confirmed.
                    UiThread.Answer = DialogResult.None;
                    Global.bLicensed = false;
                    // Either name may exist, depending on whether the test stopped before or after
                    // the rename; ?. skips the absent one.
                    Global.SFCore.TradeScripts.Item("Crossing")?.Delete();
                    Global.SFCore.TradeScripts.Item("Crossover")?.Delete();
                }
            });
        }
    }
}
