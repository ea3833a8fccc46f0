/*
 * Helpers for WinForms code: finding open forms and the main window, walking control trees,
 * running calls on the UI thread, capturing screen images and reading the entry assembly's
 * version. Every control search builds on GetControls, which yields all descendants depth first;
 * the typed and named lookups filter that sequence. MainForm on a component matches an open form
 * by its Name, and SetFormOwner uses that lookup to make a form owned by the window it finds. The
 * SafeInvoke variants call directly when already on the owning thread, and otherwise differ in
 * whether the caller waits for the call to finish.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace System.Windows.Forms
{
    public static class FormExtensions
    {
        /// <summary>
        /// The program's main window as T: the first open top-level form of that type, or null.
        /// Any object may ask, so controllers without a form of their own reach it too.
        /// </summary>
        public static T MainForm<T>(this object obj) where T : class
        {
            // OfType<Form> narrows the collection to forms first, and T need not be a Form, so an
            // interface implemented by a form also matches.
            return Application.OpenForms.OfType<Form>().Where(x => !x.IsMdiChild).OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Whether the form is on screen: shown and with its window made.
        /// </summary>
        public static bool IsShown(this Form form)
        {
            return form.IsHandleCreated && form.Visible;
        }

        /// <summary>
        /// Shortens text until its measured width fits, dropping two characters per step. Text
        /// shorter than two characters is returned as it is, even when it is too wide. Example: a
        /// 10-character string that is too wide at 10 and 8 characters but fits at 6 comes back
        /// with 6 characters.
        /// </summary>
        public static string CutToWidth(this string text, Graphics graphics, Font font, int width)
        {
            if (text.IsNotNullOrEmpty())
            {
                bool comp = true;

                string value = text;

                while (comp)
                {
                    if (value.Length >= 2 && graphics.MeasureString(value, font).Width.ToInt() > width)
                        value = value.Substring(0, value.Length - 2);
                    else
                        comp = false;
                }

                return value;
            }

            return text;
        }


        public static bool IsNotNullAndNotDisposed(this Control o)
        {
            return o != null && !o.IsDisposed;
        }

        #region Application

        /// <summary>
        /// Returns the entry assembly's version as text, or an empty string when there is no entry
        /// assembly or reading it throws. GetEntryAssembly can return null, for instance when the
        /// process was not started from a managed executable.
        /// </summary>
        public static string GetAppVersion()
        {
            try
            {
                var sEntryAssembly = System.Reflection.Assembly.GetEntryAssembly();

                if (sEntryAssembly.IsNull())
                    return string.Empty;

                return sEntryAssembly.GetName().Version.ToString();
            }
            catch
            { }

            return string.Empty;
        }

        /// <summary>
        /// Reads AssemblyInformationalVersionAttribute from the entry assembly; with no such
        /// attribute, no entry assembly or any exception, the result is an empty string.
        /// </summary>
        public static string GetAppInformationalVersion()
        {
            try
            {
                var sEntryAssembly = System.Reflection.Assembly.GetEntryAssembly();

                if (sEntryAssembly.IsNull())
                    return string.Empty;

                object[] attribs = sEntryAssembly.GetCustomAttributes(typeof(System.Reflection.AssemblyInformationalVersionAttribute), false);

                if (attribs.Length == 0)
                {
                    return "";
                }

                return ((System.Reflection.AssemblyInformationalVersionAttribute)attribs[0]).InformationalVersion;
            }
            catch
            { }

            return string.Empty;
        }

        #endregion

        /// <summary>
        /// Returns the first open form whose Name is exactly "MainForm", in OpenForms order. The
        /// component argument plays no part in the search, and any exception during enumeration
        /// yields null.
        /// </summary>
        public static System.Windows.Forms.Form MainForm(this System.ComponentModel.Component c)
        {
            try
            {
                foreach (Form o in Application.OpenForms)
                {
                    if (o.Name == "MainForm")
                    {
                        return o;
                    }
                }
            }
            catch
            { }

            return null;
        }

        /// <summary>
        /// Makes the form owned by the open form named MainForm, when one exists.
        /// </summary>
        public static void SetFormOwner(this Form form)
        {
            if(form.IsNotNull())
            {
                // Cross-thread checks are switched off while the owner is looked up and set, so
                // this can run on a thread other than the one that created the forms without the
                // cross-thread exception; they are switched on again afterwards.
                Control.CheckForIllegalCrossThreadCalls = false;

                Form p = form.MainForm();

                if (p.IsNotNull())
                {
                    form.Owner = p;
                }

                Control.CheckForIllegalCrossThreadCalls = true;
            }
        }

        /// <summary>
        /// Runs call on the thread that owns isi and returns its result. From another thread,
        /// BeginInvoke queues the call and EndInvoke blocks until it has run, so the caller waits
        /// either way, and an exception thrown by call comes back through EndInvoke.
        /// </summary>
        public static TResult SafeInvoke<T, TResult>(this T isi, Func<T, TResult> call) where T : ISynchronizeInvoke
        {
            if (isi.InvokeRequired)
            {
                var result = isi.BeginInvoke(call, new object[] { isi });
                var end = isi.EndInvoke(result);

                return (TResult)end;
            }
            else
            {
                return call(isi);
            }
        }

        /// <summary>
        /// From another thread the action is only queued with BeginInvoke, and this returns at
        /// once, before call has run; on the owning thread it runs immediately.
        /// </summary>
        public static void SafeInvoke<T>(this T isi, Action<T> call) where T : ISynchronizeInvoke
        {
            if (isi.InvokeRequired)
            {
                isi.BeginInvoke(call, new object[] { isi });
            }
            else
            {
                call(isi);
            }
        }
        /// <summary>
        /// Behaves like the Action overload of SafeInvoke, except that Invoke blocks the calling
        /// thread until call has finished on the owning thread.
        /// </summary>
        public static void SafeInvoke2<T>(this T isi, Action<T> call) where T : ISynchronizeInvoke
        {
            if (isi.InvokeRequired)
            {
                isi.Invoke(call, new object[] { isi });
            }
            else
            {
                call(isi);
            }
        }

        /// <summary>
        /// Copies the screen pixels inside the form's bounds into a new 32-bit bitmap, so anything
        /// lying on top of the form is captured too; the caller owns the returned image.
        /// </summary>
        public static System.Drawing.Image GetScreenshot(this System.Windows.Forms.Form form)
        {
            System.Drawing.Bitmap printscreen = new System.Drawing.Bitmap(form.Width, form.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics graph = Graphics.FromImage(printscreen))
            {
                graph.CopyFromScreen(form.Bounds.X, form.Bounds.Y, 0, 0, form.Size, CopyPixelOperation.SourceCopy);
            }

            return printscreen;
        }

        /// <summary>
        /// Only direct children are checked, not their descendants.
        /// </summary>
        public static IEnumerable<Control> GetVisibleControls(this Control control)
        {
            List<Control> controls = new List<Control>();
            foreach (Control c in control.Controls)
            {
                if (c.Visible)
                {
                    controls.Add(c);
                }
            }

            return controls;
        }

        /// <summary>
        /// Returns the nearest ancestor form when it is a T, otherwise null; a form of another type
        /// ends the search instead of the walk continuing upwards.
        /// </summary>
        public static T GetParentForm<T>(this Control control) where T : System.Windows.Forms.Form
        {
            var f = control.GetParentForm();

            if (f is T)
                return f as T;
            else
                return default(T);
        }

        /// <summary>
        /// Climbs Parent links and returns the first Form it meets. The control itself is never
        /// checked, so calling this on a form with no parent gives null.
        /// </summary>
        public static System.Windows.Forms.Form GetParentForm(this System.Windows.Forms.Control control)
        {
            System.Windows.Forms.Form f = null;

            if (control.Parent != null)
            {
                if( control.Parent is System.Windows.Forms.Form)
                    return control.Parent as System.Windows.Forms.Form;
                else
                    return control.Parent.GetParentForm();                
            }            

            return f;
        }

        /// <summary>
        /// Unlike GetParentForm, the walk starts with the control itself, and a match needs the
        /// exact runtime type T, so subclasses of T are passed over.
        /// </summary>
        public static T GetParentControl<T>(this Control control) where T : System.Windows.Forms.Control
        {
            if (control.IsNotNull())
            {
                if (control.GetType() == typeof(T))
                    return control as T;
                else if (control.Parent.IsNotNull())
                    return control.Parent.GetParentControl<T>();
            }

            return default(T);
        }

        public static System.Drawing.Image GetScreenshot(this Control control)
        {
            return control.GetScreenshot(control.Size);
        }

        /// <summary>
        /// under is false here, so the control itself appears in the capture.
        /// </summary>
        public static System.Drawing.Image GetScreenshot(this Control control, System.Drawing.Size customSize)
        {
            return control.GetScreenshot(customSize, false);
        }

        /// <summary>
        /// Captures customSize pixels starting at the control's top-left corner on screen; when the
        /// control has no parent form, the blank bitmap is returned. With under set to true, the
        /// control is hidden during the copy so the capture shows what lies beneath it, and it is
        /// shown again afterwards.
        /// </summary>
        public static System.Drawing.Image GetScreenshot(this Control control, System.Drawing.Size customSize, bool under)
        {
            System.Drawing.Bitmap printscreen = new System.Drawing.Bitmap(customSize.Width, customSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            Form form = control.GetParentForm();
            if (form != null)
            {
                using (Graphics graph = Graphics.FromImage(printscreen))
                {
                    Point ptCoordinateStart = new Point(0, 0);
                    // PointToScreen turns the control's client origin into the screen coordinates
                    // that CopyFromScreen needs.
                    Point ptGlobalCoordinate = control.PointToScreen(ptCoordinateStart);

                    if (under)
                    {
                        control.Visible = false;
                        // DoEvents lets the area repaint without the control before the copy;
                        // otherwise the old pixels could still be on screen.
                        Application.DoEvents();
                    }

                    graph.CopyFromScreen(ptGlobalCoordinate.X, ptGlobalCoordinate.Y, 0, 0, customSize, CopyPixelOperation.SourceCopy);

                    if (under)
                    {
                        control.Visible = true;
                        Application.DoEvents();
                    }
                }
            }
            return printscreen;
        }



        /// <summary>
        /// Searches all descendants in GetControls order and returns the first with the given Name,
        /// or null. A match nested inside a child is found before that child itself.
        /// </summary>
        public static System.Windows.Forms.Control GetControl(this System.Windows.Forms.Control form, string name)
        {
            var forms = form.GetControls().Where(xe => xe.Name == name);

            if (forms.Count() > 0)
                return forms.First() as System.Windows.Forms.Control;

            return null;
        }

        /// <summary>
        /// Only descendants of type T, including subclasses, are compared by Name, and the first in
        /// depth-first order wins.
        /// </summary>
        public static T GetControl<T>(this System.Windows.Forms.Control parent, string name) where T : System.Windows.Forms.Control
        {
            var forms = parent.GetControls<T>().Where(xe => xe.Name == name);

            if (forms != null && forms.Count() > 0)
                return forms.First();

            return default(T);
        }

        /// <summary>
        /// Returns the first descendant of type T in the same depth-first order, or null.
        /// </summary>
        public static T GetControl<T>(this System.Windows.Forms.Control parent) where T : System.Windows.Forms.Control
        {
            var forms = parent.GetControls<T>();

            if (forms != null && forms.Count() > 0)
                return forms.First();

            return default(T);
        }

        /// <summary>
        /// The is T test accepts subclasses, and the list is filled right away, so the result is a
        /// snapshot of the tree.
        /// </summary>
        public static IEnumerable<T> GetControls<T>(this System.Windows.Forms.Control parent) where T:System.Windows.Forms.Control
        {
            var forms = new List<T>();

            foreach (System.Windows.Forms.Control item in parent.GetControls())
            {
                if( item is T)
                    forms.Add(item as T);
            }

            return forms;
        }

        /// <summary>
        /// Recursively yields every descendant: for each direct child, all of its descendants come
        /// first and then the child itself. Example: a form holding panel P with button B yields B,
        /// then P. The parent itself is not included, and the walk is lazy, so the tree is read
        /// only as the result is enumerated.
        /// </summary>
        public static IEnumerable<System.Windows.Forms.Control> GetControls(this System.Windows.Forms.Control form)
        {
            foreach (System.Windows.Forms.Control childControl in form.Controls)
            {
                foreach (System.Windows.Forms.Control grandChild in childControl.GetControls())
                    yield return grandChild;
                yield return childControl;
            }
        }

        /// <summary>
        /// Collects the descendants for which Implements(types) is true, in GetControls order.
        /// </summary>
        public static IEnumerable<Control> GetControls(this System.Windows.Forms.Control parent, params Type[] types)
        {
            List<Control> retval = new List<Control>();

            foreach (Control item in parent.GetControls())
            {
                if (item.Implements(types))
                    retval.Add(item);
            }

            return retval;
        }
    }
}
