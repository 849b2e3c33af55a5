using System;
using System.ComponentModel;
using System.Windows.Forms;
using CyreLin;
using XRite.UI;
using XRite.UI.Scalable.Control;
using XRite.UI.Scalable.Migration;
using XRite.UI.TigerStudio;
using XRite.UI.TigerStudio.Buttons;
using XRite.Utility;

namespace CyreLin.Views
{
    /// <summary>
    ///     Dialog where the user enters an activation code
    /// </summary>
    public class DlgPLActivate : FrmTemplate, 
        IPLActivateView, 
        IWin32Window
    {
        #region Public Events

        /// <summary>
        ///     Event will fire when the activate button is clicked
        /// </summary>
        public event GenericEventHandler EActivateButtonClicked;


        /// <summary>
        ///     Event will fire when view has successfully loaded
        /// </summary>
        public event GenericEventHandler EOnLoadView;

        #endregion

        #region Private Fields
        /// <summary>
        /// Designer-created controls; m_btnActivationCode is the edit box whose Text is returned as
        /// the activation code.
        /// </summary>
        private XRite.UI.CyreLinLogoSmall cyreLinLogoSmall1;
        private ScalableLabel _lblActivationCode;
        private BtnEditBox m_btnActivationCode;
        private BtnAction m_btnActivate;
        #endregion

        #region Constructor and Destructor
        /// <summary>
        ///     Instantiate a default instance of DlgPLActivate
        /// </summary>
        public DlgPLActivate()
        {
            // Initialize the ui
            InitializeComponent();

            // Do not show help in this view
            HelpVisible = false;

            // Show the close button
            CloseVisible = true;

            // Show the center panel
            CenterPanelVisible = true;

            // Bug#13066-No info or help button in Activate form
            InfoVisible = false;

            // Adjust for the current resolution (Valueable at higher resolutions)
            AdjustFormToUsersResolution();

            // Bind the listeners
            AddListeners();
        }

        /// <summary>
        ///     Attach this views event listeners
        /// </summary>
        private void AddListeners()
        {
            // Wired after InitializeComponent so the button already exists when the handler is
            // attached.
            m_btnActivate.Click += OnActivateButtonClicked;
            Load += OnLoadView;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// <param name="disposing"> 
        /// true if managed resources should be disposed; otherwise, false.
        /// </param>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are disposed when disposing is true; the base class handles
            // the rest.
            if (disposing)
            {
                if (_components != null)
                {
                    _components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private readonly Container _components;


        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgPLActivate));
            this.cyreLinLogoSmall1 = new XRite.UI.CyreLinLogoSmall();
            this.m_btnActivate = new BtnAction();
            this._lblActivationCode = new ScalableLabel();
            this.m_btnActivationCode = new BtnEditBox();
            ((System.ComponentModel.ISupportInitialize)(this.cyreLinLogoSmall1)).BeginInit();
            this.SuspendLayout();
            // 
            // cyreLinLogoSmall1
            // 
            resources.ApplyResources(this.cyreLinLogoSmall1, "cyreLinLogoSmall1");
            this.cyreLinLogoSmall1.BackColor = System.Drawing.Color.Transparent;
            this.cyreLinLogoSmall1.Name = "cyreLinLogoSmall1";
            this.cyreLinLogoSmall1.TabStop = false;
            this.cyreLinLogoSmall1.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // m_btnActivate
            // 
            resources.ApplyResources(this.m_btnActivate, "m_btnActivate");
            this.m_btnActivate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this.m_btnActivate.ForeColor = System.Drawing.Color.White;
            this.m_btnActivate.Icon = null;
            this.m_btnActivate.IconLocation = new System.Drawing.Point(0, 0);
            this.m_btnActivate.IconSize = new System.Drawing.Size(0, 0);
            this.m_btnActivate.InActive = false;
            this.m_btnActivate.Name = "m_btnActivate";
            this.m_btnActivate.Selected = false;
            this.m_btnActivate.TextVerticalCentered = true;
            this.m_btnActivate.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.m_btnActivate.XRiteFontSize = XRite.UI.EFontSize.Nano8;
            this.m_btnActivate.XRiteFontStyle = XRite.UI.EFontStyle.Bold;
            this.m_btnActivate.XRiteFontType = XRite.UI.EFontType.Base;
            // 
            // _lblActivationCode
            // 
            resources.ApplyResources(this._lblActivationCode, "_lblActivationCode");
            this._lblActivationCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblActivationCode.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblActivationCode.CausesValidation = false;
            this._lblActivationCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblActivationCode.Name = "_lblActivationCode";
            this._lblActivationCode.PaintBorder = false;
            this._lblActivationCode.XRiteFontSize = XRite.UI.EFontSize.Nano8;
            this._lblActivationCode.XRiteFontStyle = XRite.UI.EFontStyle.Bold;
            this._lblActivationCode.XRiteFontType = XRite.UI.EFontType.Base;
            // 
            // m_btnActivationCode
            // 
            resources.ApplyResources(this.m_btnActivationCode, "m_btnActivationCode");
            this.m_btnActivationCode.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this.m_btnActivationCode.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this.m_btnActivationCode.MaxKeyboardCharacters = 60;
            this.m_btnActivationCode.Name = "m_btnActivationCode";
            this.m_btnActivationCode.PasswordChar = '\0';
            this.m_btnActivationCode.PreventKeyboard = false;
            this.m_btnActivationCode.RoundCorners = 10;
            // 
            // DlgPLActivate
            // 
            this.CenterPanelVisible = true;
            resources.ApplyResources(this, "$this");
            this.CloseVisible = true;
            this.Controls.Add(this._lblActivationCode);
            this.Controls.Add(this.m_btnActivationCode);
            this.Controls.Add(this.m_btnActivate);
            this.Controls.Add(this.cyreLinLogoSmall1);
            this.Name = "DlgPLActivate";
            this.TopMost = true;
            this.Controls.SetChildIndex(this.cyreLinLogoSmall1, 0);
            this.Controls.SetChildIndex(this.m_btnActivate, 0);
            this.Controls.SetChildIndex(this.m_btnActivationCode, 0);
            this.Controls.SetChildIndex(this._lblActivationCode, 0);
            ((System.ComponentModel.ISupportInitialize)(this.cyreLinLogoSmall1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Public Properties
        /// <summary>
        ///     Set the screen title
        /// </summary>
        public string Title
        {
            set
            {
                TitleText = value;
            }
        }

        /// <summary>
        ///     Set the text of the activation code label
        /// </summary>
        public string ActivationCodeLabel
        {
            set
            {
                _lblActivationCode.Text = value;
            }
        }

        /// <summary>
        ///     Set the text of the activate button
        /// </summary>
        public string ActivateButton
        {
            set
            {
                m_btnActivate.Text = value;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        ///     Get the activation code entered by the user
        /// </summary>
        /// <returns>The entered activation code</returns>
        public string GetActivationCode()
        {
            // Returns the raw text exactly as entered; no trimming or validation is done here, and
            // the edit box accepts at most 60 keyboard characters.
            return m_btnActivationCode.Text;
        }
        #endregion

        #region Private Methods

        /// <summary>
        ///     Raise the activate event and reset the button's selection
        /// </summary>
        private void OnActivateButtonClicked(object sender,
            EventArgs e)
        {
            // Handlers run synchronously before the button's Selected flag is reset.
            EActivateButtonClicked?.Invoke();

            // Reset after the event so the button does not stay drawn as selected after a click.
            m_btnActivate.Selected = false;
        }

        /// <summary>
        ///     Raise the load event once the view has loaded
        /// </summary>
        private void OnLoadView(object sender,
            EventArgs e)
        {
            // Raised from the form's Load event, so handlers run before the dialog is first shown.
            EOnLoadView?.Invoke();
        }
        #endregion

        #region IPLActivateView Implementation

        /// <summary>
        ///     Show the View as a Dialog
        /// </summary>
        /// <returns>
        ///     DialogResult of window
        /// </returns>
        DialogResult IPLActivateView.ShowDialog()
        {
            // Explicit interface members forward to the form so callers work only through
            // IPLActivateView.
            return ShowDialog();
        }

        /// <summary>
        ///     Get/Set the Dialog Result for the view
        /// </summary>
        DialogResult IPLActivateView.DialogResult
        {
            get
            {
                return DialogResult;
            }
            set
            {
                DialogResult = value;
            }
        }

        /// <summary>
        ///    Close the view
        /// </summary>
        void IPLActivateView.Close()
        {
            Close();
        }
        #endregion
    }
}
