using System;

namespace ICSharpCode.SharpZipLib.Core
{
	/// <summary>
	/// Event arguments used by the <see cref="FileSystemScanner"></see>  providing details of the problem.
	/// </summary>
	public class ScanFailureEventArgs : EventArgs
	{
		/// <summary>
		/// Initialise a new instance of <see cref="ScanFailureEventArgs"/>
		/// </summary>
		/// <param name="name">The name to apply.</param>
		/// <param name="e">The exception to use.</param>
		public ScanFailureEventArgs(string name, Exception e)
		{
			name_ = name;
			exception_ = e;
			// ContinueRunning starts as true, so a handler must set it to false to ask for
			// scanning to stop.
			continueRunning_ = true;
		}

		/// <summary>
		/// The applicable name.
		/// </summary>
		public string Name
		{
			get { return name_; }
		}

		/// <summary>
		/// The applicable exception.
		/// </summary>
		public Exception Exception
		{
			get { return exception_; }
		}

		/// <summary>
		/// Get / set a value indicating wether scanning should continue.
		/// </summary>
		public bool ContinueRunning
		{
			get { return continueRunning_; }
			set { continueRunning_ = value; }
		}

		/// <summary>
		/// Name and Exception are fixed once constructed. Only the continue flag can change
		/// afterwards.
		/// </summary>
		string name_;
		Exception exception_;
		bool continueRunning_;
	}
}
