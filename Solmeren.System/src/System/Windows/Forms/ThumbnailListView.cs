/*
 * A list view that shows image files as checkable large-icon items and fills in their thumbnails
 * on a background worker. LoadItems adds one item per path with a placeholder image at index 0;
 * the worker then renders each file in the same order, and SetThumbnail appends each thumbnail on
 * the UI thread, so item i ends up using image i + 1. Setting FolderName while CanLoad is true
 * collects the folder's jpg, png, gif and bmp files and passes them to LoadItems. A load started
 * while a run is still going cancels that run and parks the new list in pendingFiles, which the
 * completion handler starts once the old run has ended; OnLoadComplete is raised after every run,
 * whether it was cancelled or not.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;

namespace System.Windows.Forms {

    [ToolboxItem(true)]
    public partial class ThumbnailListView : System.Windows.Forms.ListView
    {
        private string folderName = string.Empty;
        /// <summary>
        /// The list waiting for the running worker to stop; LoadItems sets it, CancelLoad clears
        /// it, and the completion handler uses it up.
        /// </summary>
        private string[] pendingFiles;
        public event EventHandler OnLoadComplete;

        public ThumbnailListView()
        {
            // This must run first, because it creates components, which the worker is added to
            // below.
            InitializeComponent();

            worker = new System.ComponentModel.BackgroundWorker() { WorkerSupportsCancellation = true };

            ThumbNailSize = 95;
            ThumbBorderColor = Color.Wheat;

            CanLoad = false;

            // Path.GetDirectoryName gives the parent of the My Pictures folder. The field is set
            // directly, so no existence check and no load happen here.
            folderName = Path.GetDirectoryName(Environment.GetFolderPath(System.Environment.SpecialFolder.MyPictures));

            this.CheckBoxes = true;
            this.View = View.LargeIcon;
            // The image list size is fixed here from ThumbNailSize at construction; changing
            // ThumbNailSize later alters the rendered thumbnails but not this size.
            this.LargeImageList = new ImageList() { ImageSize = new Size(ThumbNailSize, ThumbNailSize), ColorDepth = ColorDepth.Depth32Bit, TransparentColor = Color.White };
            // Adding the worker to components means Dispose disposes it together with the control.
            components.Add(worker);

            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerCompleted);
        }

        public BackgroundWorker worker { get; private set; }

        [DefaultValue(95)]
        [Category("Appearance")]
        [Description("Thumbnail size.")]
        public int ThumbNailSize { get; set; }

        [Description("Thumbnail color.")]
        [DefaultValue(typeof(Color), "Wheat")]
        [Category("Appearance")]
        public Color ThumbBorderColor { get; set; }

        [DefaultValue(false)]
        [Description("Can load images.")]
        [Category("Behavior")]
        public bool CanLoad { get; set; }

        public bool IsLoading
        {
            get
            {
                // True only while a worker exists and is busy.
                return !(worker == null || !worker.IsBusy);
            }
        }

        void worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The pending list is taken and cleared before OnLoadComplete is raised, so it is
            // started at most once.
            string[] files = pendingFiles;
            pendingFiles = null;

            if (OnLoadComplete != null)
                OnLoadComplete(this, new EventArgs());

            // IsBusy is checked again because an OnLoadComplete handler may already have started a
            // run, and RunWorkerAsync throws on a busy worker.
            if (files != null && worker != null && !worker.IsBusy)
            {
                worker.RunWorkerAsync(files);
            }
        }

        void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. Cancellation is checked before each file, so a cancelled
            // run stops after the thumbnail that is in progress.
            if (worker.CancellationPending)
                return;

            string[] paths = (string[])e.Argument;

            foreach (string path in paths)
            {
                if (worker.CancellationPending)
                    break;

                // The thumbnail is rendered on this thread and handed to SetThumbnail, which moves
                // it to the UI thread.
                SetThumbnail(this.GetThumbNail(path));
            }
        }

        [Description("Selected folder path.")]
        [Category("Data")]
        public string FolderName
        {
            get
            {
                return folderName;
            }

            set
            {
                // In design mode the value is ignored and not stored.
                if (!this.DesignMode)
                {
                    // A missing directory, or a null value, throws before folderName changes.
                    if (!Directory.Exists(value))
                    {
                        throw new DirectoryNotFoundException();
                    }
                    folderName = value;
                    if (CanLoad)
                    {
                        ReLoadItems();
                    }
                }
            }
        }

        /// <summary>
        /// Clears the list and starts thumbnail rendering for fileList. Each item shows the file
        /// name, keeps the full path in Tag and starts with the placeholder image.
        /// </summary>
        public void LoadItems(params string[] fileList)
        {
            if (worker != null && worker.IsBusy)
            {
                pendingFiles = fileList;
                worker.CancelAsync();
            }

            this.BeginUpdate();
            this.Items.Clear();
            // Clearing the images and adding the placeholder again keeps the placeholder at index
            // 0, which the item-to-image offset in SetThumbnail relies on.
            this.LargeImageList.Images.Clear();
            this.AddDefaultThumb();

            ListViewItem item;
            foreach (string path in fileList)
            {
                item = this.Items.Add(Path.GetFileName(path));
                item.ImageIndex = 0;
                item.Tag = path;
            }
            this.EndUpdate();

            // If a previous run is still stopping, this run starts when that one completes.
            if (worker != null && !worker.IsBusy)
            {
                worker.RunWorkerAsync(fileList);
            }
        }

        /// <summary>
        /// Builds the placeholder: a white bitmap of the image list size with a one-pixel wheat
        /// border, added at the next free index.
        /// </summary>
        private void AddDefaultThumb()
        {
            Size size = this.LargeImageList.ImageSize;

            Bitmap img = new Bitmap(size.Width, this.LargeImageList.ImageSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppRgb);
            Graphics g = Graphics.FromImage(img);

            Brush b = new SolidBrush(Color.White);

            Rectangle rect = new Rectangle(0, 0, img.Width - 1, img.Height - 1);

            g.FillRectangle(b, rect);

            Pen p = new Pen(Color.Wheat, 1);
            g.DrawRectangle(p, 0, 0, img.Width - 1, img.Height - 1);

            this.LargeImageList.Images.Add(img);
        }

        private delegate void SetThumbnailDelegate(Image image);

        /// <summary>
        /// Called from the worker for each finished thumbnail. A call from the worker thread
        /// re-enters this method through Invoke, which blocks the worker until the UI thread has
        /// added the image.
        /// </summary>
        private void SetThumbnail(Image image)
        {
            // Once disposal has begun, thumbnails are discarded.
            if (this.Disposing)
                return;

            // check to see if we need to switch to the UIThread
            if (this.InvokeRequired)
            {
                SetThumbnailDelegate sid = new SetThumbnailDelegate(SetThumbnail);
                try{
                    // Any exception from Invoke is ignored, and that thumbnail is dropped.
                    this.Invoke(sid, new object[] { image });
                } catch
                {
                }
            }
            // A thumbnail of a run being cancelled is dropped, so it never lands on the new list.
            else if (!worker.CancellationPending)
            {
                // on UI thread, so just set the image
                try
                {
                    this.LargeImageList.Images.Add(image);
                    // The new image's index is one past the item it belongs to, because index 0
                    // holds the placeholder. Example: the first thumbnail added makes Count 2, so
                    // index is 1 and item 0 is set to image 1.
                    int index = this.LargeImageList.Images.Count - 1;
                    this.Items[index - 1].ImageIndex = index;
                }catch
                {
                }
            }
        }

        public System.Drawing.Image GetThumbNail(string fileName)
        {
            return GetThumbNail(fileName, ThumbNailSize, ThumbNailSize, ThumbBorderColor);
        }

        /// <summary>
        /// Renders fileName scaled to fit inside imgWidth by imgHeight, centred and keeping its
        /// aspect ratio, with a one-pixel border in penColor. A file that cannot be loaded yields a
        /// blank bitmap of the requested size.
        /// </summary>
        public static System.Drawing.Image GetThumbNail(string fileName, int imgWidth, int imgHeight, Color penColor)
        {
            System.Drawing.Bitmap image;

            try
            {
                image = new System.Drawing.Bitmap(fileName);
            }
            catch
            {
                image = new System.Drawing.Bitmap(imgWidth, imgHeight);
            }

            // The box is shrunk to the source size, so images are never enlarged, and the result
            // bitmap takes this possibly smaller size.
            imgWidth = image.Width > imgWidth ? imgWidth : image.Width;
            imgHeight = image.Height > imgHeight ? imgHeight : image.Height;

            System.Drawing.Bitmap newImg = new Bitmap(imgWidth, imgHeight, System.Drawing.Imaging.PixelFormat.Format64bppPArgb);

            using (Graphics g = Graphics.FromImage(newImg))
            {
                int w = imgWidth;
                int h = imgHeight;

                // The longer side fills the box and the shorter one is scaled down. Example: a
                // 400x200 image in a 95x95 box gives w 95 and h 47, drawn at x 0, y 24.
                if (image.Width > image.Height)
                    h = (int)(((float)image.Height / (float)image.Width) * w);
                else if (image.Width < image.Height)
                    w = (int)(((float)image.Width / (float)image.Height) * h);

                int x = (imgWidth / 2) - (w / 2);
                int y = (imgHeight / 2) - (h / 2);

                g.PixelOffsetMode = PixelOffsetMode.None;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, x, y, w, h);
            }
            // The source is disposed once it has been drawn, which releases the file that the
            // Bitmap constructor opened.
            image.Dispose();

            Pen myPen = new Pen(penColor, 1);
            Graphics grfx = Graphics.FromImage(newImg);

            grfx.DrawRectangle(myPen, 0, 0, newImg.Width - 1, newImg.Height - 1);

            return newImg;
        }

        /// <summary>
        /// Collects the files in folderName that match each extension and loads them sorted; a
        /// pattern whose search throws is skipped.
        /// </summary>
        private void ReLoadItems()
        {
            // Put each of the files into an array.
            string pat = "*.jpg;*.png;*.gif;*.bmp";

            List<string> filelist = new List<string>();

            // GetFiles takes one pattern at a time, so the list is split and each pattern is
            // searched separately.
            string[] files = pat.Split(';');

            foreach (var f in files)
            {
                try
                {
                    string[] images = Directory.GetFiles(this.folderName, f);
                    filelist.AddRange(images);
                }
                catch
                {
                }
            }

            filelist.Sort();

            LoadItems(filelist.ToArray());
        }

        public void CheckAll()
        {
            foreach (ListViewItem item in this.Items)
            {
                item.Checked = true;
            }
        }

        public void UnCheckAll()
        {
            foreach (ListViewItem item in this.Items)
            {
                item.Checked = false;
            }
        }

        /// <summary>
        /// Each path is taken from the item's Tag. Files that no longer
        /// exist are left out.
        /// </summary>
        public string[] CheckedPaths()
        {
            List<string> paths = new List<string>();
            string path;

            foreach (ListViewItem item in Items)
            {
                if (item.Checked)
                {
                    // A Tag that is not a string becomes null, and File.Exists returns false for
                    // null, so such items are skipped.
                    path = item.Tag as string;
                    if (File.Exists(path))
                    {
                        paths.Add(path);
                    }
                }
            }

            return paths.ToArray();
        }

        public void CancelLoad()
        {
            // Clearing the pending list first stops the completion handler from starting another
            // run after this cancellation.
            pendingFiles = null;
            if (worker != null && worker.IsBusy)
            {
                worker.CancelAsync();
            }
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposing components also disposes the worker.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
      }
   }
}
