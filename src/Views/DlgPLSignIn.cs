/*
 * Sign-in dialog that relays user actions and shows state. Button clicks and the Load event become
 * parameterless events, which a listener joins through the Add...Listener methods. That listener
 * pushes labels, credentials, island mode and login status back through the setters. The OK button
 * closes the form itself. ShowDialog, DialogResult and Close for the interface are explicit
 * members that forward to the Form's own.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using XRite.UI;
using XRite.UI.Scalable.Control;
using XRite.UI.TigerStudio.Buttons;
using XRite.Utility;

#endregion

namespace CyreLin.Views
{
    public class DlgPLSignIn : XRite.UI.TigerStudio.FrmTemplate, IPLSignInView
    {
        private readonly Container _components;
        private CyreLinLogoSmall _cyreLinLogoSmall1;
        private ScalableLabel _lblWorkOffline;
        /// <summary>
        /// Holds the sign-in button caption until SetLoggedInStatus(false) applies it; _logOutText
        /// plays the same role for true.
        /// </summary>
        private string _signInText;
        private BtnActionHighlighted _btnOK;
        private BtnAction _btnChangeCacheFolder;
        private XRite.UI.TigerStudio.RoundedCornerGroupBoxWithTitle _grpbxCredentials;
        private ScalableLabel _lblPassword;
        private BtnEditBox _btnPassword;
        private ScalableLabel _lblUserID;
        private BtnEditBox _btnUserID;
        private BtnAction _btnSignIn;
        private XRite.UI.TigerStudio.Checkbox _workOfflineBtn;
        private string _logOutText;

        /// <summary>
        /// Routes each control's Click, and the form's Load, to a private handler that raises the
        /// matching public event.
        /// </summary>
        private void AddListeners()
        {
            _btnSignIn.Click += OnSignInButtonClicked;
            _btnChangeCacheFolder.Click += OnChangeCacheFolderButtonClicked;
            _workOfflineBtn.Click += OnWorkOfflineClicked;
            _btnOK.Click += OnOKButtonClicked;
            Load += OnLoadView;
        }

        /// <summary>
        /// InitializeComponent must run before AddListeners, because it creates the controls whose
        /// events are hooked there.
        /// </summary>
        public DlgPLSignIn()
        {
            InitializeComponent();
            CloseVisible = true;
            HelpVisible = false;
            CenterPanelVisible = true;
            InfoVisible = false;
            AdjustFormToUsersResolution();
            AddListeners();
        }

        #region Public Methods

        public event GenericEventHandler SignInButtonClicked;
        public event GenericEventHandler WorkOfflineClicked;
        public event GenericEventHandler ChangeCacheFolderButtonClicked;
        public event GenericEventHandler EOnLoadView;

        #endregion

        #region Implementation of IPLSignInView

        /// <summary>
        /// Disposes _components when it is not null, then lets the base form release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (_components != null)
                    _components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Designer layout. ApplyResources loads each control's resource entries, and the later
        /// property lines set colours and fonts. Each SetChildIndex call moves a control to index
        /// 0, so the last one, _workOfflineBtn, ends up frontmost.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DlgPLSignIn));
            this._cyreLinLogoSmall1 = new CyreLinLogoSmall();
            this._lblWorkOffline = new ScalableLabel();
            this._btnOK = new BtnActionHighlighted();
            this._btnChangeCacheFolder = new BtnAction();
            this._grpbxCredentials = new XRite.UI.TigerStudio.RoundedCornerGroupBoxWithTitle();
            this._lblPassword = new ScalableLabel();
            this._btnPassword = new BtnEditBox();
            this._lblUserID = new ScalableLabel();
            this._btnUserID = new BtnEditBox();
            this._btnSignIn = new BtnAction();
            this._workOfflineBtn = new XRite.UI.TigerStudio.Checkbox();
            ((System.ComponentModel.ISupportInitialize)(this._cyreLinLogoSmall1)).BeginInit();
            this._grpbxCredentials.SuspendLayout();
            this.SuspendLayout();
            // 
            // _cyreLinLogoSmall1
            // 
            resources.ApplyResources(this._cyreLinLogoSmall1, "_cyreLinLogoSmall1");
            this._cyreLinLogoSmall1.BackColor = System.Drawing.Color.Transparent;
            this._cyreLinLogoSmall1.Name = "_cyreLinLogoSmall1";
            this._cyreLinLogoSmall1.TabStop = false;
            this._cyreLinLogoSmall1.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            // 
            // _lblWorkOffline
            // 
            resources.ApplyResources(this._lblWorkOffline, "_lblWorkOffline");
            this._lblWorkOffline.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblWorkOffline.BorderColor = System.Drawing.Color.Red;
            this._lblWorkOffline.CausesValidation = false;
            this._lblWorkOffline.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblWorkOffline.Name = "_lblWorkOffline";
            this._lblWorkOffline.PaintBorder = false;
            this._lblWorkOffline.XRiteFontSize = XRite.UI.EFontSize.Regular;
            this._lblWorkOffline.XRiteFontStyle = XRite.UI.EFontStyle.Bold;
            this._lblWorkOffline.XRiteFontType = XRite.UI.EFontType.XRite;
            // 
            // _btnOK
            // 
            resources.ApplyResources(this._btnOK, "_btnOK");
            this._btnOK.BackColor = System.Drawing.Color.White;
            this._btnOK.ForeColor = System.Drawing.Color.White;
            this._btnOK.Icon = null;
            this._btnOK.IconLocation = new System.Drawing.Point(0, 0);
            this._btnOK.IconSize = new System.Drawing.Size(0, 0);
            this._btnOK.InActive = false;
            this._btnOK.Name = "_btnOK";
            this._btnOK.Selected = false;
            this._btnOK.TextVerticalCentered = true;
            this._btnOK.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnOK.XRiteFontSize = XRite.UI.EFontSize.Heading3;
            this._btnOK.XRiteFontStyle = XRite.UI.EFontStyle.Bold;
            this._btnOK.XRiteFontType = XRite.UI.EFontType.XRite;
            // 
            // _btnChangeCacheFolder
            // 
            resources.ApplyResources(this._btnChangeCacheFolder, "_btnChangeCacheFolder");
            this._btnChangeCacheFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._btnChangeCacheFolder.ForeColor = System.Drawing.Color.White;
            this._btnChangeCacheFolder.Icon = null;
            this._btnChangeCacheFolder.IconLocation = new System.Drawing.Point(0, 0);
            this._btnChangeCacheFolder.IconSize = new System.Drawing.Size(0, 0);
            this._btnChangeCacheFolder.InActive = false;
            this._btnChangeCacheFolder.Name = "_btnChangeCacheFolder";
            this._btnChangeCacheFolder.Selected = false;
            this._btnChangeCacheFolder.TextVerticalCentered = true;
            this._btnChangeCacheFolder.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnChangeCacheFolder.XRiteFontSize = XRite.UI.EFontSize.Heading3;
            this._btnChangeCacheFolder.XRiteFontStyle = XRite.UI.EFontStyle.Bold;
            this._btnChangeCacheFolder.XRiteFontType = XRite.UI.EFontType.XRite;
            // 
            // _grpbxCredentials
            // 
            resources.ApplyResources(this._grpbxCredentials, "_grpbxCredentials");
            this._grpbxCredentials.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._grpbxCredentials.Controls.Add(this._lblPassword);
            this._grpbxCredentials.Controls.Add(this._btnPassword);
            this._grpbxCredentials.Controls.Add(this._lblUserID);
            this._grpbxCredentials.Controls.Add(this._btnUserID);
            this._grpbxCredentials.Controls.Add(this._btnSignIn);
            this._grpbxCredentials.Name = "_grpbxCredentials";
            this._grpbxCredentials.RoundCorners = 10;
            // 
            // _lblPassword
            // 
            resources.ApplyResources(this._lblPassword, "_lblPassword");
            this._lblPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblPassword.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblPassword.CausesValidation = false;
            this._lblPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblPassword.Name = "_lblPassword";
            this._lblPassword.PaintBorder = false;
            this._lblPassword.XRiteFontSize = XRite.UI.EFontSize.Heading3;
            this._lblPassword.XRiteFontStyle = XRite.UI.EFontStyle.Bold;
            this._lblPassword.XRiteFontType = XRite.UI.EFontType.XRite;
            // 
            // _btnPassword
            // 
            resources.ApplyResources(this._btnPassword, "_btnPassword");
            this._btnPassword.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._btnPassword.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._btnPassword.MaxKeyboardCharacters = 24;
            this._btnPassword.Name = "_btnPassword";
            this._btnPassword.PasswordChar = '●';
            this._btnPassword.PreventKeyboard = false;
            this._btnPassword.RoundCorners = 10;
            // 
            // _lblUserID
            // 
            resources.ApplyResources(this._lblUserID, "_lblUserID");
            this._lblUserID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblUserID.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblUserID.CausesValidation = false;
            this._lblUserID.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblUserID.Name = "_lblUserID";
            this._lblUserID.PaintBorder = false;
            this._lblUserID.XRiteFontSize = XRite.UI.EFontSize.Heading3;
            this._lblUserID.XRiteFontStyle = XRite.UI.EFontStyle.Bold;
            this._lblUserID.XRiteFontType = XRite.UI.EFontType.XRite;
            // 
            // _btnUserID
            // 
            resources.ApplyResources(this._btnUserID, "_btnUserID");
            this._btnUserID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._btnUserID.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._btnUserID.MaxKeyboardCharacters = 75;
            this._btnUserID.Name = "_btnUserID";
            this._btnUserID.PasswordChar = '\0';
            this._btnUserID.PreventKeyboard = false;
            this._btnUserID.RoundCorners = 10;
            // 
            // _btnSignIn
            // 
            resources.ApplyResources(this._btnSignIn, "_btnSignIn");
            this._btnSignIn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._btnSignIn.ForeColor = System.Drawing.Color.White;
            this._btnSignIn.Icon = null;
            this._btnSignIn.IconLocation = new System.Drawing.Point(0, 0);
            this._btnSignIn.IconSize = new System.Drawing.Size(0, 0);
            this._btnSignIn.InActive = false;
            this._btnSignIn.Name = "_btnSignIn";
            this._btnSignIn.Selected = false;
            this._btnSignIn.TextVerticalCentered = true;
            this._btnSignIn.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnSignIn.XRiteFontSize = XRite.UI.EFontSize.Heading3;
            this._btnSignIn.XRiteFontStyle = XRite.UI.EFontStyle.Bold;
            this._btnSignIn.XRiteFontType = XRite.UI.EFontType.XRite;
            // 
            // _workOfflineBtn
            // 
            resources.ApplyResources(this._workOfflineBtn, "_workOfflineBtn");
            this._workOfflineBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._workOfflineBtn.BackGroundImageSelected = null;
            this._workOfflineBtn.BackGroundImageUnSelected = null;
            this._workOfflineBtn.IsChecked = false;
            this._workOfflineBtn.IsEnabled = true;
            this._workOfflineBtn.Name = "_workOfflineBtn";
            this._workOfflineBtn.Selected = false;
            // 
            // DlgPLSignIn
            // 
            this.CenterPanelVisible = true;
            resources.ApplyResources(this, "$this");
            this.CloseVisible = true;
            this.Controls.Add(this._workOfflineBtn);
            this.Controls.Add(this._grpbxCredentials);
            this.Controls.Add(this._btnChangeCacheFolder);
            this.Controls.Add(this._btnOK);
            this.Controls.Add(this._lblWorkOffline);
            this.Controls.Add(this._cyreLinLogoSmall1);
            this.Name = "DlgPLSignIn";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.DlgPLSignIn_Load);
            this.Controls.SetChildIndex(this._cyreLinLogoSmall1, 0);
            this.Controls.SetChildIndex(this._lblWorkOffline, 0);
            this.Controls.SetChildIndex(this._btnOK, 0);
            this.Controls.SetChildIndex(this._btnChangeCacheFolder, 0);
            this.Controls.SetChildIndex(this._grpbxCredentials, 0);
            this.Controls.SetChildIndex(this._workOfflineBtn, 0);
            ((System.ComponentModel.ISupportInitialize)(this._cyreLinLogoSmall1)).EndInit();
            this._grpbxCredentials.ResumeLayout(false);
            this._grpbxCredentials.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        public void AddSignInButtonClickedListener(GenericEventHandler listener)
        {
            SignInButtonClicked += listener;
        }

        public void AddChangeCacheFolderClickedListener(GenericEventHandler listener)
        {
            ChangeCacheFolderButtonClicked += listener;
        }

        public void AddWorkOfflineClickedListener(GenericEventHandler listener)
        {
            WorkOfflineClicked += listener;
        }

        public void AddOnLoadView(GenericEventHandler listener)
        {
            EOnLoadView += listener;
        }

        public string Title
        {
            set { TitleText = value; }
        }

        public string UserIdLabel
        {
            set { _lblUserID.Text = value; }
        }

        public string PasswordLabel
        {
            set { _lblPassword.Text = value; }
        }

        public string WorkOfflineLabel
        {
            set { _lblWorkOffline.Text = value; }
        }

        /// <summary>
        /// Setting this changes nothing on screen until SetLoggedInStatus runs.
        /// </summary>
        public string SignInText
        {
            set { _signInText = value; }
        }

        public string LogOutText
        {
            set { _logOutText = value; }
        }

        public string ChangeCacheFolderButton
        {
            set { _btnChangeCacheFolder.Text = value; }
        }

        /// <summary>
        /// A null name is ignored, so the box keeps its current text rather than being cleared.
        /// </summary>
        public void SetUserName(string userName)
        {
            if (userName != null)
                _btnUserID.Text = userName;
        }

        public string GetUserName()
        {
            return _btnUserID.Text;
        }

        public void SetPassword(string password)
        {
            if (password != null)
                _btnPassword.Text = password;
        }

        /// <summary>
        /// Reads through GetValue, not Text, unlike GetUserName.
        /// </summary>
        public string GetPassword()
        {
            return _btnPassword.GetValue();
        }

        /// <summary>
        /// One flag drives all offline controls. True shows the label, checkbox and cache-folder
        /// button and checks the box; false hides them and unchecks it.
        /// </summary>
        public void SetIslandMode(bool islandMode)
        {
            _lblWorkOffline.Visible = islandMode;
            _workOfflineBtn.Visible = islandMode;
            _workOfflineBtn.IsChecked = islandMode;
            _btnChangeCacheFolder.Visible = islandMode;
        }

        /// <summary>
        /// Logged in locks both credential boxes and turns the button into a log-out action. If the
        /// caption setters were never called, the button text is set from a null field.
        /// </summary>
        public void SetLoggedInStatus(bool loggedIn)
        {
            if (loggedIn)
            {
                _btnUserID.Enabled = false;
                _btnPassword.Enabled = false;
                _btnSignIn.Text = _logOutText;
            }
            else
            {
                _btnUserID.Enabled = true;
                _btnPassword.Enabled = true;
                _btnSignIn.Text = _signInText;
            }
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Subscribers run first, then Selected is cleared. With no subscribers, only the reset
        /// happens.
        /// </summary>
        private void OnSignInButtonClicked(object sender, EventArgs e)
        {
            SignInButtonClicked?.Invoke();
            _btnSignIn.Selected = false;
        }

        /// <summary>
        /// Closes without setting DialogResult here.
        /// </summary>
        private void OnOKButtonClicked(object sender, EventArgs e)
        {
            Close();
        }

        private void OnChangeCacheFolderButtonClicked(object sender, EventArgs e)
        {
            ChangeCacheFolderButtonClicked?.Invoke();
            _btnChangeCacheFolder.Selected = false;
        }

        /// <summary>
        /// Subscribers run, then the box is unchecked, so a click never leaves it checked. Only
        /// SetIslandMode(true) checks it again.
        /// </summary>
        private void OnWorkOfflineClicked(object sender, EventArgs e)
        {
            WorkOfflineClicked?.Invoke();
            _workOfflineBtn.IsChecked = false;
        }


        private void OnLoadView(object sender, EventArgs e)
        {
            EOnLoadView?.Invoke();
        }

        private void DlgPLSignIn_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Lets callers that hold only the interface show the dialog modally and get the Form's
        /// result.
        /// </summary>
        DialogResult IPLSignInView.ShowDialog()
        {
            return ShowDialog();
        }

        DialogResult IPLSignInView.DialogResult
        {
            get { return DialogResult; }
            set { DialogResult = value; }
        }

        void IPLSignInView.Close()
        {
            Close();
        }

        #endregion
    }
}
