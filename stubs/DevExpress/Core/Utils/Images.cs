// Stand-in for DevExpress (written for this project): ImageCollection of DevExpress.Utils.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Serialized image list as designers store it in resources; holds the images it carries.</summary>
    [Serializable]
    public class ImageCollectionStreamer : ISerializable
    {
        public ImageCollectionStreamer() { }
        public ImageCollectionStreamer(ImageCollection owner) { if (owner != null) Images.AddRange(owner.Images.ToArray()); }
        protected ImageCollectionStreamer(SerializationInfo info, StreamingContext context)
        {
            try
            {
                var data = info.GetValue("Images", typeof(Image[])) as Image[];
                if (data != null) Images.AddRange(data);
            }
            catch (SerializationException) { }
        }
        public List<Image> Images { get; } = new List<Image>();
        public void GetObjectData(SerializationInfo info, StreamingContext context) => info.AddValue("Images", Images.ToArray());
    }

    public class Images : IList, IEnumerable<Image>
    {
        readonly List<Image> list = new List<Image>();
        readonly List<string> keys = new List<string>();
        readonly ImageCollection owner;
        internal Images(ImageCollection owner) { this.owner = owner; }

        public Image this[int index] { get => index >= 0 && index < list.Count ? list[index] : null; set => list[index] = value; }
        public Image this[string key] { get { int i = keys.IndexOf(key); return i >= 0 ? list[i] : null; } }
        public int Count => list.Count;
        public string[] Keys => keys.ToArray();
        public int Add(Image image) { list.Add(image); keys.Add(""); owner?.RaiseChanged(); return list.Count - 1; }
        public int Add(Image image, string key) { list.Add(image); keys.Add(key ?? ""); owner?.RaiseChanged(); return list.Count - 1; }
        public void AddRange(Image[] images) { foreach (var i in images) Add(i); }
        public void Insert(int index, Image image) { list.Insert(index, image); keys.Insert(index, ""); }
        public void Remove(Image image) { int i = list.IndexOf(image); if (i >= 0) RemoveAt(i); }
        public void RemoveAt(int index) { list.RemoveAt(index); keys.RemoveAt(index); }
        public void Clear() { list.Clear(); keys.Clear(); }
        public bool Contains(Image image) => list.Contains(image);
        public int IndexOf(Image image) => list.IndexOf(image);
        public Image[] ToArray() => list.ToArray();
        public string GetKey(int index) => keys[index];

        /// <summary>Names an image; designer files name indexes whose images were not loaded, those get a blank image of the collection's size.</summary>
        public void SetKeyName(int index, string name)
        {
            while (list.Count <= index) { list.Add(new Bitmap(Math.Max(1, owner?.ImageSize.Width ?? 16), Math.Max(1, owner?.ImageSize.Height ?? 16))); keys.Add(""); }
            keys[index] = name;
        }

        public IEnumerator<Image> GetEnumerator() => list.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => list.GetEnumerator();
        object IList.this[int index] { get => list[index]; set => list[index] = (Image)value; }
        bool IList.IsReadOnly => false;
        bool IList.IsFixedSize => false;
        int IList.Add(object value) => Add((Image)value);
        bool IList.Contains(object value) => list.Contains(value as Image);
        int IList.IndexOf(object value) => list.IndexOf(value as Image);
        void IList.Insert(int index, object value) => Insert(index, (Image)value);
        void IList.Remove(object value) => Remove(value as Image);
        void ICollection.CopyTo(Array array, int index) => ((ICollection)list).CopyTo(array, index);
        object ICollection.SyncRoot => this;
        bool ICollection.IsSynchronized => false;
    }

    /// <summary>A list of images with a common size, shared by controls through ImageIndex.</summary>
    public class ImageCollection : Component, ISupportInitialize, IEnumerable<Image>
    {
        public ImageCollection() { Images = new Images(this); }
        public ImageCollection(IContainer container) : this() { container?.Add(this); }
        public ImageCollection(bool useDefault) : this() { }

        public event EventHandler Changed;
        internal void RaiseChanged() => Changed?.Invoke(this, EventArgs.Empty);

        public Images Images { get; }
        public Size ImageSize { get; set; } = new Size(16, 16);
        public Color TransparentColor { get; set; } = Color.Transparent;
        public int Count => Images.Count;
        public Image this[int index] => Images[index];

        public ImageCollectionStreamer ImageStream
        {
            get => new ImageCollectionStreamer(this);
            set { if (value == null) return; Images.Clear(); Images.AddRange(value.Images.ToArray()); }
        }

        public void AddImage(Image image) => Images.Add(image);
        /// <summary>Puts a (designer-embedded resource) image at an index, filling the list up to it.</summary>
        public void InsertImage(Image image, string name, Type resourceType, int index)
        {
            Images.SetKeyName(index, name);
            if (image != null) Images[index] = image;
        }
        public void AddImage(Image image, string key) => Images.Add(image, key);
        /// <summary>
        /// This stub cuts the strip into plain bitmaps and never applies TransparentColor to them,
        /// unlike DevExpress, where pixels of that color become transparent.
        /// </summary>
        public void AddImageStrip(Image strip)
        {
            if (strip == null) return;
            int w = Math.Max(1, ImageSize.Width);
            for (int x = 0; x + w <= strip.Width; x += w)
            {
                var b = new Bitmap(w, ImageSize.Height);
                using (var g = Graphics.FromImage(b)) g.DrawImage(strip, new Rectangle(0, 0, w, ImageSize.Height), new Rectangle(x, 0, w, ImageSize.Height), GraphicsUnit.Pixel);
                Images.Add(b);
            }
        }
        public void Clear() => Images.Clear();

        public static Image GetImageListImage(object images, int index)
        {
            if (images is ImageCollection ic) return ic.Images[index];
            if (images is ImageList il) return index >= 0 && index < il.Images.Count ? il.Images[index] : null;
            if (images is IList<Image> l) return index >= 0 && index < l.Count ? l[index] : null;
            return null;
        }
        public static Size GetImageListSize(object images) => images is ImageCollection ic ? ic.ImageSize : images is ImageList il ? il.ImageSize : Size.Empty;

        public IEnumerator<Image> GetEnumerator() => Images.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => Images.GetEnumerator();
        public void BeginInit() { }
        public void EndInit() { }
    }

    public class SharedImageCollection : Component
    {
        public SharedImageCollection() { }
        public SharedImageCollection(IContainer container) { container?.Add(this); }
        public ImageCollection ImageSource { get; } = new ImageCollection();
    }
}
