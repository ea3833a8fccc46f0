/*
 * Runs XmlGenerator on a BackgroundWorker while the calling thread waits, pumping window messages
 * every 200 ms under a wait cursor. The worker is stored in EditData so handlers can report
 * progress. That progress is forwarded to Controller.DoProgress with the next ProgressDots frame.
 * Execute returns whatever the generator produced, or the exception it threw.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

namespace VELVENEX.Project.Xml.Generators
{
    internal class BackgroundXmlGenerator
    {
        #region FIELDS

        private BackgroundWorker worker;
        object xmlAsyncResult;

        #endregion

        #region CTOR

        public EditData LegalActData { get; private set; }

        private BackgroundXmlGenerator()
        {
        }

        public BackgroundXmlGenerator(EditData data)
        {
            this.LegalActData = data;
        }
        #endregion

        #region METHODS

        public object Execute()
        {
            worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerAsync(LegalActData);
            // When called from a UI thread, Application.DoEvents keeps the window responsive. It
            // also lets the worker's progress and completion events, which are delivered through
            // the message loop, run on this thread while it waits.
            while(worker.IsBusy)
            {
                Thread.Sleep(200);
                Cursor.Current = Cursors.WaitCursor;
                Application.DoEvents();
            }
            Cursor.Current = Cursors.Default;
            return xmlAsyncResult;
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if(this.LegalActData.ReportProgress)
            {
                Controller.DoProgress(null, Controller.ProgressDots, e.ProgressPercentage);
            }
        }

        private void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
            // DoWork catches every exception into Result, so e.Error stays unset and reading
            // e.Result here does not rethrow. A null result leaves xmlAsyncResult null.
            if (e.Result != null)
            {
                xmlAsyncResult = e.Result;
            }          
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var data = e.Argument as EditData;
                if (data != null)
                {
                    // Handing the worker to the data turns on progress reporting in
                    // DocumentElement.ExecuteElement.
                    data.Worker = worker;
                    e.Result = new XmlGenerator(data).Execute();
                }
                
            }
            catch (Exception ex)
            {
                e.Result = ex;
            }
        }
        #endregion
    }
}
