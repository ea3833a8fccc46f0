using Solmeren.Core.UI.Views;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Windows.Forms;

namespace VELVENEX
{
    /// <summary>
    /// <para>Bazowa forma dla form z RibbonControlami, i dostosowywaniem wyglądu w zależności od wybranego skina</para> 
    /// </summary>
    public class VelvenexBaseRibbonForm : TopMostRibbonForm, IVelvenexBaseForm, IRibbonFormView
    {

        #region Obsługa zdarzeń
        /// <summary>
        /// Błąd DevExpressa - trzeba ręcznie wyzwalać zmianę MainFormu
        /// </summary>
        public event EventHandler MdiParentChanged;
        /// <summary>
        /// Błąd DevExpressa - trzeba ręcznie wyzwalać zmianę MainFormu
        /// </summary>
        public new Form MdiParent
        {
            get
            {
                return base.MdiParent;
            }
            set
            {
                // The base value is set before the event fires, so handlers already see the new
                // parent; the sender passed is the new parent, not this form.
                base.MdiParent = value;
                if (MdiParentChanged != null)
                {
                    MdiParentChanged(value, new EventArgs());
                }
            }
        }
        #endregion

        #region VelvenexBaseRibbonForm  
        public VelvenexBaseRibbonForm()
            : base()
        {
            // Set in the constructor so that it applies before the form is first shown.
            ActivateMdiContainerOnly = true;
            // Subscribing to its own event ties every skin change to an appearance refresh, even
            // without outside handlers.
            SkinChanged += new EventHandler(VelvenexBaseRibbonForm_SkinChanged);
        }

        /// <summary>
        /// <para>Zdarzenie wywoływane przy pierwszym ładowaniu strony( po wyświetleniu jej)</para>
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Recolouring after the base load reaches controls added while the form loads.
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
        /// Any single matching name is enough; a null array returns false.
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
        /// <para>Wywołuje zdarzenie <see cref="VelvenexBaseRibbonForm.SkinChanged"/> na forze, na której odbywa się wywołanie tej metody</para>
        /// </summary>
        public void RaiseSkinChanged()
        {
            if (SkinChanged != null)
            {
                // Own handlers run first, then MDI children are refreshed recursively through
                // their own RaiseSkinChanged.
                SkinChanged(this, new EventArgs());
            }
            // w tym miejscu należy uaktualnić wszystkie formy dzieci, jeżeli obecna forma ma Mdi Childen.
            // to pozwoli na uniknięcie problemów z MDI formami, które mogą nie posiadać ustawionego w obsłudze zdarzenia RaiseSkinChanged
            // wywołania tej formy...
            if (IsMdiContainer)
            {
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
        private void VelvenexBaseRibbonForm_SkinChanged(object sender, EventArgs e)
        {
            UpdateApperance();
        }

        DialogResult IRibbonFormView.ShowBetterDialog(string message, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The explicit interface implementation exposes the base dialog method to views that
            // hold only the interface.
            return base.ShowBetterDialog(message, buttons, icon);
        }
    }
}
