using DevExpress.XtraEditors;
using System;
using System.Windows.Forms;

namespace VELVENEX
{
    /// <summary>
    /// <para>Bazowa forma dla wszystkich form tego projektu</para> 
    /// </summary>
    public class VelvenexBaseXtraForm : XtraForm, IVelvenexBaseForm
    {
        #region VelvenexBaseXtraForm  
        public VelvenexBaseXtraForm()
        {
            // The form subscribes to its own event so that raising it always refreshes the
            // appearance, even when no other handler is attached.
            SkinChanged += new EventHandler(VelvenexBaseXtraForm_SkinChanged);
        }
        /// <summary>
        /// <para>Zdarzenie wywoływane przy pierwszym ładowaniu strony( po wyświetleniu jej)</para>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The appearance is applied after the base load so that controls created during
            // loading are recoloured too.
            UpdateApperance();
        }

        /// <summary>
        /// <para>Aktualizacja wyglądu, gdy aktywne są style kompatybilne z trybem ciemnym</para>
        /// </summary>
        public virtual void UpdateApperance()
        {
            VelvenexBaseFormHelper.UpdateLinkLabelsApperance(this);
            VelvenexBaseFormHelper.UpdateGridApperance(this);
        }
        #endregion

        #region HasSkin  
        /// <summary>
        /// <para>Sprwadza czy dany skin jest aktywny</para>
        /// <param name="skinName">Nazwa skina</param>
        /// </summary>
        public bool HasSkin(string skinName)
        {
            return VelvenexBaseFormHelper.HasSkin(skinName, this);
        }


        /// <summary>
        /// Returns true as soon as any of the names matches the active skin; a null or empty array
        /// gives false.
        /// </summary>
        public bool HasSkin(params string[] skinNames)
        {
            if (skinNames != null)
            {
                foreach (string skinName in skinNames)
                {
                    if (VelvenexBaseFormHelper.HasSkin(skinName, this))
                    {
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion



        /// <summary>
        /// <para>Zdarzenie wywoływane, gdy zmieni się styl aplikacji lub wyglądu aplikacji ogólnie</para>
        /// </summary>
        public event EventHandler SkinChanged;

        /// <summary>
        /// <para>Wywołuje zdarzenie <see cref="VelvenexBaseXtraForm.SkinChanged"/> na forze, na której odbywa się wywołanie tej metody</para>
        /// </summary>
        public void RaiseSkinChanged()
        {
            if (SkinChanged != null)
            {
                // The form's own handlers run before the MDI children are updated.
                SkinChanged(this, new EventArgs());
            }

            // w tym miejscu należy uaktualnić wszystkie formy dzieci, jeżeli obecna forma ma Mdi Childen.
            // to pozwoli na uniknięcie problemów z MDI formami, które mogą nie posiadać ustawionego w obsłudze zdarzenia RaiseSkinChanged
            // wywołania tej formy...
            if (IsMdiContainer)
            {
                // Children not implementing IVelvenexBaseForm are skipped and keep their old colours.
                foreach (Form f in MdiChildren)
                {
                    if (f is IVelvenexBaseForm)
                    {
                        (f as IVelvenexBaseForm).RaiseSkinChanged();
                    }
                }
            }
        }

        /// <summary>
        /// <para>Zdarzenie wywoływane, gdy zmieni się styl aplikacji lub wyglądu aplikacji ogólnie</para>
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void VelvenexBaseXtraForm_SkinChanged(object sender, EventArgs e)
        {
            UpdateApperance();
        }
    }
}
