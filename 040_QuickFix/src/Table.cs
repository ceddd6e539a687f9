using System;
using System.Collections;
using System.Threading;

namespace QuickFix
{
	#region Table class

	/// <summary>
	/// Queues messages so that they can be exported as table rows.
	/// </summary>
	public class Table 
	{
		#region private members
		private string name;
		private string key;
		private Queue rowQueue;
		private ArrayList batchList;
		private ArrayList fieldNames;
		private int rowCount;
		private ArrayList groups;
		private ReaderWriterLock rwl;
		#endregion

		#region constructors
		/// <summary>
		/// Creates a new instance of the Table class.
		/// </summary>
		/// <param name="key">Key that uniquely identifies the table within a collection.</param>
		public Table(string key) 
		{
			this.key = key;

			InitializeComponent();
		}
	    
		/// <summary>
		///  Creates a new instance of the Table class.
		/// </summary>
		/// <param name="key">Key that uniquely identifies the table within a collection.</param>
		/// <param name="name">Name given to the table.</param>
		public Table(string key, string name) 
		{
			this.key = key;
			this.name = name;

			InitializeComponent();
		}
		#endregion

		#region private methods
		/// <summary>
		/// Initial setup of the class.
		/// </summary>
		private void InitializeComponent() 
		{
			rowCount = 1;
			rowQueue = new Queue(100);

			batchList = new ArrayList();
			batchList.Clear();

			groups = new ArrayList();
			groups.Clear();

			rwl = new ReaderWriterLock();
		}
		#endregion
		
		#region public methods
		/// <summary>
		/// Gets the number of rows that are waiting to be output to HTML tables.
		/// </summary>
		public int QueueCount 
		{
			get 
			{ 
				int totalCount = 0;
				
				rwl.AcquireReaderLock(1000);
				if (rwl.IsReaderLockHeld) 
				{
					totalCount = rowQueue.Count + batchList.Count;
					rwl.ReleaseReaderLock();
				}

				return totalCount;
			}
		}
		
		/// <summary>
		/// Gets or sets the unique key of the table. The key property is mostly used to store or look up this Table instance in
		/// the Dictionary class. The key should not be confused with the name of the table which is what gets given to 
		/// the HTML file.
		/// </summary>
		public string Key 
		{
			get { return key; }
			set { key = value; }
		}

		/// <summary>
		/// Gets or sets the name of the table.
		/// The key should not be confused with the name of the table which is what gets given to the HTML file.
		/// </summary>
		public string Name 
		{
			get { return name; }
			set { name = value; }
		}

		/// <summary>
		/// Gets or sets an ArrayList of column names to be exported.
		/// </summary>
		public ArrayList ColumnNames 
		{
			get { return fieldNames; }
			set { fieldNames = value; }
		}
		
		/// <summary>
		/// Records the tag numbers of group fields so that links can be added to the HTML tables allowing the user to drill down on groups.
		/// </summary>
		/// <param name="tagNum">Integer representation of the tag number.</param>
		public void AddGroup(int tagNum) 
		{
			groups.Add(tagNum);
		}

		/// <summary>
		/// Gets the current row number of the Table.
		/// </summary>
		public int RowCount 
		{
			get { return rowCount; }
		}

		/// <summary>
		/// Gets the next row in the queue without removing the row from the queue.
		/// </summary>
		public ArrayList NextRow 
		{
			get 
			{
				RequeueBatchList();
				return (ArrayList) rowQueue.Peek();
			}
		}
	    
		/// <summary>
		/// Returns the next batch of rows in the queue.
		/// </summary>
		public object NextBatch 
		{
			get 
			{
				rwl.AcquireWriterLock(1000);
				if (rwl.IsWriterLockHeld) 
				{
					try
					{
					while(rowQueue.Count>0) 
					{
						ArrayList row = (ArrayList) rowQueue.Dequeue();
						batchList.Add(row);
					}

					object[,] objs = new object[batchList.Count, ColumnNames.Count];
					int j = 0;
					foreach(object batch in batchList) 
					{
						int k = 0;
						ArrayList row = (ArrayList) batch;
						foreach(object column in row) 
						{
							objs[j, k] = column;
							k++;
						}
						j++;
					}

					return objs;
					}
					finally
					{
						rwl.ReleaseWriterLock();
					}
				}
				return null;
			}
		}
		
		/// <summary>
		/// Returns the size of the current batch waiting for export to HTML tables.
		/// </summary>
		public int BatchCount 
		{
			get { return batchList.Count; }
		}

		/// <summary>
		/// Requeues a batch of rows that may have been dequeued in a batch process that was never initiated.
		/// </summary>
		private void RequeueBatchList() 
		{
			if (batchList.Count > 0) 
			{
				rwl.AcquireWriterLock(-1);
				Queue beforeQueue = new Queue(100);
				beforeQueue.Clear();
				while (rowQueue.Count > 0) 
				{
					beforeQueue.Enqueue(rowQueue.Dequeue());
				}
				foreach(object batch in batchList) 
				{
					ArrayList row = (ArrayList) batch;
					rowQueue.Enqueue(row);
				}
				while (beforeQueue.Count > 0) 
				{
					rowQueue.Enqueue(beforeQueue.Dequeue());
				}
				batchList.Clear();
				rwl.ReleaseWriterLock();
			}
		}
		
		/// <summary>
		/// Puts a new row into the queue waiting to be output to HTML tables.
		/// </summary>
		/// <param name="row">Row of data to be exported to a HTML table.</param>
		public void EnqueueRow(ArrayList row) 
		{
			rwl.AcquireWriterLock(-1);
			rowQueue.Enqueue(row);
			rwl.ReleaseWriterLock(); 
		}

		/// <summary>
		/// Returns the next ArrayList in the queue.
		/// </summary>
		public ArrayList DequeueRow() 
		{
			rwl.AcquireWriterLock(-1);
			try
			{
				this.RequeueBatchList();
				rowCount++;
				return (ArrayList) rowQueue.Dequeue();
			}
			finally
			{
				rwl.ReleaseWriterLock();
			}
		}

		/// <summary>
		/// Dequeues a batch of objects that can be used for exports to HTML tables when this information
		/// doesn't need to be kept.
		/// </summary>
		public void DequeueBatch() 
		{
			rowCount = rowCount + batchList.Count;
			batchList.Clear();
		}

		/// <summary>
		/// Returns the tag numbers of fields that represent the number of elements whose data is held within a group.
		/// </summary>
		public ArrayList Groups 
		{
			get { return groups; }
		}
		#endregion
	}
	#endregion
}
