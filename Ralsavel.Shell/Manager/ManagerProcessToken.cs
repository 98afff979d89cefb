/* -------------------------------------------------- *
 * ManagerProcessToken.cs
 * 
 * Маркер, используемый для отслеживания процесса выполнения операций менеджером записей.
 * 
 * .NET Framework 4.0
 * -------------------------------------------------- */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading;
using System.Linq;

namespace Ralsavel.Shell.Manager
{
	public sealed class ManagerProcessToken : IDisposable
	{
		/// <summary>
		/// private identity object handed to ManagerProcessResult.Create; CheckKey compares by
		/// reference, so only code holding this exact instance passes the check.
		/// </summary>
		private readonly object tokenKey = new object();
		private readonly object syncRoot = new object();
		private readonly object closingSyncRoot = new object();
		private readonly object finishedSyncRoot = new object();

		private readonly ReadOnlyCollection<ManagerRecord> records;
		private readonly ManagerProcessorInfo processorInfo;

		private ManagerProcessResult processResult;

		/// <summary>
		/// number of records that have reported finishing, changed only under finishedSyncRoot;
		/// when it equals Records.Count the whole process counts as finished.
		/// </summary>
		private int counter;
		/// <summary>
		/// stays unsignaled until every record finishes; it is reset to null once closed, which
		/// waitForResults reads as "nothing left to wait for".
		/// </summary>
		private ManualResetEvent processFinishedEvent;

		private EventHandler processFinishedHandlers;

		/// <summary>
		/// unsubscribing before counting means a record that raises its event again no longer
		/// reaches this handler, so each record is counted once; with three records, the third call
		/// brings counter to 3 and fires onProcessFinished while still inside the lock.
		/// </summary>
		private void record_ProcessFinished(object sender, EventArgs e)
		{
			lock (finishedSyncRoot)
			{
				// регистрируем факт завершения процесса обработки записи.
				var record = (ManagerRecord)sender;
				record.ProcessFinished -= record_ProcessFinished;

				// увеличиваем значение счетчика.
				counter++;
				if (counter == Records.Count)
				{
					onProcessFinished();
				}
			}
		}

		private void closeProcessFinishedEvent()
		{
			lock (closingSyncRoot)
			{
				// the null check makes a second close, such as Dispose after completion, do
				// nothing.
				if (processFinishedEvent != null)
				{
					// the event is set before syncRoot is taken, so a waiter blocked in WaitOne
					// while holding syncRoot wakes and releases that lock first.
					processFinishedEvent.Set();
					lock (syncRoot)
					{
						processFinishedEvent.Dispose();
						processFinishedEvent = null;
					}
				}
			}
		}

		private ManagerProcessResult waitForResults(Func<bool> waitAction)
		{
			// once a result has been created it is cached, and later calls return the same object
			// without waiting.
			if (ProcessResult == null)
			{
				bool isFinished;
				lock (syncRoot)
				{
					// a null event means the records already finished or the token was closed; a
					// false result from waitAction (timeout) makes the method return null so the
					// caller can wait again.
					isFinished = processFinishedEvent == null ? true : waitAction();
				}
				if (isFinished)
				{
					var processResult = ManagerProcessResult.Create(this, tokenKey);
					ProcessResult = processResult;
					return processResult;
				}
				return null;
			}
			return ProcessResult;
		}

		public ReadOnlyCollection<ManagerRecord> Records
		{
			get { return records; }
		}

		public bool IsFinished { get; private set; }

		public ManagerProcessResult ProcessResult
		{
			get { return processResult; }
			private set { processResult = value; }
		}

		public ManagerProcessorInfo ProcessorInfo
		{
			get { return processorInfo; }
		}

		public event EventHandler ProcessFinished
		{
			add
			{
				EventHandler old;
				EventHandler _new;
				do
				{
					// lock-free update: the field is reread and recombined until no other thread
					// changed it between the read and the CompareExchange.
					old = processFinishedHandlers;
					_new = (EventHandler)Delegate.Combine(old, value);
				}
				while (Interlocked.CompareExchange(ref processFinishedHandlers, _new, old) != old);
			}
			remove
			{
				EventHandler old;
				EventHandler _new;
				do
				{
					old = processFinishedHandlers;
					_new = (EventHandler)Delegate.Remove(old, value);
				}
				while (Interlocked.CompareExchange(ref processFinishedHandlers, _new, old) != old);
			}
		}

		private void onProcessFinished()
		{
			IsFinished = true;
			closeProcessFinishedEvent();
			// copying to a local keeps a concurrent remove from clearing the field between the
			// check and the call; handlers run on the thread of the last finishing record, inside
			// finishedSyncRoot.
			var handler = processFinishedHandlers;
			if (handler != null)
			{
				handler(this, EventArgs.Empty);
			}
		}

		public ManagerProcessToken(IEnumerable<ManagerRecord> records, ManagerProcessorInfo processorInfo)
		{
			if (records == null)
			{
				throw new ArgumentNullException("records");
			}
			if (!records.Any())
			{
				throw new ArgumentException("Для создания объекта ManagerProcessorToken необходимо наличие записей ManagerRecord.", "records");
			}
			if (processorInfo == null)
			{
				throw new ArgumentNullException("processorInfo");
			}
			this.processorInfo = processorInfo;
			// the sequence is copied, so later changes to the caller's collection do not alter
			// Records or the count compared in record_ProcessFinished.
			this.records = records.ToList().AsReadOnly();

			// the event is created before subscribing, so a record that finishes at once finds it
			// ready to be set.
			processFinishedEvent = new ManualResetEvent(false);

			// свяжемся с событием завершения обработки каждой из записей в коллекции.
			foreach (var record in this.records)
			{
				record.ProcessFinished += record_ProcessFinished;
			}
		}

		public ManagerProcessResult WaitForResults()
		{
			CheckDisposed();
			return waitForResults(() => processFinishedEvent.WaitOne());
		}

		public ManagerProcessResult WaitForResults(Int32 millisecondsTimeout)
		{
			CheckDisposed();
			return waitForResults(() => processFinishedEvent.WaitOne(millisecondsTimeout));
		}

		public ManagerProcessResult WaitForResults(TimeSpan timeout)
		{
			CheckDisposed();
			return waitForResults(() => processFinishedEvent.WaitOne(timeout));
		}

		public void CheckKey(object tokenKey)
		{
			if (!object.ReferenceEquals(this.tokenKey, tokenKey))
			{
				throw new RalsavelShellException("InvalidManagerProcessTokenKey");
			}
		}

		#region Члены IDisposable

		public bool IsDisposed { get; private set; }

		private void CheckDisposed()
		{
			if (IsDisposed)
			{
				throw new ObjectDisposedException("ManagerProcessToken");
			}
		}

		private void Dispose(bool disposing)
		{
			// если вызывался метод Dispose.
			if (disposing)
			{
				// closing sets the event first, so any thread still in WaitForResults is released
				// before the event is disposed.
				closeProcessFinishedEvent();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
