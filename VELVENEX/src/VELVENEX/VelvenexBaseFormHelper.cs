using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace VELVENEX
{
    /// <summary>
    /// <para>Klasa obejmująca funkcjonalności VELVENEX dla Form</para> 
    /// </summary>
    public static class VelvenexBaseFormHelper
    {
        /// <summary>
        /// <para>Sprawdza, czy obecna skórka to skórka podaa na parametrem<paramref name="skinName"/> ignorując wielkość liter</para>
        /// </summary>
        /// <param name="skinName">Nazwa skórki</param>
        /// <param name="form">Forma, której ustawienia mają zostać sprawdzone</param>
        /// <returns></returns>
        public static bool HasSkin(string skinName, DevExpress.XtraEditors.XtraForm form)
        {
            // An empty active skin name never matches, whatever is passed in; a null skinName with
            // an active skin throws on ToLower.
            if (!String.IsNullOrEmpty(form.LookAndFeel.ActiveSkinName))
            {

                string currSkin = form.LookAndFeel.ActiveSkinName.ToLower();
                // The comparison ignores case, so "DarkRoom" and "darkroom" are the same skin.
                return skinName.ToLower() == currSkin;
            }
            return false;
        }

        /// <summary>
        /// Aktualizuje ustawienia grida w zależności od obecnej skórki
        /// (zmiana kolorów tła, liter wiersza podglądu)
        /// </summary>
        /// <param name="form"></param>
        public static void UpdateGridApperance(DevExpress.XtraEditors.XtraForm form)
        {
            // Disposed forms or forms without an active skin name are left unchanged.
            if (form != null && !form.IsDisposed && form.LookAndFeel != null && !String.IsNullOrEmpty(form.LookAndFeel.ActiveSkinName))
            {
                string currSkin = form.LookAndFeel.ActiveSkinName.ToLower();

                // The skin name is compared in lower case, so any casing of darkroom triggers the
                // dark colours.
                if (currSkin == "darkroom")
                {
                    // zmiana koloru tła wiersza z podglądem
                    foreach (var grid in form.GetControls<DevExpress.XtraGrid.GridControl>())
                    {
                        foreach (var gridView in GetElements<DevExpress.XtraGrid.Views.Grid.GridView>(grid.Views))
                        {
                            if (gridView.OptionsView.ShowPreview)
                            {
                                // Only views showing preview rows get black text; other views are
                                // reset so that a previous override does not linger.
                                gridView.Appearance.Preview.ForeColor = Color.Black;
                                gridView.Appearance.Row.ForeColor = Color.Black;
                            }
                            else
                            {
                                gridView.Appearance.Preview.Reset();
                                gridView.Appearance.Row.Reset();
                            }
                        }

                    }



                }
                else
                {
                    // przywracamy wszystkie kolory do domyślnych
                    // zmiana koloru tła wiersza z podglądem
                    foreach (var grid in form.GetControls<DevExpress.XtraGrid.GridControl>())
                    {
                        foreach (var gridView in GetElements<DevExpress.XtraGrid.Views.Grid.GridView>(grid.Views))
                        {

                            // Outside darkroom every grid view goes back to its default colours,
                            // undoing earlier overrides.
                            gridView.Appearance.Preview.Reset();
                            gridView.Appearance.Row.Reset();
                        }

                    }
                }

            }
        }

        /// <summary>
        /// Aktualizuje ustawienia form dla stylu WhiteSmoke
        /// </summary>
        /// <param name="form"></param>
        public static void UpdateLinkLabelsApperance(DevExpress.XtraEditors.XtraForm form)
        {
            if (form != null && !form.IsDisposed && form.LookAndFeel != null && !String.IsNullOrEmpty(form.LookAndFeel.ActiveSkinName))
            {
                string currSkin = form.LookAndFeel.ActiveSkinName.ToLower();

                if (currSkin == "darkroom")
                {
                    // wszystkie kontrolki typu link powinny się wyświetlać w kolorze WhiteSmoke
                    foreach (var c in form.GetControls(typeof(Label), typeof(DevExpress.XtraEditors.LabelControl)))
                    {
                        // In darkroom every Label and LabelControl gets light text, not only
                        // link-like ones.
                        c.ForeColor = Color.WhiteSmoke;
                    }
                    var labels = form.GetControls<AppMenuFileLabel>();
                    foreach (var label in labels)
                    {
                        label.ForeColor = Color.WhiteSmoke;
                    }
                }
                else
                {
                    foreach (var c in form.GetControls(typeof(Label), typeof(DevExpress.XtraEditors.LabelControl), typeof(AppMenuFileLabel)))
                    {
                        if (c is AppMenuFileLabel)
                        {
                            (c as AppMenuFileLabel).ResetForeColor();
                        }
                        else if (c.Cursor == Cursors.Hand)
                        {
                            c.ForeColor = Color.FromKnownColor(KnownColor.HotTrack);

                        }
                        else if (c is BaseStyleControl)
                        {
                            (c as BaseStyleControl).ResetForeColor();
                        }
                        else
                        {
                            c.ForeColor = Color.FromKnownColor(KnownColor.ControlText);
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Zwraca tylko te kontrolki, których typ jest zasadniczy z typem
        /// <typeparamref name="T"/>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="collection"></param>
        /// <returns></returns>
        public static IEnumerable<T> GetElements<T>(ICollection collection) where T : System.ComponentModel.Component
        {
            List<T> list = new List<T>();
            foreach (var e in collection)
            {
                // Items not of type T, including nulls, are skipped; the result is a new list, so
                // changing the collection afterwards does not affect it.
                if (e is T)
                {
                    list.Add(e as T);
                }
            }
            return list;
        }

        /// <summary>
        /// Zwraca kontrolkę o unikatowej nazwie w wskazanej kolekcji
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="name"></param>
        /// <returns></returns>
        public static Control GetControl(IEnumerable<Control> controls, string name)
        {
            var res = controls.Where(xe => xe.Name == name);
            // When several controls share the name, the first one in order wins; no match gives
            // null.
            if (res.Count() > 0)
            {
                return res.First();
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Sprawdza czy obiekt typu <see cref="Control"/>
        /// jest zawarty w kolekcji obiektów typu <see cref="List{T}"/>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="c"></param>
        /// <param name="list"></param>
        /// <returns></returns>
        private static bool ContainsInList<T>(Control c, List<T> list) where T : Control
        {
            // trzeba sprawdzić obie możliwości, bo mogą się zdarzyć ContainerControle bez nazwy
            foreach (var item in list)
            {
                var iControl = item as Control;

                // Name is checked first and Text as a fallback; empty values never match, so an
                // unnamed control is compared by Text alone.
                if (!String.IsNullOrEmpty(c.Name) && iControl.Name == c.Name)
                {
                    return true;
                }

                if (!String.IsNullOrEmpty(c.Text) && iControl.Text == c.Text)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Zwraca kolor tła kontrolek w skórce kontrolki (lub w skórce domyślnej)
        /// </summary>
        public static Color GetSkinColor(Control control)
        {
            var lookAndFeel = control is DevExpress.LookAndFeel.ISupportLookAndFeel ? (control as DevExpress.LookAndFeel.ISupportLookAndFeel).LookAndFeel : null;
            return DevExpress.Skins.CommonSkins.GetSkin(lookAndFeel ?? DevExpress.LookAndFeel.UserLookAndFeel.Default).GetSystemColor(SystemColors.Control);
        }

        /// <summary>
        /// Zwraca kolor tekstu czytelny na tle <paramref name="color"/>: czarny na jasnym, biały na ciemnym
        /// </summary>
        public static Color GetContrastedColor(Color color)
        {
            return (color.R * 299 + color.G * 587 + color.B * 114) / 1000 > 128 ? Color.Black : Color.White;
        }
    }
}
