/*
 * Runs the trading-strategy editor window: a sorted list of stored strategies, four script editors
 * (buy, sell, exit long, exit short) for the selected one, and a function guide with a validation
 * report beside them. Selecting a strategy runs ShowStrategy, which clears the editors and reloads
 * them by name from Global.SFCore.TradeScripts; Add, Rename, Remove and Save write back through
 * the same store and then ask a hosting FormMain to refresh its own strategy list. Validation runs
 * on the threadValidate BackgroundWorker: Validate reads the editors through Invoke, stores them
 * as "Trade Script" model settings, runs a test-only calculation on 1000 random bars and leaves
 * its outcome in sStatus and sReport, which the completion handler shows on the UI thread. The
 * function guide is a dictionary built once from help texts, keyed by each text's first line, and
 * it feeds the function list, the info box and the paste button.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CynoNo.Util;
using CynoNo.Fusion.Studio.Properties;
using CynoNo.Fusion.Studio.Storage;

namespace CynoNo.Fusion.Studio
{
    public partial class FormTradeScript : DevExpress.XtraEditors.XtraForm, IFusionForm
    {
        /// <summary>
        /// Help text for each script function, keyed by the first line of that text, which is the
        /// signature shown in listFunctions. The value is the whole text with its line feeds turned
        /// into CRLF. FillFunctionInfo fills it once during Load;
        /// listFunctions_SelectedIndexChanged reads it, and the function list is built from its
        /// keys.
        /// </summary>
        private Dictionary<string, string> FunctionInfo;

        public FormTradeScript()
        {
            // Builds the designer controls and wires their events. The Load handler that uses
            // FunctionInfo only runs once the form is shown, so creating the dictionary after this
            // call is still in time.
            InitializeComponent();

            // Starts empty; FillFunctionInfo relies on Count being 0 to know it has not run yet.
            FunctionInfo = new Dictionary<string, string>();
        }

        /// <summary>
        /// Fills both lists when the form first loads. Selecting the first entry of each list in
        /// code raises their SelectedIndexChanged handlers, so the editors and the info box are
        /// populated by those handlers, not here.
        /// </summary>
        private void FormTradeScript_Load(object sender, EventArgs e)
        {
            // Blanks the editors and the name label, which would otherwise keep the designer text
            // "Strategy Name" when the store has no strategies and nothing gets selected.
            ClearStrategy();
            try
            {
                // Names come from the strategy store. listStrategies sorts ascending, so the
                // displayed order need not match the order Names returns.
                listStrategies.Items.AddRange(Global.SFCore.TradeScripts.Names());

                if (listStrategies.Items.Count > 0)
                {
                    // Raises SelectedIndexChanged, which loads this strategy through ShowStrategy.
                    // With an empty store nothing is selected and the editors stay blank.
                    listStrategies.SelectedIndex = 0;
                }

                //-- initialize function syntax info strings
                FillFunctionInfo();

                //-- populate functions list
                foreach (string sFunction in FunctionInfo.Keys)
                {
                    // Each item text is a dictionary key, which lets the selection handler and the
                    // paste button look entries up by the selected text. The list sorts the keys
                    // itself, so dictionary order does not matter.
                    listFunctions.Items.Add(sFunction);
                }

                if (listFunctions.Items.Count > 0)
                {
                    // Shows the first function's help text at once through
                    // listFunctions_SelectedIndexChanged.
                    listFunctions.SelectedIndex = 0;
                }
            }
            catch (Exception ex)
            {
                // A failure from the store or from building the guide is logged and the form stays
                // open with whatever was filled in before the exception.
                Debug.Log(ex);
            }   

        }

        /// <summary>
        /// Creates a strategy under a name the user types and makes it the current one.
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            FormInput iform = new FormInput();

            // Opens with an empty default name; the first two arguments are the dialog's caption
            // and prompt.
            iform.Init("New strategy", "Select a name for the strategy", "");

            DialogResult ires = iform.ShowDialog(this);

            // Cancelling or closing the dialog leaves everything unchanged.
            if (ires == DialogResult.OK)
            {
                // A name is accepted only when it is not blank or whitespace and no list entry
                // already has it; otherwise nothing is created. For example, entering "  " or the
                // name of an existing strategy does nothing and shows no message.
                if (!string.IsNullOrWhiteSpace(iform.Input) &&
                    listStrategies.Items.IndexOf(iform.Input) < 0)
                {
                    // The store hands back a fresh strategy. It is named and saved before it
                    // appears in the list, so the name lookup in ShowStrategy can find it.
                    CynoNo.Fusion.Studio.Storage.TradeStrategy ai =
                        Global.SFCore.TradeScripts.NewItem();

                    ai.Name = iform.Input;

                    ai.Save();              

                    // The entry text is the strategy's Name as read back after saving, keeping the
                    // list and the store keyed by the same string.
                    listStrategies.Items.Add(ai.Name);

                    // listStrategies sorts its items, so the new entry can land anywhere. Its
                    // position is looked up by name after adding instead of assuming the end; with
                    // entries "Alpha" and "Gamma", adding "Beta" puts it at index 1.
                    int iNewItemPos = listStrategies.Items.IndexOf(ai.Name);

                    // Usually raises SelectedIndexChanged and so ShowStrategy.
                    listStrategies.SelectedIndex = iNewItemPos;

                    // The cast yields null when this form is not hosted by a FormMain, and the
                    // refresh of the main form's strategy list is then skipped.
                    FormMain fm = this.ParentForm as FormMain;
                    if (fm != null)
                    {
                        fm.UpdateStrategyList();
                    }

                    // Also called directly, so the editors show the new strategy even when setting
                    // SelectedIndex raised no change event.
                    ShowStrategy();
                }
            }
        }

        /// <summary>
        /// Renames the selected strategy in the list and in the store, keeping both keyed by the
        /// same string.
        /// </summary>
        private void buttonRename_Click(object sender, EventArgs e)
        {
            // With nothing selected the button does nothing.
            if (listStrategies.SelectedIndex >= 0)
            {
                int iPos = listStrategies.SelectedIndex;

                // The selected entry's text is the name used as the lookup key in the store.
                string sOld = listStrategies.SelectedValue.ToString();

                CynoNo.Fusion.Studio.Storage.TradeStrategy ai =
                                Global.SFCore.TradeScripts.Item(sOld);

                // If the store yields null for this name, the rename is skipped without a message.
                if (ai != null)
                {
                    if (iPos >= 0)
                    {
                        FormInput iform = new FormInput();

                        // The dialog starts prefilled with the current name so the user can edit
                        // it.
                        iform.Init("New strategy", "Select a name for the strategy", sOld);

                        DialogResult ires = iform.ShowDialog(this);

                        if (ires == DialogResult.OK)
                        {
                            // A blank or whitespace-only name is ignored and the old name stays.
                            if (!string.IsNullOrWhiteSpace(iform.Input))
                            {
                                // Also rejects an unchanged name: keeping "Alpha" as "Alpha" finds
                                // it at its own position, so nothing is written. A name already
                                // used by another entry is rejected the same way.
                                if (listStrategies.Items.IndexOf(iform.Input) < 0)
                                {
                                    // The list entry is replaced in place at the old position
                                    // before the stored strategy is renamed and saved.
                                    listStrategies.Items[iPos] = iform.Input;

                                    ai.Name = iform.Input;

                                    // Persists the strategy under its new name; the scripts it
                                    // holds are not changed here.
                                    ai.Save();

                                    FormMain fm = this.ParentForm as FormMain;
                                    if (fm != null)
                                    {
                                        // Lets the main form pick up the new name in its own
                                        // strategy list.
                                        fm.UpdateStrategyList();
                                    }

                                    // Reloads the editors by the new name, which is now the
                                    // selected entry's text. Unsaved edits in the editors are
                                    // replaced by the stored scripts.
                                    ShowStrategy();
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected strategy after a confirmation prompt and moves the selection to the
        /// first remaining entry.
        /// </summary>
        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if (listStrategies.SelectedIndex >= 0)
            {
                int iPos = listStrategies.SelectedIndex;

                // The name is read before the entry is removed, since it is needed both for the
                // lookup and for the prompt text.
                string sOld = listStrategies.SelectedValue.ToString();

                CynoNo.Fusion.Studio.Storage.TradeStrategy ai =
                                Global.SFCore.TradeScripts.Item(sOld);

                // A name the store does not resolve to a strategy is left in the list and nothing
                // happens.
                if (ai != null)
                {
                    if (iPos >= 0)
                    {
                        // confirm
                        string sMsg = "Do you really want to delete strategy '" + sOld + "'?";
                        // Shows the question owned by this form; any answer other than OK,
                        // including closing the box, leaves the strategy untouched.
                        DialogResult dres = Global.ShowMessage(this, sMsg, "Delete strategy",
                                                                MessageBoxButtons.OKCancel);

                        if (dres == DialogResult.OK)
                        {
                            // The list entry goes first. Selecting index 0 afterwards loads the
                            // first remaining strategy; when the list is now empty nothing is
                            // selected.
                            listStrategies.Items.RemoveAt(iPos); 
                            
                            if (listStrategies.Items.Count > 0)
                            {
                                listStrategies.SelectedIndex = 0;
                            }

                            // The stored strategy is deleted only after the list no longer shows
                            // it.
                            ai.Delete();

                            FormMain fm = this.ParentForm as FormMain;

                            if (fm != null)
                            {
                                // Lets the main form drop the deleted strategy from its own list.
                                fm.UpdateStrategyList();
                            }

                            // Refreshes the editors for whatever is selected now; with an empty
                            // list ShowStrategy leaves everything cleared.
                            ShowStrategy();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Copies the four editor texts into the selected strategy and saves it. The strategy is
        /// found through the selected list entry; the name label plays no part, and no other
        /// strategy is touched.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            if (listStrategies.SelectedIndex >= 0)
            {
                string sOld = listStrategies.SelectedValue.ToString();

                // A name the store does not resolve gives null, and nothing is saved.
                CynoNo.Fusion.Studio.Storage.TradeStrategy ai = Global.SFCore.TradeScripts.Item(sOld);

                if (ai != null)
                {
                    // Each editor maps to one script object of the strategy; these pairs must
                    // match the ones ShowStrategy loads the other way, or scripts would be saved
                    // into the wrong slot.
                    ai.BuyScript.Script = controlScriptBuy.Script;

                    ai.SellScript.Script = controlScriptSell.Script;

                    ai.ExitLongScript.Script = controlScriptExitLong.Script;

                    ai.ExitShortScript.Script = controlScriptExitShort.Script;

                    // Without this call the new script texts would stay only in the strategy
                    // object and would not be persisted.
                    ai.Save();
                }
            }
        }

        /// <summary>
        /// Reloads the editors from the store for the selected list entry. Clearing first means
        /// that with no selection, or a name the store does not resolve, the editors end up empty
        /// instead of keeping the previous strategy's scripts.
        /// </summary>
        private void ShowStrategy()
        {
            ClearStrategy();

            if (listStrategies.SelectedIndex >= 0)
            {
                string sSelect = listStrategies.SelectedValue.ToString();

                // The store is looked up by the entry text, so the list and the store must hold
                // the same names; Add and Rename keep them equal.
                CynoNo.Fusion.Studio.Storage.TradeStrategy ai = Global.SFCore.TradeScripts.Item(sSelect);

                if (ai != null)
                {
                    // Names the strategy above the editors.
                    labelStrategyName.Text = ai.Name;

                    // Each editor gets the script text of its matching slot.
                    controlScriptBuy.Script = ai.BuyScript.Script;

                    controlScriptSell.Script = ai.SellScript.Script;

                    controlScriptExitLong.Script = ai.ExitLongScript.Script;

                    controlScriptExitShort.Script = ai.ExitShortScript.Script;

                    // A freshly shown strategy has no validation outcome yet, so the status and
                    // report left by an earlier validation are wiped.
                    labelStatus.Text = "";

                    editReport.Text = "";

                    // Panel1 visibility shows only the upper part of splitReport, the function
                    // guide, and hides the panel holding the validation report.
                    splitReport.PanelVisibility = SplitPanelVisibility.Panel1;
                }
            }
        }

        /// <summary>
        /// Blanks the name label, the four script editors and the report box. labelStatus and the
        /// splitReport layout are handled by ShowStrategy, not here.
        /// </summary>
        private void ClearStrategy()
        {
            labelStrategyName.Text = "";

            controlScriptBuy.Script = "";

            controlScriptSell.Script = "";

            controlScriptExitLong.Script = "";

            controlScriptExitShort.Script = "";

            editReport.Text = "";
        }

        /// <summary>
        /// Every selection change, including those made in code by Load, Add and Remove, reloads
        /// the editors, so unsaved edits to the previous strategy are lost.
        /// </summary>
        private void listStrategies_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowStrategy();
        }

        /// <summary>
        /// Starts a validation of the four editor scripts in the background.
        /// </summary>
        private void buttonValidate_Click(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is still running,
            // so a click during a validation is ignored instead.
            if (threadValidate.IsBusy)
            {
                return;
            }

            try
            {
                // Runs threadValidate_DoWork on a thread-pool thread; the outcome comes back
                // through threadValidate_RunWorkerCompleted.
                threadValidate.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                // Only a failure to start the worker lands here; errors during validation are
                // handled inside Validate and DoWork.
                Debug.Log(ex);
            }
        }

        /// <summary>
        /// Validation outcome for labelStatus: "Valid", "Error", or the model's last-error text.
        /// Validate writes it on the worker thread and the completion handler reads it on the UI
        /// thread; that handler runs only after DoWork has returned, so the read sees the finished
        /// value.
        /// </summary>
        private string sStatus;

        /// <summary>
        /// Text for editReport: empty after a completed calculation, or the exception message when
        /// the calculation threw.
        /// </summary>
        private string sReport;

        /// <summary>
        /// Runs on the worker thread. It reads the editors, stores them as the "Trade Script" model
        /// settings and runs a test-only calculation on random bars; its only outputs are sStatus,
        /// sReport and the progress calls.
        /// </summary>
        private void Validate()
        {
            // This first progress call sits outside the try block, so an exception from it skips
            // the rest and reaches the catch in threadValidate_DoWork, leaving sStatus and sReport
            // as the previous run set them.
            Global.ShowProgress("Validating trading scripts...", 10);
            try
            {
                // The scripts are exercised against 1000 rows of random bar data from
                // Bars.RandomData, not against any stored prices.
                DataTable dtTest = CynoNo.Core.Bars.RandomData(1000);

                Global.ShowProgress("Validating trading scripts...", 30);

                // Controls may only be read on the thread that created them, so each script is
                // fetched with Invoke, which runs the lambda on the UI thread and blocks until it
                // returns; the object result is cast back to string.
                string buy_script = (string)Invoke(new Func<string>(() => controlScriptBuy.Script));

                string sell_script = (string)Invoke(new Func<string>(() => controlScriptSell.Script));

                string xlong_script = (string)Invoke(new Func<string>(() => controlScriptExitLong.Script));

                string xshort_script = (string)Invoke(new Func<string>(() => controlScriptExitShort.Script));

                // The four scripts become settings of the "Trade Script" model under BuyScript,
                // SellScript, ExitLongScript and ExitShortScript. Calculate below runs that same
                // model, so all four must be set before it is called.
                CynoNo.Core.Forecast.SetSetting("Trade Script", 
                                                "BuyScript", buy_script); 

                CynoNo.Core.Forecast.SetSetting("Trade Script",
                                                "SellScript", sell_script); 

                CynoNo.Core.Forecast.SetSetting("Trade Script",
                                                "ExitLongScript", xlong_script);

                CynoNo.Core.Forecast.SetSetting("Trade Script",
                                                "ExitShortScript", xshort_script); 

                // Progress values 10, 30, 50 and 90 follow the stages: data built, scripts read,
                // settings stored, calculation done.
                Global.ShowProgress("Validating trading scripts...", 50);

                // Calculate fills these through ref along with dtResult and dtReport; the outcome
                // here depends only on its return value and the model's last-error report.
                string sError = "";

                string sFailedTestFunction = "";

                DataTable dtResult = null; DataTable dtReport = null;

                // The model name passed here must match the one used in the SetSetting calls,
                // otherwise the calculation would not see the edited scripts.
                bool bRes = CynoNo.Core.Forecast.Calculate(true, // Test only
                                                           "Trade Script", 0,
                                                           dtTest, // use random test data
                                                           ref dtResult, ref dtReport,
                                                           ref sError, ref sFailedTestFunction); 

                Global.ShowProgress("Validating trading scripts...", 90);

                // A successful run gives "Valid" with an empty report.
                if (bRes)
                {
                    sStatus = "Valid";

                    sReport = "";
                }
                else
                {
                    // On failure the status starts as "Error" and the report stays empty.
                    sStatus = "Error";

                    sReport = "";

                    // Asks the model for its "Last error" text, the explanation shown to the user
                    // instead of the plain "Error".
                    string sModelError = CynoNo.Core.Forecast.ModelReport("Trade Script",
                                                                          "", "Last error", "");

                    // An empty text keeps "Error"; any text of length 1 or more replaces it, so
                    // labelStatus shows the model's own message.
                    if (sModelError.Length > 0)
                    {
                        sStatus = sModelError;
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception anywhere inside the try is logged and shown as status "Error" with
                // its message in the report box.
                Debug.Log(ex);

                sStatus = "Error";

                sReport = ex.Message;
            }

            // Reached on both the success and the exception path, since the catch does not return.
            Global.ShowProgress("", -1);
        }

        /// <summary>
        /// Runs on the worker thread. The extra try/catch takes exceptions that escape Validate,
        /// such as one from its first progress call, so the worker still finishes and
        /// RunWorkerCompleted is raised.
        /// </summary>
        private void threadValidate_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Validate();
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
        }

        /// <summary>
        /// Shows the validation outcome once the worker has finished. BackgroundWorker raises this
        /// event on the thread that started it, here the UI thread through the Validate button, so
        /// the controls are set directly.
        /// </summary>
        private void threadValidate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Called on the UI thread, Invoke runs the delegate at once on that same thread.
            Invoke(new MethodInvoker(() =>
            {
                this.Enabled = true;
            }));

            try
            {
                // These values are the ones Validate left; if Validate stopped before setting
                // them, the previous run's values are shown again.
                labelStatus.Text = sStatus;

                editReport.Text = sReport;
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
        }

        /// <summary>
        /// Appends the selected function's signature to the Buy editor only, on a new line; the
        /// other three editors are never changed by this button.
        /// </summary>
        private void buttonPasteFunction_Click(object sender, EventArgs e)
        {
            if (listFunctions.SelectedIndex >= 0)
            {
                // The text is the dictionary key, i.e. the first line of that function's help
                // text, with its placeholder argument names.
                string sFunction = listFunctions.SelectedValue.ToString();

                string sScript = controlScriptBuy.Script;

                // With Buy script "SET A = 1" and "SUM(Vector, Periods)" selected, the result is
                // "SET A = 1\r\nSUM(Vector, Periods)". An empty Buy script gets a leading CRLF
                // before the signature.
                sScript = sScript + "\r\n" + sFunction;

                controlScriptBuy.Script = sScript;
            }
        }

        /// <summary>
        /// Opens TradingScript.pdf from the executable's folder with whatever program the system
        /// associates with PDF files.
        /// </summary>
        private void buttonGuide_Click(object sender, EventArgs e)
        {
            // Uses the folder of the running executable, not the current working directory.
            string sAppDir = Path.GetDirectoryName(Application.ExecutablePath);

            // Joined with a backslash by concatenation: an executable in folder D gives
            // D\TradingScript.pdf.
            string sFile = sAppDir + "\\TradingScript.pdf";

            try
            {
                // A missing file or no associated program throws; the error is only logged and the
                // user sees no message.
                System.Diagnostics.Process.Start(sFile);
            }
            catch (Exception ex)
            {
                Debug.Log(ex);
            }
        }

        /// <summary>
        /// Shows the help text of the selected function in the read-only info box.
        /// </summary>
        private void listFunctions_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listFunctions.SelectedIndex >= 0)
            {
                // The selected text is a dictionary key because the list was filled from
                // FunctionInfo.Keys; the indexer would throw KeyNotFoundException for any other
                // text.
                string sFunction = (string)listFunctions.SelectedValue;

                // The value already uses CRLF line breaks, so the memo box shows the help text on
                // separate lines.
                editFunctionInfo.Text = FunctionInfo[sFunction];
            }
        }

        /// <summary>
        /// Takes the text up to the first line feed as the key and stores the whole text under it.
        /// For "SUM(Vector, Periods)\n\nThe SUM function..." the first "\n" is at index 20, so the
        /// key is the 20 characters "SUM(Vector, Periods)" and the value is the full text.
        /// </summary>
        private void AddFunctionInfo(string info)
        {
            int iFCut = info.IndexOf("\n");

            // Requires a key of at least one character: a text without any line feed (IndexOf
            // gives -1) or starting with one (0) is not added, and nothing reports it.
            if (iFCut > 0)
            {
                string sLeft = info.Substring(0, iFCut);

                // Every bare line feed becomes CRLF in the value only; the key is cut before this,
                // so it holds no line-break characters.
                info = info.Replace("\n", "\r\n");

                // Dictionary.Add throws ArgumentException on a repeated key, so each help text
                // must start with a distinct first line. Such a throw would stop FillFunctionInfo
                // and land in the Load handler's catch, leaving all later entries out.
                FunctionInfo.Add(sLeft, info);
            }
        }

        /// <summary>
        /// Builds FunctionInfo from the help texts below, one AddFunctionInfo call each; display
        /// order comes from the sorted list, not from the order of these calls.
        /// </summary>
        private void FillFunctionInfo()
        {
            // Makes a second call a no-op; without it every key would be added again and the first
            // Dictionary.Add would throw.
            if (FunctionInfo.Count > 0)
            {
                return;
            }

            // Key "IF(Condition, True part, False part)"; pasting inserts this signature with its
            // placeholder argument names, which the user then replaces by hand.
            AddFunctionInfo("IF(Condition, True part, False part)\n" +
            "\n" +
            "The conditional IF function allows you to design complex Boolean logic filters. The following script creates a set of data with a column of numbers that oscillate between 1 and -1, depending on when the closing price is greater than the opening price:\n" +
            "\n" +
            "SET A = IF(CLOSE > OPEN, 1, -1)\n" +
            "\n" +
            "The first argument of the IF function is a logical test. The second argument is the value that will be used if the condition evaluates to TRUE. Conversely, the third argument is the value that will be used if the condition evaluates to FALSE. The logical test may be any value or expression that can be evaluated to TRUE or FALSE. For example, CLOSE = OPEN is a logical expression; if the close price is the same as the opening price, the expression evaluates to TRUE. Otherwise, the expression evaluates to FALSE. ");


            // The LOOP text holds several worked script examples; only its first line becomes the
            // key, and the examples are shown in the info box.
            AddFunctionInfo("LOOP(Vector1, Vector2, Offset1, Offset2, Operator)\n" +
            "\n" +
            "LOOP provides simulated control structure by means of a single function call.\n" +
            "\n" +
            "Vector1 is the vector to initialize the calculation from. Offset1 is the offset where values are referenced in Vector1 for the incremental calculation, and Offset2 is the offset where values are referenced from in Vector2.\n" +
            "\n" +
            "Example 1:\n" +
            "\n" +
            "In the case of SET X = REF(X, 1), Vector1 is X and Vector2 is 1. Since we're adding the value of 1 (not a vector) to X in the following example, Offset2 is set to zero:\n" +
            "\n" +
            "SET X = LOOP(X, 1, 1, 0, ADD)\n" +
            "\n" +
            "And now X contains the series 1,2,3,4,5,6,...n\n" +
            "\n" +
            "\n" +
            "Example2:\n" +
            "\n" +
            "SET X = REF(CLOSE,1)\n" +
            "SET Y = (REF(Y, 3) - X) * 2\n" +
            "\n" +
            "Because Y requires control structure we must instead write:\n" +
            "\n" +
            "SET X = REF(CLOSE,1)\n" +
            "SET Y = LOOP(Y, X, 3, 0, SUBTRACT) * 2\n" +
            "\n" +
            "We could reduce that to:\n" +
            "\n" +
            "SET Y = LOOP(Y, CLOSE, 3, 1, SUBTRACT) * 2\n" +
            "\n" +
            "Valid operators are ADD, SUBTRACT, MULTIPLY and DIVIDE");


            // Key "COUNTIF(Condition)", a single-argument signature.
            AddFunctionInfo("COUNTIF(Condition)\n" +
            "\n" +
            "Returns a vector representing the total number of times the specified condition evaluated to TRUE.\n" +
            "\n" +
            "Example:\n" +
            "\n" +
            "COUNTIF(CROSSOVER(SimpleMovingAverage(CLOSE, 14), CLOSE))\n" +
            "\n" +
            "The script returns a vector with increasing values expressing the number of times the 14-day Simple Moving Average crossed over the closing price.");


            // The key is "LASTIF(Condtion)" exactly as spelled here; the list, the info lookup and
            // the paste button all use that same text.
            AddFunctionInfo("LASTIF(Condtion)\n" +
            "\n" +
            "Similar to COUNTIF, except LASTIF returns a vector containing the number of days since the last time the specified condition evaluated to TRUE. The count is reset to zero each time the condition evaluates to TRUE.\n" +
            "\n" +
            "Example:\n" +
            "\n" +
            "LASTIF(CLOSE < REF(CLOSE, 1))\n" +
            "\n" +
            "The script returns a vector that increases in value for each bar where the closing price was not less than the previous closing price. When the condition evaluates to TRUE, meaning the closing price was less than the previous closing price, the reference count is reset to zero.");


            // Key "SUMIF(Condtion, Vector)", spelled as it stands, which is the text pasted into
            // the Buy script.
            AddFunctionInfo("SUMIF(Condtion, Vector)\n" +
            "\n" +
            "Last in the IF function lineup is the SUMIF function. This function outputs a running sum of all values in the supplied Vector wherever the supplied Condition evaluates to TRUE.\n" +
            "\n" +
            "For example if we wanted a vector containing the sum of volume for all the days where the closing price closed up 5%, we could write:\n" +
            "\n" +
            "SUMIF(CLOSE > REF(CLOSE,1) * 1.05, VOLUME)\n" +
            "\n" +
            "The result will be a vector containing a running sum of volume for each day where the closing price closed up at least 5%.");


            // The entry used in the AddFunctionInfo example: key "SUM(Vector, Periods)", distinct
            // from the SUMIF key, so both can be added.
            AddFunctionInfo("SUM(Vector, Periods)\n" +
            "\n" +
            "The SUM function (not to be confused with the SUMIF function) outputs a vector containing a running sum, as specified by the Periods argument.\n" +
            "\n" +
            "Example:\n" +
            "\n" +
            "SUM(CLOSE, 10)\n" +
            "\n" +
            "The script returns a vector of sums based on a 10-period window.");


            // Only the first line "AVERAGE(Vector, Periods)" becomes the key. The "AVG(Vector,
            // Periods)" alias line stays in the body, so AVG appears in the info box but not as
            // its own list entry, and pasting inserts the AVERAGE form.
            AddFunctionInfo("AVERAGE(Vector, Periods)\nAVG(Vector, Periods)\n" +
            "\n" +
            "Returns a vector containing a running average, as specified by the Periods argument. The AVERAGE function can also be referenced by AVG for short.\n" +
            "\n" +
            "Example:\n" +
            "\n" +
            "AVERAGE(CLOSE, 10)\n" +
            "AVG(CLOSE, 10)\n" +
            "\n" +
            "Both scripts return a vector of averages based on a 10- period window.");


            // MAX and MIN each have a single-signature key and differ only in their first word.
            AddFunctionInfo("MAX(Vector, Periods)\n" +
            "\n" +
            "Returns a vector containing a running maximum, as specified by the Periods argument. The values represent the maximum value for each window.\n" +
            "\n" +
            "Example:\n" +
            "\n" +
            "MAX(CLOSE, 10)\n" +
            "\n" +
            "Returns a vector of maximum values based on a 10- period window.");


            AddFunctionInfo("MIN(Vector, Periods)\n" +
            "\n" +
            "Returns a vector containing a running minimum, as specified by the Periods argument. The values represent the minimum value for each window.\n" +
            "\n" +
            "Example:\n" +
            "\n" +
            "MIN(CLOSE, 10)\n" +
            "\n" +
            "Returns a vector of minimum values based on a 10- period window.");


            // The key keeps the bracketed optional arguments literally, so pasting inserts
            // "[Vector3]...[Vector8]" as plain text into the script.
            AddFunctionInfo("MAXOF(Vector1, Vector2, [Vector3]...[Vector8])\n" +
            "\n" +
            "Returns a vector containing a maximum value of all specified vectors, for up to eight vectors. Vector1 and Vector2 are required and vectors 3 through 8 are optional.\n" +
            "\n" +
            "Example:\n" +
            "\n" +
            "MAXOF(CLOSE, OPEN)\n" +
            "\n" +
            "Returns a vector containing the maximum value for each bar, which is either the opening price or the closing price in this example.");


            AddFunctionInfo("MINOF(Vector1, Vector2, [Vector3]...[Vector8])\n" +
            "\n" +
            "Returns a vector containing a minimum value of all specified vectors, for up to eight vectors. Vector1 and Vector2 are required and vectors 3 through 8 are optional.\n" +
            "\n" +
            "Example:\n" +
            "\n" +
            "MINOF(CLOSE, OPEN)\n" +
            "\n" +
            "Returns a vector containing the minimum value for each bar, which is either the opening price or the closing price in this example.");


            // The 1 - 250 range for Periods exists only in this help text; nothing in this class
            // enforces it.
            AddFunctionInfo("REF(Vector, Periods)\n" +
            "\n" +
            "By default all calculations are performed on the last, most recent value of a vector. The following script returns true if the last open price (the current bar's open price) is less than $30:\n" +
            "\n" +
            "OPEN < 30\n" +
            "\n" +
            "OPEN is assumed to be the current bar's open by default. You can reference a previous value of a vector by using the REF function:\n" +
            "\n" +
            "REF(OPEN, 1) < 30\n" +
            "\n" +
            "And now the script will previous bar's open price was less than $30. The number 1 (the second argument) tells the REF function to reference values as of one bar ago. To reference values two bars ago, simply use 2 instead of 1. The valid range for the Periods argument is 1 - 250 unless otherwise noted.");


            // Key "TREND(Vector)"; the UP, DOWN and SIDEWAYS constants it mentions appear only in
            // the body.
            AddFunctionInfo("TREND(Vector)\n" +
            "\n" +
            "The TREND function can be used to determine if data is trending upwards, downwards, or sideways. This function can be used on the price (open, high, low, close), volume, or any other vector. The TREND function returns a constant of either UP, DOWN or SIDEWAYS. Example:\n" +
            "\n" +
            "TREND(CLOSE) = UP AND TREND(VOLUME) = DOWN\n" +
            "\n" +
            "TREND is often the first function used as a means of filtering stocks that are not trending in the desired direction.");


            AddFunctionInfo("CROSSOVER(Vector1, Vector2)\n" +
            "\n" +
            "Many technical indicators such as the MACD for example, have a 'signal line'. Traditionally a buy or sell signal is generated when the signal line crosses over or under the technical indicator.\n" +
            "\n" +
            "The CROSSOVER function helps you one series has crossed over another. For example, we can find the exact point in time when one moving average crossed over another by using the CROSSOVER function:\n" +
            "\n" +
            "SET MA1 = SimpleMovingAverage(CLOSE, 28)\n" +
            "SET MA2 = SimpleMovingAverage(CLOSE, 14)\n" +
            "\n" +
            "CROSSOVER(MA1, MA2) = TRUE\n" +
            "\n" +
            "The script above will return a list of stocks where the MA1 vector most recently crossed over the MA2 vector. And we can reverse the script to the MA1 vector crossed below the MA2 vector:\n" +
            "\n" +
            "CROSSOVER(MA2, MA1) = TRUE");


            // ABS and the numeric functions that follow each take one argument and have a
            // one-signature key.
            AddFunctionInfo("ABS(Number)\n" +
            "\n" +
            "The ABS function returns the absolute value for a number. Negative numbers become positive and positive numbers remain positive.\n" +
            "\n" +
            "Example:\n" +
            "\n" +
            "ABS(CLOSE - OPEN)\n" +
            "\n" +
            "The script always evaluates to a positive number, even if the opening price is greater than the closing price.");


            // The trigonometric entries SIN, COS, TAN and ATN each have a single-signature key;
            // the outputs quoted in their examples are text and are not computed here.
            AddFunctionInfo("SIN(Number)\n" +
            "\n" +
            "The SIN function returns the sine for a number (angle).\n" +
            "Example:\n" +
            "\n" +
            "SIN(45)\n" +
            "\n" +
            "The script outputs 0.851");


            AddFunctionInfo("COS(Number)\n" +
            "\n" +
            "COS returns the cosine for a number (angle).\n" +
            "Example:\n" +
            "\n" +
            "COS(45)\n" +
            "\n" +
            "The script outputs 0.525");


            AddFunctionInfo("TAN(Number)\n" +
            "\n" +
            "The TAN function returns the tangent for a number (angle).\n" +
            "Example:\n" +
            "\n" +
            "TAN(45)\n" +
            "\n" +
            "The script outputs 1.619");


            AddFunctionInfo("ATN(Number)\n" +
            "\n" +
            "Returns the arctangent for a number.\n" +
            "\n" +
            "Example:\n" +
            "\n" +
            "ATN(45)\n" +
            "\n" +
            "The script outputs 1.548");


            // EXP, LOG and LOG10 have separate entries; their keys differ, so all three can be
            // added.
            AddFunctionInfo("EXP(Number)\n" +
            "\n" +
            "EXP raises e to the power of a number. The LOG function is the reverse of this function.\n" +
            "\n" +
            "Example:\n" +
            "\n" +
            "EXP(3.26)\n" +
            "\n" +
            "The script outputs 26.28");


            AddFunctionInfo("LOG(Number)\n" +
            "\n" +
            "Returns the natural logarithm of a positive number. The EXP function is the reverse of this function. Also see LOG10.\n" +
            "\n" +
            "Example:\n" +
            "\n" +
            "LOG(26.28)\n" +
            "\n" +
            "The script outputs 3.26");


            AddFunctionInfo("LOG10(Number)\n" +
            "\n" +
            "Returns the base 10 logarithm of a positive number. Also see LOG.\n" +
            "\n" +
            "Example:\n" +
            "\n" +
            "LOG10(26.28)\n" +
            "\n" +
            "The script outputs 1.42");


            // Key "RND(Number)"; the range quoted in the body is display text only.
            AddFunctionInfo("RND(Number)\n" +
            "\n" +
            "The RND function returns a random number from 0 to a maximum value.\n" +
            "\n" +
            "Example:\n" +
            "\n" +
            "RND(100)\n" +
            "\n" +
            "Outputs a random number from 0 to 100.");


            // From here on most entries hold two signature lines, long name then short alias. Only
            // the long-name line is the key, so "SimpleMovingAverage(Vector, Periods)" is listed
            // and pasted while "SMA(Vector, Periods)" appears only in the info box.
            AddFunctionInfo("SimpleMovingAverage(Vector, Periods)\nSMA(Vector, Periods)\n" +
            "\n" +
            "MA Type Argument ID: SIMPLE\n" +
            "\n" +
            "Overview\n" +
            "The Simple Moving Average is simply an average of values over a specified period of time.\n" +
            "\n" +
            "Interpretation\n" +
            "A Moving Average is most often used to average values for a smoother representation of the underlying price or indicator.\n" +
            "\n" +
            "Example\n" +
            "CLOSE > SMA(CLOSE, 30)\n" +
            "\n" +
            "Returns true if the close is greater than a 30-day SMA.");


            // Key "ExponentialMovingAverage(Vector, Periods)"; the EMA alias stays in the
            // displayed text.
            AddFunctionInfo("ExponentialMovingAverage(Vector, Periods)\nEMA(Vector, Periods)\n" +
            "\n" +
            "MA Type Argument ID: EXPONENTIAL\n" +
            "\n" +
            "Overview\n" +
            "An Exponential Moving Average is similar to a Simple Moving Average. An EMA is calculated by applying a small percentage of the current value to the previous value, therefore an EMA applies more weight to recent values.\n" +
            "\n" +
            "Interpretation\n" +
            "A Moving Average is most often used to average values for a smoother representation of the underlying price or indicator.\n" +
            "\n" +
            "Example\n" +
            "CLOSE > EMA(CLOSE, 30)\n" +
            "\n" +
            "Returns true if the close is greater than a 30-day EMA.");


            AddFunctionInfo("TimeSeriesMovingAverage(Vector, Periods)\nTSMA(Vector, Periods)\n" +
            "\n" +
            "MA Type Argument ID: TIME_SERIES\n" +
            "\n" +
            "Overview\n" +
            "A Time Series Moving Average is similar to a Simple Moving Average, except that values are derived from linear regression forecast values instead of regular values.\n" +
            "\n" +
            "Interpretation\n" +
            "A Moving Average is most often used to average values for a smoother representation of the underlying price or indicator.\n" +
            "\n" +
            "Example\n" +
            "CLOSE > TSMA(CLOSE, 30)\n" +
            "\n" +
            "Returns true if the close is greater than a 30-day TSMA.");


            AddFunctionInfo("VariableMovingAverage(Vector, Periods)\nVMA(Vector, Periods)\n" +
            "\n" +
            "MA Type Argument ID: VARIABLE\n" +
            "\n" +
            "Overview\n" +
            "A Variable Moving Average is similar to an exponential moving average except that it adjusts to volatility.\n" +
            "\n" +
            "Interpretation\n" +
            "A Moving Average is most often used to average values for a smoother representation of the underlying price or indicator.\n" +
            "\n" +
            "Example\n" +
            "CLOSE > VMA(CLOSE, 30)\n" +
            "\n" +
            "Returns true if the close is greater than a 30-day VMA.");


            AddFunctionInfo("TriangularMovingAverage(Vector, Periods)\nTMA(Vector, Periods)\n" +
            "\n" +
            "MA Type Argument ID: TRIANGULAR\n" +
            "\n" +
            "Overview\n" +
            "The Triangular Moving Average is similar to a Simple Moving Average, except that more weight is given to the price in the middle of the moving average periods.\n" +
            "\n" +
            "Interpretation\n" +
            "A Moving Average is most often used to average values for a smoother representation of the underlying price or indicator.\n" +
            "\n" +
            "Example\n" +
            "CLOSE > TMA(CLOSE, 30)\n" +
            "\n" +
            "Returns true if the close is greater than a 30-day TMA.");


            AddFunctionInfo("WeightedMovingAverage(Vector, Periods)\nWMA(Vector, Periods)\n" +
            "\n" +
            "MA Type Argument ID: WEIGHTED\n" +
            "\n" +
            "Overview\n" +
            "A Weighted Moving Average places more weight on recent values and less weight on older values.\n" +
            "\n" +
            "Interpretation\n" +
            "A Moving Average is most often used to average values for a smoother representation of the underlying price or indicator.\n" +
            "\n" +
            "Example\n" +
            "CLOSE > WMA(CLOSE, 30)\n" +
            "\n" +
            "Returns true if the close is greater than a 30-day WMA.");


            // Key "WellesWilderSmoothing(Vector, Periods)"; the WWS alias stays in the body.
            AddFunctionInfo("WellesWilderSmoothing(Vector, Periods)\nWWS(Vector, Periods)\n" +
            "\n" +
            "MA Type Argument ID: WILDER\n" +
            "\n" +
            "Overview\n" +
            "The Welles Wilder's Smoothing indicator is similar to an exponential moving average. The indicator does not use the standard exponential moving average formula. Welles Wilder described 1/14 of today's value + 13/14 of yesterday's average as a 14-day exponential moving average.\n" +
            "\n" +
            "Interpretation\n" +
            "This indicator is used in the manner that any other moving average would be used.\n" +
            "\n" +
            "Example\n" +
            "CLOSE > WWS(CLOSE, 30)\n" +
            "\n" +
            "Returns true if the close is greater than a 30-day WWS.");


            // This body runs past the VIDYA example into a "Linear Regression Functions" heading
            // and paragraph, and all of it is shown when VIDYA is selected, since the value is the
            // whole string.
            AddFunctionInfo("VIDYA(Vector, Periods, R2Scale)\n" +
            "\n" +
            "MA Type Argument ID: VIDYA\n" +
            "\n" +
            "Overview\n" +
            "VIDYA (Volatility Index Dynamic Average), developed by Mr. Tuschar Chande, is a moving average derived from linear regression R2.\n" +
            "\n" +
            "Interpretation\n" +
            "A Moving Average is most often used to average values for a smoother representation of the underlying price or indicator. Because VIDYA is a derivative of linear regression, it quickly adapts to volatility.\n" +
            "\n" +
            "Parameters\n" +
            "R2Scale is a value specifying the R-Squared scale to use in the linear regression calculations. Mr. Chande recommends a value between 0.5 and 0.8 (default value is 0.65).\n" +
            "\n" +
            "Example\n" +
            "CLOSE > VIDYA(CLOSE, 30, 0.65)\n" +
            "\n" +
            "Returns true if the close is greater than a 30-day VIDYA with an R2 of 0.65.\n" +
            "Linear Regression Functions\n" +
            "\n" +
            "A classic statistical problem is to try to determine the relationship between two random variables X and Y such as the closing price of a stock over time. Linear regression attempts to explain the relationship with a straight line fit to the data.");


            // Key "RSquared(Vector, Periods)"; the R2 alias used in the example is not a list
            // entry of its own.
            AddFunctionInfo("RSquared(Vector, Periods)\nR2(Vector, Periods)\n" +
            "\n" +
            "Overview\n" +
            "R-Squared is the coefficient of determination for the supplied vector over the specified periods. The values oscillate between 0 and 1.\n" +
            "\n" +
            "Example\n" +
            "R2(CLOSE, 30) < 0.1\n" +
            "\n" +
            "Returns true if the coefficient of determination is less than 0.1.");


            // Key "Slope(Vector, Periods)" in mixed case, while the example in the body writes
            // SLOPE.
            AddFunctionInfo("Slope(Vector, Periods)\n" +
            "\n" +
            "Overview\n" +
            "Returns the linear regression slope value for the data being analyzed over the specified number of periods. Values oscillate from negative to positive numbers.\n" +
            "\n" +
            "Example\n" +
            "SLOPE(CLOSE, 30) > 0.3\n" +
            "\n" +
            "Returns true if the slope is greater than 0.3.");


            AddFunctionInfo("Forecast(Vector, Periods)\n" +
            "\n" +
            "Overview\n" +
            "Returns the linear regression forecast for the next period based on the linear regression calculation over the specified number of periods.\n" +
            "\n" +
            "Example\n" +
            "Forecast(CLOSE, 30) > REF(CLOSE,1)\n" +
            "\n" +
            "Returns true if the forecast is higher than the previous closing price.");


            AddFunctionInfo("Intercept(Vector, Periods)\n" +
            "\n" +
            "Overview\n" +
            "Returns the linear regression intercept for the last period's Y value, based on the linear regression calculation over the specified number of periods.\n" +
            "\n" +
            "Example\n" +
            "Intercept(CLOSE, 30) > REF(CLOSE,1)\n" +
            "\n" +
            "Returns true if the intercept is higher than the previous closing price.");


            // Three indicators share one entry: only "BollingerBandsTop(Vector, Periods, Standard
            // Deviations, MA Type)" becomes the key, and the middle and bottom signatures with
            // their short forms are part of the displayed text.
            AddFunctionInfo("BollingerBandsTop(Vector, Periods, Standard Deviations, MA Type)\nBBT(Vector, Periods, Standard Deviations, MA Type)\n" +
            "\n" +
            "BollingerBandsMiddle(Vector, Periods, Standard Deviations, MA Type)\nBBM(Vector, Periods, Standard Deviations, MA Type)\n" +
            "\n" +
            "BollingerBandsBottom(Vector, Periods, Standard Deviations, MA Type)\nBBB(Vector, Periods, Standard Deviations, MA Type)\n" +
            "\n" +
            "Overview\n" +
            "Bollinger bands rely on standard deviations in order to adjust to changing market conditions. When a stock becomes volatile the bands widen (move further away from the average). Conversely, when the market becomes less volatile the bands contract (move closer to the average). Tightening of the bands is often used as an early indication that the stock's volatility is about to increase.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "Periods: 20\n" +
            "Standard Deviations: 2\n" +
            "MA Type: EXPONENTIAL\n" +
            "\n" +
            "Example\n" +
            "CLOSE > BBT(CLOSE, 20, 2, EXPONENTIAL)\n" +
            "\n" +
            "Returns true if the close is greater than a 20-day Bollinger Band Top.");


            // Top and bottom envelopes share one entry keyed by the
            // "MovingAverageEnvelopeTop(Periods, MA Type, Shift)" signature.
            AddFunctionInfo("MovingAverageEnvelopeTop(Periods, MA Type, Shift)\nMAET(Periods, MA Type, Shift)\n" +
            "\n" +
            "MovingAverageEnvelopeBottom(Periods, MA Type, Shift)\nMAEB(Periods, MA Type, Shift)\n" +
            "\n" +
            "Overview\n" +
            "Moving Average Envelopes consist of moving averages calculated from the underling price, shifted up and down by a fixed percentage.\n" +
            "\n" +
            "Interpretation\n" +
            "Moving Average Envelopes (or trading bands) can be imposed over an actual price or another indicator. When prices rise above the upper band or fall below the lower band, a change in direction may occur when the price penetrates the band after a small reversal from the opposite direction.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Periods: 20\n" +
            "MA Type: SIMPLE\n" +
            "Shift: 5\n" +
            "\n" +
            "Example\n" +
            "CLOSE > MAET(20, SIMPLE, 5)\n" +
            "\n" +
            "Returns true if the close is greater than a 20-day Moving Average Envelope Top calculated by 5% using a simple moving average. ");


            // Key "PrimeNumberBandsTop()"; the bottom band and both aliases are body text.
            AddFunctionInfo("PrimeNumberBandsTop()\nPNBT()\n" +
            "\n" +
            "PrimeNumberBandsBottom()\nPNBB()\n" +
            "\n" +
            "Overview\n" +
            "This novel indicator identifies the nearest prime number for the high and low and plots the two series as bands.\n" +
            "\n" +
            "Example\n" +
            "CLOSE > PNBT()\n" +
            "\n" +
            "Returns true if the close is greater than the Prime Number Bands Top. ");


            AddFunctionInfo("MomentumOscillator(Vector, Periods)\nMO(Vector, Periods)\n" +
            "\n" +
            "Overview\n" +
            "The momentum oscillator calculates the change of price over a specified length of time as a ratio.\n" +
            "\n" +
            "Interpretation\n" +
            "Increasingly high values of the momentum oscillator may indicate that prices are trending strongly upwards. The momentum oscillator is closely related to MACD and Price Rate of Change (ROC).\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "Periods: 14\n" +
            "\n" +
            "Example\n" +
            "MO(CLOSE, 14) > 90\n" +
            "\n" +
            "Returns true if the momentum oscillator of the close is over 90");


            AddFunctionInfo("ChandeMomentumOscillator(Vector, Periods)\nCMO(Vector, Periods)\n" +
            "\n" +
            "Overview\n" +
            "The Chande Momentum Oscillator (CMO), developed by Tushar Chande, is an advanced momentum oscillator derived from linear regression. This indicator was published in his book titled \"New Concepts in Technical Trading\" in the mid 90's.\n" +
            "\n" +
            "Interpretation\n" +
            "The CMO enters into overbought territory at +50, and oversold territory at -50. You can also create buy/sell triggers based on a moving average of the CMO.\n" +
            "Also, increasingly high values of CMO may indicate that prices are trending strongly upwards. Conversely, increasingly low values of CMO may indicate that prices are trending strongly downwards.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "Periods: 14\n" +
            "\n" +
            "Example\n" +
            "CMO(CLOSE, 14) > 48\n" +
            "\n" +
            "Returns true if the CMO of the close is overbought. ");


            // The key is the full "VolumeOscillator(...)" signature, four named arguments long,
            // and is pasted that way.
            AddFunctionInfo("VolumeOscillator(Short Term Periods, Long Term Periods, MA Type, Points or Percent)\nVO(Short Term Periods, Long Term Periods, MA Type, Points or Percent)\n" +
            "\n" +
            "Overview\n" +
            "The Volume Oscillator shows a spread of two different moving averages of volume over a specified period of time.\n" +
            "\n" +
            "Interpretation\n" +
            "Offers a clear view of whether or not volume is increasing or decreasing.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Short Term Periods: 9\n" +
            "Long Term Periods: 21\n" +
            "MA Type: SIMPLE\n" +
            "Points or Percent: PERCENT\n" +
            "\n" +
            "Example\n" +
            "VO(9, 21, SIMPLE, PERCENT) > 0");


            AddFunctionInfo("PriceOscillator(Vector, Short Term Periods, Long Term Periods, MA Type)\nPO(Vector, Short Term Periods, Long Term Periods, MA Type)\n" +
            "\n" +
            "Overview\n" +
            "Similar to the Volume Oscillator, the Price Oscillator is calculated based on a spread of two moving averages.\n" +
            "\n" +
            "Interpretation\n" +
            "The Price Oscillator is basically a moving average spread. Buying usually occurs when the oscillator rises, and selling usually occurs when the oscillator falls.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "Short Term Periods: 9\n" +
            "Long Term Periods: 14\n" +
            "MA Type: SIMPLE\n" +
            "\n" +
            "Example\n" +
            "PO(CLOSE, 9, 14, SIMPLE) > 0\n" +
            "\n" +
            "Returns true if the Price Oscillator is in positive territory.");


            AddFunctionInfo("DetrendedPriceOscillator(Vector, Periods, MA Type)\nDPO(Vector, Periods, MA Type)\n" +
            "\n" +
            "Overview\n" +
            "Similar to the Price Oscillator except DPO is used when long-term trends or outliers make the underlying price difficult to analyze.\n" +
            "Interpretation\n" +
            "Buying occurs when the oscillator rises. Selling occurs when the oscillator falls.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "Periods: 20\n" +
            "MA Type: SIMPLE\n" +
            "\n" +
            "Example\n" +
            "DPO(CLOSE, 20, SIMPLE) > 0\n" +
            "\n" +
            "Returns true if the Detrended Price Oscillator is in positive territory.");


            AddFunctionInfo("PrimeNumberOscillator(Vector)\nPNO(Vector)\n" +
            "\n" +
            "Overview\n" +
            "Finds the nearest prime number from either the top or bottom of the series, and plots the difference between that prime number and the series itself.\n" +
            "\n" +
            "Interpretation\n" +
            "This indicator can be used to spot market turning points. When the oscillator remains at the same high point for two consecutive periods in the positive range, consider selling. Conversely, when the oscillator remains at a low point for two consecutive periods in the negative range, consider buying.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "\n" +
            "Example\n" +
            "PNO(CLOSE) = REF(PNO(CLOSE), 1) AND REF(PNO(CLOSE), 2) != PNO(CLOSE)");


            AddFunctionInfo("FractalChaosOscillator(Periods)\nFCO(Periods)\n" +
            "\n" +
            "Overview\n" +
            "The chaotic nature of stock market movements explains why it is sometimes difficult to distinguish daily charts from monthly charts if the time scale is not given. The patterns are similar regardless of the time resolution. Like the chambers of the nautilus, each level is like the one before it, but the size is different. To determine what is happening in the current level of resolution, the fractal chaos oscillator can be used to examine these patterns.\n" +
            "\n" +
            "Interpretation\n" +
            "A buy signal is generated when the oscillator tops, and a sell signal is generated when the oscillator bottoms.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Periods: 21\n" +
            "\n" +
            "Example\n" +
            "FCO(21) > REF(FCO(21),1)");


            AddFunctionInfo("RainbowOscillator(Vector, Levels, MA Type)\nRBO(Vector, Levels, MA Type)\n" +
            "\n" +
            "Overview\n" +
            "The rainbow oscillator is calculated based upon multiple time frames of a moving average.\n" +
            "\n" +
            "Interpretation\n" +
            "The trend may reverse suddenly when values stay above 0.80 or below 0.20 for two consecutive days.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "Levels: 3\n" +
            "MA Type: SIMPLE\n" +
            "\n" +
            "Example\n" +
            "SET R = RBO(CLOSE, 3, SIMPLE) R > 0.8 AND REF(R, 1) > 0.8\n" +
            "\n" +
            "Returns true if the Rainbow Oscillator has been above 0.8 for at least two consecutive days.");


            AddFunctionInfo("TRIX(Vector, Periods)\n" +
            "\n" +
            "Overview\n" +
            "TRIX is a momentum oscillator that shows the rate of change of an exponentially averaged closing price.\n" +
            "\n" +
            "Interpretation\n" +
            "The most common usage of the TRIX oscillator is to buy when the oscillator rises and sell when the oscillator falls.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "Periods: 9\n" +
            "\n" +
            "Example\n" +
            "TRIX(CLOSE, 9) > 0.9\n" +
            "\n" +
            "Returns true if TRIX is in overbought territory.");


            AddFunctionInfo("VerticalHorizontalFilter(Vector, Periods)\nVHF(Vector, Periods)\n" +
            "\n" +
            "Overview\n" +
            "The Vertical Horizontal Filter (VHF) identifies whether a market is in a trending or a choppy movement phase.\n" +
            "\n" +
            "Interpretation\n" +
            "The VHF indicator is most commonly used as an indicator of market volatility. It is also frequently used as a component to other technical indicators.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "Periods: 21\n" +
            "\n" +
            "Example\n" +
            "VHF(CLOSE, 21) < 0.2");


            AddFunctionInfo("EaseOfMovement(Vector, Periods)\nEOM(Vector, Periods)\n" +
            "\n" +
            "Overview\n" +
            "The Ease of Movement oscillator displays a unique relationship between price change and volume.\n" +
            "\n" +
            "Interpretation\n" +
            "The Ease of Movement oscillator rises when prices are trending upwards under low volume, and likewise, the Ease of Movement oscillator falls when prices are trending downwards under low volume.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "Periods: 21\n" +
            "\n" +
            "Example\n" +
            "EOM(CLOSE, 21) > 0\n" +
            "\n" +
            "Returns true if the Ease of Movement is in positive territory.");


            // The whole first line, six comma-separated signatures, is one key, so selecting or
            // pasting this entry brings all six together.
            AddFunctionInfo("ADX(Periods), ADXR(Periods), DIP(Periods), DIN(Periods), TRSUM(Periods), DX(Periods)\n" +
            "\n" +
            "Overview\n" +
            "The Welles Wilder's Directional Movement System contains five indicators; ADX, DI+, DI-, DX, and ADXR.\n" +
            "\n" +
            "The ADX (Average Directional Movement Index) is an indicator of how much the market is trending, either up or down: the higher the ADX line, the more the market is trending and the more suitable it becomes for a trend-following system. This indicator consists of two lines: DI+ and DI-, the first one being a measure of uptrend and the second one a measure of downtrend.\n" +
            "\n" +
            "Detailed information about this indicator and formulas can be found in Welles Wilder's book, \"New Concepts in Technical Trading Systems\"..\n" +
            "\n" +
            "Interpretation\n" +
            "A buy signal is given when DI+ crosses over DI-, a sell signal is given when DI- crosses over DI+.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Periods: 21\n" +
            "\n" +
            "Example\n" +
            "DIP(14) > 60");


            // Key "TrueRange()"; the TR alias stays in the body.
            AddFunctionInfo("TrueRange()\nTR()\n" +
            "\n" +
            "Overview\n" +
            "The True Range is a component of Wilder's Directional Movement System.\n" +
            "\n" +
            "Example\n" +
            "TR() > 1.95");


            AddFunctionInfo("WilliamsPctR(Periods)\nWPR(Periods)\n" +
            "\n" +
            "Overview\n" +
            "Developed by trader Larry Williams, the Williams' %R indicator measures overbought/oversold levels. This indicator is similar to the Stochastic Oscillator. The outputs range from 0 to -100.\n" +
            "\n" +
            "Interpretation\n" +
            "The market is considered overbought when the %R is in a range of 0 to -20, and oversold when %R is in a range of -80 to -100.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Periods: 14\n" +
            "\n" +
            "Example\n" +
            "WPR(14) < -80\n" +
            "\n" +
            "Returns true if Williams' %R is oversold.");


            AddFunctionInfo("WilliamsAccumulationDistribution()\nWAD()\n" +
            "\n" +
            "Overview\n" +
            "Another indicator developed by trader Larry Williams, the Accumulation / Distribution indicator shows a relationship of price and volume.\n" +
            "\n" +
            "Interpretation\n" +
            "When the indicator is rising, the security is said to be accumulating. Conversely, when the indicator is falling, the security is said to being distributing. Prices may reverse when the indicator converges with price.\n" +
            "\n" +
            "Example\n" +
            "WAD() < 1\n" +
            "\n" +
            "Returns true if Williams' Accumulation / Distribution is below 1.");


            AddFunctionInfo("ChaikinVolatility(Periods, Rate of Change, MA Type)\nCV(Periods, Rate of Change, MA Type)\n" +
            "\n" +
            "Overview\n" +
            "The Chaikin Volatility Oscillator is a moving average derivative of the Accumulation / Distribution index. This indicator quantifies volatility as a widening of the range between the high and the low price.\n" +
            "\n" +
            "Interpretation\n" +
            "The Chaikin Volatility Oscillator adjusts with respect to volatility, independent of long-term price action. The most popular interpretation is to sell when the indicator tops out, and to buy when the indicator bottoms out.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Periods: 10\n" +
            "Rate of Change: 10\n" +
            "MA Type: SIMPLE\n" +
            "\n" +
            "Example\n" +
            "CV(10, 10, SIMPLE) < -25");


            AddFunctionInfo("AroonUp(Periods)\nAroonDown(Periods)\n" +
            "\n" +
            "Overview\n" +
            "The Aroon indicator was developed by Tushar Chande in the mid 1990's. This indicator is often used to determine whether a stock is trending or not and how stable the trend is.\n" +
            "\n" +
            "Interpretation\n" +
            "Trends are determined by extreme values (above 80) of both lines (Aroon up and Aroon down), whereas unstable prices are determined when both lines are low (less than 20).\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Periods: 25\n" +
            "\n" +
            "Example\n" +
            "AroonUp(25) > 80 AND AroonDown(25) > 80");


            // Key "MACD(Short Cycle, Long Cycle, Signal Periods, MA Type)"; MACDSignal is
            // described in the same entry and has no list entry of its own.
            AddFunctionInfo("MACD(Short Cycle, Long Cycle, Signal Periods, MA Type)\nMACDSignal(Short Cycle, Long Cycle, Signal Periods, MA Type)\n" +
            "\n" +
            "Overview\n" +
            "The MACD is a moving average oscillator that shows potential overbought/oversold phases of market fluctuation. The MACD is a calculation of two moving averages of the underlying price/indicator.\n" +
            "\n" +
            "Interpretation\n" +
            "Buy and sell interpretations may be derived from crossovers (calculated by the MACDSignal function), overbought / oversold levels of the MACD and divergences between MACD and underlying price.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Long Cycle: 26\n" +
            "Short Cycle: 13\n" +
            "Signal Periods: 9\n" +
            "MA Type: SIMPLE\n" +
            "\n" +
            "Example\n" +
            "SET A = MACDSignal(13, 26, 9, SIMPLE)\n" +
            "SET B = MACD(13, 26, 9, SIMPLE)\n" +
            "CROSSOVER(A, B) = TRUE\n" +
            "\n" +
            "Returns true if the MACD Signal line recently crossed over the MACD.");


            AddFunctionInfo("HighMinusLow()\nHML()\n" +
            "\n" +
            "Overview\n" +
            "This function returns the high price minus the low price for each bar.\n" +
            "\n" +
            "Interpretation\n" +
            "This indicator is often used as a component for other technical indicators but can be used with a moving average to show the change in price action over time.\n" +
            "\n" +
            "Example\n" +
            "SET A = SMA(HML(), 14)\n" +
            "A > REF(A, 10)\n" +
            "\n" +
            "Returns true if the height of each bar has been increasing over the past several bars.");


            // Key "SOPK(%K Periods, %K Slowing Periods, %D Periods, MA Type)"; the SOPD signature
            // is body text.
            AddFunctionInfo("SOPK(%K Periods, %K Slowing Periods, %D Periods, MA Type)\nSOPD(%K Periods, %K Slowing Periods, %D Periods, MA Type)\n" +
            "\n" +
            "Overview\n" +
            "The Stochastic Oscillator is a popular indicator that shows where a security's price has closed in proportion to its closing price range over a specified period of time.\n" +
            "\n" +
            "Interpretation\n" +
            "The Stochastic Oscillator has two components: %K (the SOPK function) and %D (the SOPD function). %K is most often displayed on a stock chart as a solid line and %D is often shown as a dotted line. The most widely used method for interpreting the Stochastic Oscillator is to buy when either component rises above 80 or sell when either component falls below 20. Another way to interpret the Stochastic Oscillator is to buy when %K rises above %D, and conversely, sell when %K falls below %D.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "% K Periods: 9\n" +
            "% K Slowing Periods: 3\n" +
            "% D Periods: 9\n" +
            "MA Type: SIMPLE\n" +
            "\n" +
            "Example\n" +
            "SOPK(9, 3, 9, SIMPLE) > 80 OR SOPD(9, 3, 9, SIMPLE) > 80");


            AddFunctionInfo("RelativeStrengthIndex(Vector, Periods)\nRSI(Vector, Periods)\n" +
            "\n" +
            "Overview\n" +
            "The RSI is popular indicator developed by trader Welles Wilder. The RSI is a popular indicator that shows comparative price strength within a single security.\n" +
            "\n" +
            "Interpretation\n" +
            "The most widely used method for interpreting the RSI is price / RSI divergence, support / resistance levels and RSI chart formations.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "Periods: 14\n" +
            "\n" +
            "Example\n" +
            "RSI(CLOSE, 14) > 55");


            AddFunctionInfo("MassIndex(Periods)\nMI(Periods)\n" +
            "\n" +
            "Overview\n" +
            "The Mass Index identifies price changes by indexing the narrowing and widening change between high and low prices.\n" +
            "\n" +
            "Interpretation\n" +
            "According to the inventor of the Mass Index, reversals may occur when a 25-period Mass Index rises above 27 or falls below 26.5.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Periods: 25\n" +
            "\n" +
            "Example\n" +
            "MI(25) > 27");


            // Key "HistoricalVolatilityIndex(Vector, Periods, Bar History, Standard Deviations)";
            // the HVI alias is body text.
            AddFunctionInfo("HistoricalVolatilityIndex(Vector, Periods, Bar History, Standard Deviations)\nHVI(Vector, Periods, Bar History, Standard Deviations)\n" +
            "\n" +
            "Overview\n" +
            "Historical volatility is the log-normal standard deviation. The Historical Volatility Index is based on the book by Don Fishback, \"Odds: The Key to 90% Winners\".\n" +
            "\n" +
            "The formula for a 30-day historical volatility index between 1 and 0 is: Stdev(Log(Close / Close Yesterday), 30) * Sqrt(365)\n" +
            "\n" +
            "Some traders use 252 instead of 365 for the bar history that is used by the square root function. The Log value is a natural log (i.e. Log10).\n" +
            "\n" +
            "Interpretation\n" +
            "High values of HVI indicate that the stock is volatile, while low values of HVI indicate that the stock is either flat or trending steadily.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "Periods: 15\n" +
            "Bar History: 30\n" +
            "Standard Deviations: 2\n" +
            "\n" +
            "Example\n" +
            "HVI(CLOSE, 15, 30, 2) < 0.01");


            AddFunctionInfo("MoneyFlowIndex(Periods)\nMFI(Periods)\n" +
            "\n" +
            "Overview\n" +
            "The Money Flow Index measures money flow of a security, using volume and price for calculations.\n" +
            "\n" +
            "Interpretation\n" +
            "Market bottoms may be identified by values below 20 and tops may be identified by values above 80. Divergence of price and Money Flow Index may be watched.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Periods: 15\n" +
            "\n" +
            "Example\n" +
            "MFI(15) < 20");


            // The key keeps the space before the parenthesis, "ChaikinMoneyFlow (Periods)", and is
            // pasted with it.
            AddFunctionInfo("ChaikinMoneyFlow (Periods)\nCMF (Periods)\n" +
            "\n" +
            "Overview\n" +
            "The Chaikin Money Flow oscillator is a momentum indicator that spots buying and selling by calculating price and volume together. This indicator is based upon Accumulation / Distribution, which is in turn based upon the premise that if a stock closes above its midpoint, (high + low) / 2, for the day then there was accumulation that day, and if it closes below its midpoint, then there was distribution that day.\n" +
            "\n" +
            "Interpretation\n" +
            "A buy signal is generated when the indicator is rising and is in positive territory. A sell signal is generated when the indicator is falling and is in negative territory.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Periods: 15\n" +
            "\n" +
            "Example\n" +
            "CMF(15) > 20 AND REF(CMF(15), 1) > 20\n" +
            "\n" +
            "Returns true if the Chaikin Money Flow Index is bullish.");


            // Key "ComparativeRelativeStrength(Vector1, Vector2)"; the CRSI line with its space is
            // body text.
            AddFunctionInfo("ComparativeRelativeStrength(Vector1, Vector2)\nCRSI (Vector1, Vector2)\n" +
            "\n" +
            "Overview\n" +
            "The Comparative Relative Strength index compares one vector with another.\n" +
            "\n" +
            "Interpretation\n" +
            "The base vector is outperforming the other vector when the Comparative RSI is trending upwards.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector1: CLOSE\n" +
            "Vector2: [Any]\n" +
            "\n" +
            "Example\n" +
            "CRSI(CLOSE, VOLUME) > 1\n" +
            "\n" +
            "Returns true if the trend in price has outpaced the trend in volume.");


            AddFunctionInfo("PriceVolumeTrend(Vector)\nPVT(Vector)\n" +
            "\n" +
            "Overview\n" +
            "Also known as Volume Price Trend. This indicator consists of a cumulative volume that adds or subtracts a multiple of the percentage change in price trend and current volume, depending upon their upward or downward movements. PVT is used to determine the balance between a stock's demand and supply.\n" +
            "This indicator shares similarities with the On Balance Volume index.\n" +
            "\n" +
            "Interpretation\n" +
            "The Price and Volume Trend index generally precedes actual price movements. The premise is that well-informed investors are buying when the index rises and uninformed investors are buying when the index falls.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "\n" +
            "Example TREND(PVT(CLOSE)) = UP\n" +
            "\n" +
            "Returns true if PVT is trending upwards.");


            AddFunctionInfo("PositiveVolumeIndex(Vector)\nPVI(Vector)\n" +
            "\n" +
            "Overview\n" +
            "The Positive Volume Index puts focus on periods when volume increases from the previous period.\n" +
            "\n" +
            "Interpretation\n" +
            "The interpretation of the Positive Volume Index is that the majority of investors are buying when the index rises, and selling when the index falls.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "\n" +
            "Example TREND(PVI(CLOSE)) = UP");


            AddFunctionInfo("NegativeVolumeIndex(Vector)\nNVI(Vector)\n" +
            "\n" +
            "Overview\n" +
            "The Negative Volume Index is similar to the Positive Volume Index, except it puts focus on periods when volume decreases from the previous period.\n" +
            "\n" +
            "Interpretation\n" +
            "The interpretation of the Negative Volume Index is that well-informed investors are buying when the index falls and uninformed investors are buying when the index rises.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "\n" +
            "Example TREND(NVI(CLOSE)) = UP\n" +
            "\n" +
            "Returns true if NVI is trending upwards.");


            AddFunctionInfo("OnBalanceVolume(Vector)\nOBV(Vector)\n" +
            "\n" +
            "Overview\n" +
            "The On Balance Volume index shows a relationship of price and volume in the form of a momentum index.\n" +
            "\n" +
            "Interpretation\n" +
            "On Balance Volume generally precedes actual price movements. The premise is that well-informed investors are buying when the index rises and uninformed investors are buying when the index falls.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "\n" +
            "Example TREND(OBV(CLOSE)) = UP\n" +
            "\n" +
            "Returns true if OBV is trending upwards.");


            AddFunctionInfo("PerformanceIndex(Vector)\nPFI(Vector)\n" +
            "\n" +
            "Overview\n" +
            "The Performance indicator calculates price performance as a normalized value or percentage.\n" +
            "\n" +
            "Interpretation\n" +
            "A Performance indicator shows the price of a security as a normalized value. If the Performance indicator shows 50, then the price of the underlying security has increased 50% since the start of the Performance indicator calculations. Conversely, if the indictor shows -50, then the price of the underlying security has decreased 50% since the start of the Performance indicator calculations.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "\n" +
            "Example PFI(CLOSE) > 45\n" +
            "\n" +
            "Returns true if the performance index is over 45%");


            AddFunctionInfo("TradeVolumeIndex(Vector, Minimum Tick Value)\nTVI(Vector, Minimum Tick Value)\n" +
            "\n" +
            "Overview\n" +
            "The Trade Volume index shows whether a security is being accumulated or distributed (similar to the Accumulation/Distribution index).\n" +
            "\n" +
            "Interpretation\n" +
            "When the indicator is rising, the security is said to be accumulating. Conversely, when the indicator is falling, the security is said to being distributing. Prices may reverse when the indicator converges with price.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "Minimum Tick Value: 0.25\n" +
            "\n" +
            "Example TVI(CLOSE, 0.25) > 0\n" +
            "\n" +
            "Returns true if the Trade Volume Index is in positive territory.");


            AddFunctionInfo("SwingIndex(Limit Move Value)\nSI(Limit Move Value)\n" +
            "\n" +
            "Overview\n" +
            "The Swing Index (Wilder) is a popular indicator that shows comparative price strength within a single security by comparing the current open, high, low, and close prices with previous prices.\n" +
            "\n" +
            "Interpretation\n" +
            "The Swing Index is a component of the Accumulation Swing Index.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Limit Move Value: 1\n" +
            "\n" +
            "Example SI(1) > 0\n" +
            "\n" +
            "Returns true if the Swing Index is in positive territory.");


            AddFunctionInfo("AccumulativeSwingIndex(Limit Move Value)\nASI(Limit Move Value)\n" +
            "\n" +
            "Overview\n" +
            "The Accumulation Swing Index (Wilder) is a cumulative total of the Swing Index, which shows comparative price strength within a single security by comparing the current open, high, low, and close prices with previous prices.\n" +
            "\n" +
            "Interpretation\n" +
            "The Accumulation Swing Index may be analyzed using technical indicators, line studies, and chart patterns, as an alternative view of price action.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Limit Move Value: 1\n" +
            "\n" +
            "Example\n" +
            "TREND(ASI(1)) > UP\n" +
            "\n" +
            "Returns true if the Accumulative Swing Index is trending upwards.");


            AddFunctionInfo("CommodityChannelIndex(Periods, MA Type)\nCCI(Periods, MA Type)\n" +
            "\n" +
            "Overview\n" +
            "Donald Lambert developed the CCI indicator. Although the purpose of this indicator is to identify cyclical turns in commodities, it is often used for stocks.\n" +
            "\n" +
            "Interpretation\n" +
            "This indicator oscillates between an overbought and oversold condition and works best in a sideways market.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Periods: 21\n" +
            "MA Type: SIMPLE\n" +
            "\n" +
            "Example CCI(12, SIMPLE) > 0 AND REF(CCI(12, SIMPLE), 1) < 0\n" +
            "\n" +
            "Returns true if the CCI has just moved into positive territory.");


            // Key "ParabolicSAR(Min AF, Max AF)"; the PSAR alias used in the example is body text.
            AddFunctionInfo("ParabolicSAR(Min AF, Max AF)\nPSAR(Min AF, Max AF)\n" +
            "\n" +
            "Overview\n" +
            "Author Welles Wilder developed the Parabolic SAR. This indicator is always in the market (whenever a position is closed, an opposing position is taken). The Parabolic SAR indicator is most often used to set trailing price stops.\n" +
            "\n" +
            "Interpretation\n" +
            "A stop and reversal (SAR) occurs when the price penetrates a Parabolic SAR level.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Min AF (Accumulation Factor): 0.02\n" +
            "Max AF (Accumulation Factor): 0.2\n" +
            "\n" +
            "Example CROSSOVER(CLOSE, PSAR(0.02, 0.2)) = TRUE\n" +
            "\n" +
            "Returns true if the close recently crossed over the Parabolic SAR.");


            AddFunctionInfo("SMIK(%K Periods, %K Smooth, %K Double Periods, %D Periods, MA Type, %D MA Type)\nSMID(%K Periods, %K Smooth, %K Double Periods, %D Periods, MA Type, %D MA Type)\n" +
            "\n" +
            "Interpretation\n" +
            "The Stochastic Momentum Index has two components: %K (SMIK) and %D (SMID). %K is most often displayed on a chart as a solid\u00A0\n" +
            "line and %D is often shown as a dotted line. The most widely used method for interpreting the Stochastic Momentum Index is to\u00A0\n" +
            "buy when either component rises above 40 or sell when either component falls below 40. Another way to interpret the\u00A0\n" +
            "Stochastic Momentum Index is to buy when %K rises above %D, or sell when %K falls below %D.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "%K Periods: 14\n" +
            "%K Smoothing: 2\n" +
            "%K Double Periods: 3\n" +
            "%D Periods: 9\n" +
            "MA Type: SIMPLE\n" +
            "%D MA Type: SIMPLE\n" +
            "\n" +
            "Example\u00A0\n" +
            "SMID(14, 2, 3, 9, SIMPLE, SIMPLE) > 40 OR\n" +
            "SMIK(14, 2, 3, 9, SIMPLE, SIMPLE) > 40\n" +
            "\n" +
            "Returns true if the Stochastic Momentum Index is in oversold territory.");


            // Key "MEDIANPRICE()" in upper case, unlike the mixed-case long names around it.
            AddFunctionInfo("MEDIANPRICE()\nMP()\n" +
            "\n" +
            "Overview\n" +
            "A Median Price is simply an average of one period's high and low values.\n" +
            "\n" +
            "Interpretation\n" +
            "A Median Price is often used as an alternative way of viewing price action and also as a component for calculating other technical indicators.\n" +
            "\n" +
            "Example CROSSOVER(CLOSE, SMA(MP(), 14))\n" +
            "\n" +
            "Returns true if the close crossed over the 14-day SMA of the Median Price.");


            AddFunctionInfo("TypicalPrice()\nTP()\n" +
            "\n" +
            "Overview\n" +
            "A Typical Price is an average of one period's high, low, and close values.\n" +
            "\n" +
            "Interpretation\n" +
            "A Typical Price is used as a component for the calculation of several technical indicators.\n" +
            "\n" +
            "Example CROSSOVER(CLOSE, SMA(TP(), 14))\n" +
            "\n" +
            "Returns true if the close crossed over the 14-day SMA of the Typical Price.");


            AddFunctionInfo("WeightedClose()\nWC()\n" +
            "\n" +
            "Overview\n" +
            "Weighted Close is an average of each day's open, high, low, and close, where more weight is placed on the close.\n" +
            "\n" +
            "Interpretation\n" +
            "The Weighted Close indicator is a simple method that offers a simplistic view of market prices.\n" +
            "\n" +
            "Example WC() > REF(WC(), 1)\n" +
            "\n" +
            "Returns true if the weighted close is higher than the previous value.");


            AddFunctionInfo("PriceRateOfChange(Vector, Periods)\nPROC(Vector, Periods)\n" +
            "\n" +
            "Overview\n" +
            "The Price ROC shows the difference between the current price and the price one or more periods in the past.\n" +
            "\n" +
            "Interpretation\n" +
            "A 12-day Price ROC is most often used as an overbought/oversold indicator.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "Periods: 12\n" +
            "\n" +
            "Example PROC(CLOSE, 12) > 0 AND REF(PROC(CLOSE, 12),1) < 0\n" +
            "\n" +
            "Returns true if the Price ROC recently shifted into positive territory.");


            AddFunctionInfo("VolumeRateOfChange(Vector, Periods)\nVROC(Vector, Periods)\n" +
            "\n" +
            "Overview\n" +
            "The Volume Rate of Change indicator shows whether or not volume is trending in one direction or another.\n" +
            "\n" +
            "Interpretation\n" +
            "Sharp Volume ROC increases may signal price breakouts.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: VOLUME\n" +
            "Periods: 12\n" +
            "\n" +
            "Example VROC(VOLUME, 12) > 0 AND REF(VROC(VOLUME, 12), 1) < 0\n" +
            "\n" +
            "Returns true if the Volume ROC recently moved into positive territory.");


            // HighestHighValue and LowestLowValue take only Periods; their keys carry no Vector
            // argument.
            AddFunctionInfo("HighestHighValue(Periods)\nHHV(Periods)\n" +
            "\n" +
            "Overview\n" +
            "Returns the highest value of the high price over the specified number of periods.\n" +
            "\n" +
            "Interpretation\n" +
            "Used as a component for calculation by many other technical indicators.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Periods: 21\n" +
            "\n" +
            "Example HIGH = HHV(21)\n" +
            "\n" +
            "Returns true if the high is the highest high in the past 21 bars.");


            AddFunctionInfo("LowestLowValue(Periods)\nLLV(Periods)\n" +
            "\n" +
            "Overview\n" +
            "Returns the lowest value of the low price over the specified number of periods.\n" +
            "\n" +
            "Interpretation\n" +
            "Used as a component for calculation by many other technical indicators.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Periods: 21\n" +
            "\n" +
            "Example LOW = LLV(21)\n" +
            "\n" +
            "Returns true if the low is the lowest low in the past 21 bars.");


            AddFunctionInfo("StandardDeviations(Vector, Periods, Standard Deviations, MA Type)\nSDV(Vector, Periods, Standard Deviations, MA Type)\n" +
            "\n" +
            "Overview\n" +
            "Standard Deviation is a common statistical calculation that measures volatility. Many technical indicators rely on standard deviations as part of their calculation.\n" +
            "\n" +
            "Interpretation\n" +
            "Major highs and lows often accompany extreme volatility. High values of standard deviations indicate that the price or indicator is more volatile than usual.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector: CLOSE\n" +
            "Periods: 21\n" +
            "Standard Deviations: 2\n" +
            "MA Type: SIMPLE\n" +
            "\n" +
            "Example SDV(CLOSE, 21, 2, SIMPLE) > REF(SDV(CLOSE, 21, 2, SIMPLE), 10)\n" +
            "\n" +
            "Returns true if 21 period Standard Deviations are greater than 10 days ago.");


            AddFunctionInfo("CorrelationAnalysis(Vector1, Vector2)\nCA(Vector1, Vector2)\n" +
            "\n" +
            "Overview\n" +
            "Correlation analysis is used to determine the relationship between two vectors.\n" +
            "\n" +
            "Interpretation\n" +
            "The function returns a value indicating the relationship between two Vectors. The Vectors may contain price, indicator values, or other values.\n" +
            "\n" +
            "Recommended Parameters\n" +
            "Vector1: [Any Vector]\n" +
            "Vector2: [Any Vector]\n" +
            "\n" +
            "Example CA(CLOSE, SMA(CLOSE, 14)) > 0.99\n" +
            "\n" +
            "Returns true if the close price movement highly correlates with the 14-day SMA movement.");


            // Lists the pattern constants one per body line; since each line feed becomes CRLF,
            // each shows on its own line in the info box, apart from the one line holding two
            // names.
            AddFunctionInfo("CandlestickPattern()\nCSP()\n" +
            "\n" +
            "Overview\n" +
            "The CandlestickPattern() function identifies candlestick patterns automatically.\n" +
            "The function takes no arguments and outputs a constant representing one of the two-dozen candlestick patterns as outlined below.\n" +
            "\n" +
            "Example CSP() = MORNING_STAR\n" +
            "\n" +
            "Returns true if the candlestick pattern is a Morning Star.\n" +
            "\n" +
            "Patterns\n" +
            "The Candlestick function returns the following constants.\n" +
            "\n" +
            "LONG_BODY\n" +
            "DOJI\n" +
            "HAMMER\n" +
            "HARAMI\n" +
            "STAR\n" +
            "DOJI_STAR\n" +
            "MORNING_STAR\n" +
            "EVENING_STAR\n" +
            "PIERCING_LINE\n" +
            "ENGULFING_LINE\n" +
            "HANGING_MAN\n" +
            "DARK_CLOUD_COVER\n" +
            "BEARISH_ENGULFING_LINE\n" +
            "BEARISH_DOJI_STAR BEARISH_SHOOTING_STAR\n" +
            "SPINNING_TOPS\n" +
            "HARAMI_CROSS\n" +
            "BULLISH_TRISTAR\n" +
            "THREE_WHITE_SOLDIERS\n" +
            "THREE_BLACK_CROWS\n" +
            "ABANDONED_BABY\n" +
            "BULLISH_UPSIDE_GAP\n" +
            "BULLISH_HAMMER\n" +
            "BULLISH_KICKING\n" +
            "BEARISH_KICKING\n" +
            "BEARISH_BELT_HOLD\n" +
            "BULLISH_BELT_HOLD\n" +
            "BEARISH_TWO_CROWS\n" +
            "BULLISH_MATCHING_LOW");
        }

        #region "IFusionForm implementation"

        /// <summary>
        /// IFusionForm members: each returns true at once without acting on its argument, so a
        /// caller sees success for updates, searches and exports from this form.
        /// </summary>
        public bool UpdateForm(EUpdateMode type)
        {
            return true;
        }

        public bool SearchForm(string lookup)
        {
            return true;
        }

        /// <summary>
        /// None of the export members writes a file; the path argument is ignored and true is
        /// returned.
        /// </summary>
        public bool SaveAsWord(string sFile)
        {
            return true;
        }

        public bool SaveAsExcel(string sFile)
        {
            return true;
        }

        public bool SaveAsText(string sFile)
        {
            return true;
        }

        public bool SaveAsPDF(string sFile)
        {
            return true;
        }

        public bool SaveAsHTML(string sFile)
        {
            return true;
        }

        public bool SaveAsMHT(string sFile)
        {
            return true;
        }

        public bool SaveAsImage(string sFile)
        {
            return true;
        }

        #endregion
    }
}
