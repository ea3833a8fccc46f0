/*
 * Runs WinForms code on a new STA thread while a 100 ms timer on that thread hands each newly
 * shown modal form to the answer callback, then returns the body's result or rethrows its
 * exception wrapped. Pump runs the message loop, Find searches a control tree and Click presses a
 * button by its text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Tests.SystemPart
{
    /// <summary>
    /// Runs WinForms code on a thread of its own and plays the user: each dialog that opens is
    /// handed once to the answer, which fills it in and clicks a button.
    /// </summary>
    internal static class Ui
    {
        public static T Run<T>(Func<T> body, Action<Form> answer)
        {
            T result = default(T);
            Exception error = null;
            var thread = new Thread(() =>
            {
                // Each form is answered only once, even while it stays open over later ticks.
                var answered = new HashSet<Form>();
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                // The timer belongs to this thread, so Tick runs here, pumped by the modal
                // dialog's own message loop.
                timer.Tick += (s, e) =>
                {
                    // ToArray takes a copy because answer may close forms and change OpenForms
                    // during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !answered.Contains(f)).ToArray())
                    {
                        answered.Add(form);
                        answer(form);
                    }
                };
                try
                {
                    timer.Start();
                    result = body();
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    timer.Dispose();
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // On timeout the thread is left running.
            if (!thread.Join(TimeSpan.FromSeconds(60)))
            {
                throw new TimeoutException("The dialog was not answered.");
            }

            if (error != null)
            {
                // The body's exception becomes the InnerException.
                throw new Exception("UI thread failed", error);
            }

            return result;
        }

        /// <summary>
        /// Pumps messages for the given time, so that posted work (page loads) gets done.
        /// </summary>
        public static void Pump(int milliseconds, Func<bool> until = null)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            // With until null it pumps for the whole time; otherwise it stops as soon as until
            // returns true, checked before each pass.
            while (DateTime.Now < end && (until == null || !until()))
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Depth-first: a matching child is returned before its descendants; null if nothing
        /// matches.
        /// </summary>
        public static T Find<T>(Control parent, Func<T, bool> match = null) where T : Control
        {
            foreach (Control child in parent.Controls)
            {
                if (child is T && (match == null || match((T)child)))
                {
                    return (T)child;
                }

                T found = Find(child, match);
                if (found != null)
                {
                    return found;
                }
            }

            return null;
        }

        public static void Click(Form form, string buttonText)
        {
            // With no button of exactly that text, Find returns null and this call throws
            // NullReferenceException.
            Find<Button>(form, b => b.Text == buttonText).PerformClick();
        }
    }
}
