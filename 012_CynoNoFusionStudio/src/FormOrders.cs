/*
 * Shows the trade module's orders in a grid and keeps them current. On load, SetupTable builds a
 * table keyed by order number and binds it to the grid. FillForm then gets the module from the
 * parent FormMain, fills the top labels, starts or stops the one-second timer and reloads the
 * rows. Each timer tick and each form activation calls UpdateData, which adds new orders and
 * overwrites existing ones in place. The cancel button cancels the focused order through the
 * module and then reloads the rows.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CynoNo.Util;
using CynoNo.Trade;
using CynoNo.Util.Data;

namespace CynoNo.Fusion.Studio
{
	/// <summary>
	/// Summary description for FormOrders.
	/// </summary>
	public partial class FormOrders : DevExpress.XtraEditors.XtraForm, IFusionForm
	{
		/// <summary>
		/// Stays null until SetupTable runs, so the timer tick skips updates before then; Clear and
		/// UpdateData use it without a null check.
		/// </summary>
		private DataTable DataReport = null;
		/// <summary>
		/// Set from the parent form in FillForm; while it is null, updates and cancellation do
		/// nothing.
		/// </summary>
		private Trade.Module TradeModule = null;

		public FormOrders()
		{
			InitializeComponent();
		}

		#region Form Methods

		private void FormOrders_Load(object sender, EventArgs e)
		{
			// Form load
			SetupTable();
			FillForm();
		}

		private void FormTrade_Activated(object sender, EventArgs e)
		{
			// Form activated
			UpdateForm(EUpdateMode.Show);
		}

		private void timerUpdateOrders_Tick(object sender, EventArgs e)
		{
			// Timer update
			if (DataReport != null) UpdateData();
		}

		#endregion

		#region IFusionForm members

		/// <summary>
		/// Table reloads everything from the module, including labels and timer state; Clear
		/// empties the form; any other mode, such as Show on activation, only updates rows.
		/// </summary>
		public bool UpdateForm(EUpdateMode type)
		{
			// Update form
			if (type == EUpdateMode.Table)
			{
				// Update the table
				return FillForm();
			}
			else if (type == EUpdateMode.Clear)
			{
				// Clear the form
				Clear();
				return true;
			}
			else
			{
				// Update the data
				return UpdateData();
			}
		}
		/// <summary>
		/// The column order here must match the index writes in UpdateData (row[0] to row[16]), so
		/// adding or moving a column means changing both places.
		/// </summary>
		public bool SetupTable()
		{
			// Setup the table and grid
			try
			{
				// Create the table
				DataReport = new DataTable();
				DataReport.BeginInit();
				Table.AddColumn(DataReport, "N", typeof(string), true);
				Table.AddColumn(DataReport, "ID", typeof(Guid), true);
				Table.AddColumn(DataReport, "Time", typeof(DateTime), true);
				Table.AddColumn(DataReport, "Symbol", typeof(string), true);
				Table.AddColumn(DataReport, "Quantity", typeof(long), true);
				Table.AddColumn(DataReport, "Order", typeof (string), true);
				Table.AddColumn(DataReport, "Trade", typeof(string), true);
				Table.AddColumn(DataReport, "Broker", typeof(string), true);
				Table.AddColumn(DataReport, "Status", typeof(string), true);
				Table.AddColumn(DataReport, "Stop", typeof(string), true);
				Table.AddColumn(DataReport, "Average", typeof(string), true);
				Table.AddColumn(DataReport, "Total Qty", typeof(string), true);
				Table.AddColumn(DataReport, "Exp Type", typeof(string), true);
				Table.AddColumn(DataReport, "Security", typeof(string), true);
				Table.AddColumn(DataReport, "Exchange", typeof(string), true);
				Table.AddColumn(DataReport, "Message", typeof(string), true);
				Table.AddColumn(DataReport, "Maturity", typeof(string), true);
				// The key on column "N" is what lets Rows.Find locate a row by order number.
				DataReport.PrimaryKey = new DataColumn[] { DataReport.Columns[0] };
				DataReport.EndInit();

				// Bind grids
				gridTable.DataSource = DataReport;
				// Creates the grid columns from the table's columns, since the table is only bound
				// at this point.
				gridTable.DefaultView.PopulateColumns();

				// Update grids
				gridViewTable.BestFitColumns();
				return true;
			}

			catch (Exception eX)
			{
				// Catch and log any error
				Debug.Log(eX);
			}
			return false;
		}
		public void Clear()
		{
			// Clear the form
			labelConnection.Text = "";
			labelStatus.Text = "";
			labelFirstDate.Text = "";
			labelLastDate.Text = "";
			DataReport.Rows.Clear();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Returns false without loading rows when there is no parent form or no trade module.
		/// </summary>
		private bool FillForm()
		{
			// Fill the data and labels
			Clear();
			try
			{
				// Get the module
				FormMain Main = (FormMain)ParentForm;
				if (Main == null) { Clear(); return false; };
				TradeModule = Main.TradeEngine();

				// Perform some initial checks
				if (TradeModule == null) { Clear(); return false; }

				// Update the ribbon
				Main.UpdateRibbonTrade();

				// Update labels at top
				labelConnection.Text = TradeModule.Name;
				labelStatus.Text = TradeModule.Status.ToString();

				if (TradeModule.Status == Status.Connected)
				{
					timerUpdateOrders.Enabled = true;
				}

				// Update timer
				if (TradeModule.Status == Status.Ready || TradeModule.Status == Status.Connected)
				{
					// The timer also runs while the module is Ready, but UpdateData loads rows
					// only when Connected, so in Ready each tick just passes the status to the
					// main form.
					timerUpdateOrders.Enabled = true;
				}
				else
				{
					timerUpdateOrders.Enabled = false;
				}

				// Fill the data
				return FillData();
			}
			catch (Exception eX)
			{
				// Log any error
				Clear();
				Debug.Log(eX);
			}
			return false;
		}
		/// <summary>
		/// Clearing first drops orders the module no longer lists, which UpdateData alone would
		/// keep.
		/// </summary>
		private bool FillData()
		{
			// Update the trade data
			DataReport.Rows.Clear();
			return UpdateData();
		}
		/// <summary>
		/// Returns true only when the module is connected and the rows were updated.
		/// </summary>
		private bool UpdateData()
		{
			// Update the trade data
			try
			{ 
				if (TradeModule != null && TradeModule.Status == Status.Connected)
				{
					// Get row count
					int count = DataReport.Rows.Count;

					// Add all new rows into the table
					DataReport.BeginLoadData();
					foreach (Trade.Order order in TradeModule.Orders)
					{
						// Returns an existing row for this order, or null, in which case a new row
						// is built and added below.
						DataRow row = DataReport.Rows.Find(order.OrderNumber);
						bool bNew = (row == null);
						if (bNew)
						{
							// Add the row
							row = DataReport.NewRow();
						}
							row[0] = order.OrderNumber;
							row[1] = order.UniqueId;
							// When there is no exec time, the cell keeps its old value, or stays
							// empty in a new row.
							if (order.ExecTime != DateTime.MinValue) row[2] = order.ExecTime;
							row[3] = order.Symbol;
							row[4] = order.Quantity;
							row[5] = order.OrderType.ToString();
							row[6] = order.TradeType.ToString();
							row[7] = order.BrokerageName;
							row[8] = order.OrderStatus.ToString();
							row[9] = order.StopPrice.ToString();
							row[10] = order.AveragePrice.ToString();
							row[11] = order.TotalQuantity.ToString();
							row[12] = order.ExpirationType.ToString();
							row[13] = order.SecurityType.ToString();
							row[14] = order.Exchange;
							row[15] = order.Message;
							// For example, month 6 and year 30 give "6/30".
							row[16] = order.MaturityMonth.ToString() + "/" + order.MaturityYear.ToString();
						if (bNew)
						{
							// Any error from adding a row is logged here so the remaining orders
							// still load.
							try
							{
								DataReport.Rows.Add(row);
							}
							catch (Exception eX)
							{
								Debug.Log(eX);
							}
						}
					}
					DataReport.EndLoadData();
					gridTable.DefaultView.PopulateColumns();
				
					// Update the best fit
					if (count == 0) gridViewTable.BestFitColumns();
				
					return true;
				}
				else
				{
					// When not connected, the status is passed on so the main form can show it,
					// and the method returns false.
					if (TradeModule != null)
					{
						FormMain main = (FormMain)ParentForm;
						main.SetBrokerConnectionStatus(TradeModule.Status);
					}
				}
			}
			catch (Exception eX)
			{
				Debug.Log(eX);
			}
			return false;
		}

		#endregion		

		#region Body Tab Page Events

		private void buttonCancel_Click(object sender, EventArgs e)
		{
			// Cancel the selected order
			try
			{ 
				if (TradeModule != null && TradeModule.Status == Status.Connected)
				{
					// Get the order number
					int rowHandle = gridViewTable.FocusedRowHandle;
					// int.MinValue is the grid's invalid row handle, so with no focused row
					// nothing happens.
					if (rowHandle == int.MinValue) return;
					string orderNumber = gridViewTable.GetRowCellValue(rowHandle, "N").ToString();
					string strID = gridViewTable.GetRowCellValue(rowHandle, "ID").ToString();
                    // A bad ID string throws here and ends in the general error message below.
                    Guid   transID = Guid.Parse(strID);

					// Cancel the order
                    bool rc = TradeModule.CancelOrder(transID, orderNumber);
					if (rc == true)
					{
                        Global.ShowMessage(this, "Order cancelled: " + orderNumber, "Cancellation success", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
						// Reload so the grid shows the order's new status.
						FillData();
						return;
					}
					else
					{
                        Global.ShowMessage(this, "Error cancelling order: " + TradeModule.Error);
						return;
					}
				}
			}
			catch (Exception eX)
			{
				Debug.Log(eX);
			}
			// Also shown when the module is missing or not connected.
			Global.ShowMessage(this, "Error cancelling order");
		}

		#endregion

		#region Interface Methods

		public bool SearchForm(string lookup)
		{
			// Search the form for the lookup string
			try
			{
				DataRow row = DataReport.Rows.Find(lookup);
			}
			catch (Exception eX)
			{
				Debug.Log(eX);
			}
			return true;
		}
		public bool SaveAsWord(string sFile)
		{
			// Save as a Word file
			return true;
		}
		public bool SaveAsExcel(string sFile)
		{
			// Save as an Excel file
			return true;
		}
		public bool SaveAsText(string sFile)
		{
			// Save as a text file
			return true;
		}
		public bool SaveAsPDF(string sFile)
		{
			// Save as a PDF file
			return true;
		}
		public bool SaveAsHTML(string sFile)
		{
			// Save as a HTML file
			return true;
		}
		public bool SaveAsMHT(string sFile)
		{
			// Save as a MHT file
			return true;
		}
		public bool SaveAsImage(string sFile)
		{
			// Save as an image
			return true;
		}

		#endregion		
	}
}
