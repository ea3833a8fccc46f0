namespace System.Windows.Forms
{
    internal class AdobePDFViewer : AxHost, IPdfViewer
    {
		public string Dir
		{get; private set;}

		public int AppletWidth
		{get; set;}

		public int AppletHeight 
		{ get; set; }

		public Exception Error
		{ get; set; }

		object _Ocx;
		public object Ocx
		{
			get { return _Ocx; }
		}

		public AdobePDFViewer()
			: base("ca8a9780-280d-11cf-a24d-444553540000")
		{
		}

		protected override void AttachInterfaces()
		{
			// Ocx is only set once AxHost attaches interfaces; before that it is null.
			_Ocx = GetOcx();
		}

		public void LoadFile(string fileName)
		{
			try
			{
				// Force control creation to ensure proper marshalling
				this.Handle.ToString();

				object[] args;
				args = new Object[1];
				args[0] = fileName;
				// invoke as early binding invoking gives COM errors on Windows 2003
				Ocx.GetType().InvokeMember("LoadFile", System.Reflection.BindingFlags.InvokeMethod, null, _Ocx, args, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (Exception e)
			{
				// Failures are kept in Error instead of being thrown, so callers must check Error
				// after loading.
				Error = e;
			}
		}

		/// <summary>
		/// Navigate to a PDF document
		/// </summary>
		/// <param name="url">URL to PDF document</param>
		public void Navigate(string url)
		{
			// URLs go through LoadFile, so their failures also land in Error.
			LoadFile(url);
		}

		public void Close()
		{ }

		public void RemoveViewer()
		{
			Close();
		}

        public Control GetSelfControl()
        {
            return this;
        }
    }
}
