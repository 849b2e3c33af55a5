/*
 * A Windows Forms dialog that lists palettes for picking and shows five filter rows, each with an
 * edit-box button showing the current filter value and a checkbox that turns the filter on or off.
 * It decides nothing itself. Button clicks become parameterless events, checkbox changes become
 * bool events, and palette clicks become PaletteSelected or PaletteDeselected carrying the palette
 * ID string. A listener then pushes state back through SetPLPalettes, SetSelectedPLPalettes and
 * the Set/Clear filter methods. The _palettes map from ID to list item links filling the list with
 * reporting clicks, so SetPLPalettes must run before selections or clicks can resolve to IDs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using XRite.UI;
using XRite.UI.Scalable.Control;
using XRite.UI.TigerStudio.Buttons;
using XRite.UI.TigerStudio.ListBox;
using XRite.UI.VirtualKeyboard;
using XRite.Utility;
using Checkbox = XRite.UI.TigerStudio.Checkbox;

namespace CyreLin.Views
{
   /// <summary>
   /// Besides the form template, it implements IPLPaletteChooserView. The interface's ShowDialog,
   /// DialogResult and Close are mapped explicitly onto the form's own members at the end of the
   /// class.
   /// </summary>
   public class DlgPLPaletteChooser : XRite.UI.TigerStudio.FrmTemplate, IPLPaletteChooserView
   {
      #region Events

      /// <summary>
      /// Raised from the Save button's click before the button's Selected flag is reset, so
      /// handlers run while it is still set.
      /// </summary>
      public event GenericEventHandler SaveButtonClicked;
      /// <summary>
      /// Both palette events carry the key used in _palettes, which is plPalette.ID.ToString(), not
      /// the display text shown in the list.
      /// </summary>
      public event Action<string> PaletteSelected;
      public event Action<string> PaletteDeselected;

      /// <summary>
      /// Each filter has a pair of events: a Clicked event from its edit-box button and a
      /// CheckedChanged event passing the checkbox's new state.
      /// </summary>
      public event GenericEventHandler BrandOwnerFilterClicked;
      public event Action<bool> BrandOwnerFilteredCheckedChanged;

      public event GenericEventHandler SubstrateFilterClicked;
      public event Action<bool> SubstrateFilteredCheckedChanged;

      public event GenericEventHandler FinishFilterClicked;
      public event Action<bool> FinishFilteredCheckedChanged;

      public event GenericEventHandler PrintProcessFilterClicked;
      public event Action<bool> PrintProcessFilteredCheckedChanged;

      public event GenericEventHandler WorkflowFilterClicked;
      public event Action<bool> WorkflowFilteredCheckedChanged;

      /// <summary>
      /// Raised from the form's Load event, which AddListeners wires up.
      /// </summary>
      public event GenericEventHandler EOnLoadView;

      public delegate void PLPaletteSelected(PLPalette plPalette);

      #endregion Events

      #region Fields

      #region Designer Control decarations

      private readonly IContainer _components = null;
      private ScalableListBox _lbxPLPalettes;
      private ScalableLabel _lblBrandOwner;
      private BtnEditBox _brandOwnerFilterBtn;
      private ScalableLabel _lblSubstrate;
      private BtnEditBox _substrateFilterBtn;
      private ScalableLabel _lblFinish;
      private BtnEditBox _finishFilterBtn;
      private ScalableLabel _lblPrintProcess;
      private BtnEditBox _printProcessFilterBtn;
      private ScalableLabel _lblWorkflow;
      private BtnEditBox _workflowFilterBtn;
      private BtnActionHighlighted _btnSave;
      private Checkbox _brandOwnerFilteredBtn;
      private Checkbox _substrateFilteredBtn;
      private Checkbox _finishFilteredBtn;
      private Checkbox _printProcessFilteredBtn;
      private Checkbox _workflowFilteredBtn;

      #endregion Designer Control decarations

      /// <summary>
      /// Keyed by palette ID string; each value is the same ListBoxItem instance added to
      /// _lbxPLPalettes, which is what lets OnPaletteClicked find the ID by reference.
      /// ClearPLPalettes empties it together with the list box.
      /// </summary>
      private readonly IDictionary<string, ListBoxItem> _palettes = new Dictionary<string, ListBoxItem>();
      private ScalableLabel _lblFilterInstructions;
      private ScalableLabel _lblInstructions;

      #endregion Fields

      #region Constructors

      public DlgPLPaletteChooser()
      {
         InitializeComponent();

         //Still want to see the Center panel , turn if off if you want to hide it
         CenterPanelVisible = true;

         //Want to see the X, set to false if you want to hide it
         CloseVisible = true;

         //Don't want to see the Info button, set to true if you want to see it
         InfoVisible = false;

         //Want to see the Help button, set to true if you want to see it
         HelpVisible = true;

         AdjustFormToUsersResolution();
         // Must follow InitializeComponent, because the handlers attach to controls created there;
         // the fields are null before it runs.
         AddListeners();
      }

      #endregion Constructors

      #region Methods

      /// <summary>
      /// The palette list's ListBoxItemClicked handler is not wired here but inside
      /// InitializeComponent.
      /// </summary>
      private void AddListeners()
      {
         _btnSave.Click += OnSaveButtonClicked;
         _brandOwnerFilterBtn.Click += OnBrandOwnerFilterClicked;
         _brandOwnerFilteredBtn.CheckBoxCheckedChanged += OnBrandOwnerFilteredCheckedChanged;
         _substrateFilterBtn.Click += OnSubstrateFilterClicked;
         _substrateFilteredBtn.CheckBoxCheckedChanged += OnSubstrateFilteredCheckedChanged;
         _finishFilterBtn.Click += OnFinishFilterClicked;
         _finishFilteredBtn.CheckBoxCheckedChanged += OnFinishFilteredCheckedChanged;
         _printProcessFilterBtn.Click += OnPrintProcessFilterClicked;
         _printProcessFilteredBtn.CheckBoxCheckedChanged += OnPrintProcessFilteredCheckedChanged;
         _workflowFilterBtn.Click += OnWorkflowFilterClicked;
         _workflowFilteredBtn.CheckBoxCheckedChanged += OnWorkflowFilteredCheckedChanged;
         Load += OnLoadView;
      }

      /// <summary>
      /// Only _components is disposed here, and only on the disposing path; the null-conditional
      /// call tolerates it never being assigned.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         if (disposing)
         {
            _components?.Dispose();
         }

         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgPLPaletteChooser));
            this._lblInstructions = new XRite.UI.Scalable.Control.ScalableLabel();
            this._lbxPLPalettes = new XRite.UI.TigerStudio.ListBox.ScalableListBox();
            this._lblBrandOwner = new XRite.UI.Scalable.Control.ScalableLabel();
            this._brandOwnerFilterBtn = new XRite.UI.TigerStudio.Buttons.BtnEditBox();
            this._lblSubstrate = new XRite.UI.Scalable.Control.ScalableLabel();
            this._substrateFilterBtn = new XRite.UI.TigerStudio.Buttons.BtnEditBox();
            this._lblFinish = new XRite.UI.Scalable.Control.ScalableLabel();
            this._finishFilterBtn = new XRite.UI.TigerStudio.Buttons.BtnEditBox();
            this._lblPrintProcess = new XRite.UI.Scalable.Control.ScalableLabel();
            this._printProcessFilterBtn = new XRite.UI.TigerStudio.Buttons.BtnEditBox();
            this._lblWorkflow = new XRite.UI.Scalable.Control.ScalableLabel();
            this._workflowFilterBtn = new XRite.UI.TigerStudio.Buttons.BtnEditBox();
            this._btnSave = new XRite.UI.TigerStudio.Buttons.BtnActionHighlighted();
            this._brandOwnerFilteredBtn = new XRite.UI.TigerStudio.Checkbox();
            this._substrateFilteredBtn = new XRite.UI.TigerStudio.Checkbox();
            this._finishFilteredBtn = new XRite.UI.TigerStudio.Checkbox();
            this._printProcessFilteredBtn = new XRite.UI.TigerStudio.Checkbox();
            this._workflowFilteredBtn = new XRite.UI.TigerStudio.Checkbox();
            this._lblFilterInstructions = new XRite.UI.Scalable.Control.ScalableLabel();
            this.SuspendLayout();
            // 
            // _lblInstructions
            // 
            resources.ApplyResources(this._lblInstructions, "_lblInstructions");
            this._lblInstructions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblInstructions.BorderColor = System.Drawing.Color.Red;
            this._lblInstructions.CausesValidation = false;
            this._lblInstructions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblInstructions.Name = "_lblInstructions";
            this._lblInstructions.PaintBorder = false;
            this._lblInstructions.XRiteFontSize = XRite.UI.EFontSize.Size8;
            this._lblInstructions.XRiteFontType = XRite.UI.EFontType.Regular;
            // 
            // _lbxPLPalettes
            // 
            this._lbxPLPalettes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this._lbxPLPalettes.BackGroundImageSelected = null;
            this._lbxPLPalettes.BackGroundImageUnSelected = null;
            resources.ApplyResources(this._lbxPLPalettes, "_lbxPLPalettes");
            this._lbxPLPalettes.Name = "_lbxPLPalettes";
            this._lbxPLPalettes.Selected = false;
            this._lbxPLPalettes.ListBoxItemClicked += new System.Action<XRite.UI.TigerStudio.ListBox.ListBoxItem>(this.OnPaletteClicked);
            // 
            // _lblBrandOwner
            // 
            resources.ApplyResources(this._lblBrandOwner, "_lblBrandOwner");
            this._lblBrandOwner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblBrandOwner.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblBrandOwner.CausesValidation = false;
            this._lblBrandOwner.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblBrandOwner.Name = "_lblBrandOwner";
            this._lblBrandOwner.PaintBorder = false;
            this._lblBrandOwner.XRiteFontSize = XRite.UI.EFontSize.Size5;
            this._lblBrandOwner.XRiteFontStyle = XRite.UI.EFontStyle.Italic;
            this._lblBrandOwner.XRiteFontType = XRite.UI.EFontType.Regular;
            // 
            // _brandOwnerFilterBtn
            // 
            resources.ApplyResources(this._brandOwnerFilterBtn, "_brandOwnerFilterBtn");
            this._brandOwnerFilterBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._brandOwnerFilterBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._brandOwnerFilterBtn.MaxKeyboardCharacters = 24;
            this._brandOwnerFilterBtn.Name = "_brandOwnerFilterBtn";
            this._brandOwnerFilterBtn.PasswordChar = '\0';
            this._brandOwnerFilterBtn.PreventKeyboard = true;
            this._brandOwnerFilterBtn.RoundCorners = 10;
            // 
            // _lblSubstrate
            // 
            resources.ApplyResources(this._lblSubstrate, "_lblSubstrate");
            this._lblSubstrate.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblSubstrate.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblSubstrate.CausesValidation = false;
            this._lblSubstrate.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblSubstrate.Name = "_lblSubstrate";
            this._lblSubstrate.PaintBorder = false;
            this._lblSubstrate.XRiteFontSize = XRite.UI.EFontSize.Size5;
            this._lblSubstrate.XRiteFontStyle = XRite.UI.EFontStyle.Italic;
            this._lblSubstrate.XRiteFontType = XRite.UI.EFontType.Regular;
            // 
            // _substrateFilterBtn
            // 
            resources.ApplyResources(this._substrateFilterBtn, "_substrateFilterBtn");
            this._substrateFilterBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._substrateFilterBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._substrateFilterBtn.MaxKeyboardCharacters = 24;
            this._substrateFilterBtn.Name = "_substrateFilterBtn";
            this._substrateFilterBtn.PasswordChar = '\0';
            this._substrateFilterBtn.PreventKeyboard = true;
            this._substrateFilterBtn.RoundCorners = 10;
            // 
            // _lblFinish
            // 
            resources.ApplyResources(this._lblFinish, "_lblFinish");
            this._lblFinish.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblFinish.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblFinish.CausesValidation = false;
            this._lblFinish.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblFinish.Name = "_lblFinish";
            this._lblFinish.PaintBorder = false;
            this._lblFinish.XRiteFontSize = XRite.UI.EFontSize.Size5;
            this._lblFinish.XRiteFontStyle = XRite.UI.EFontStyle.Italic;
            this._lblFinish.XRiteFontType = XRite.UI.EFontType.Regular;
            // 
            // _finishFilterBtn
            // 
            resources.ApplyResources(this._finishFilterBtn, "_finishFilterBtn");
            this._finishFilterBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._finishFilterBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._finishFilterBtn.MaxKeyboardCharacters = 24;
            this._finishFilterBtn.Name = "_finishFilterBtn";
            this._finishFilterBtn.PasswordChar = '\0';
            this._finishFilterBtn.PreventKeyboard = true;
            this._finishFilterBtn.RoundCorners = 10;
            // 
            // _lblPrintProcess
            // 
            resources.ApplyResources(this._lblPrintProcess, "_lblPrintProcess");
            this._lblPrintProcess.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblPrintProcess.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblPrintProcess.CausesValidation = false;
            this._lblPrintProcess.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblPrintProcess.Name = "_lblPrintProcess";
            this._lblPrintProcess.PaintBorder = false;
            this._lblPrintProcess.XRiteFontSize = XRite.UI.EFontSize.Size5;
            this._lblPrintProcess.XRiteFontStyle = XRite.UI.EFontStyle.Italic;
            this._lblPrintProcess.XRiteFontType = XRite.UI.EFontType.Regular;
            // 
            // _printProcessFilterBtn
            // 
            resources.ApplyResources(this._printProcessFilterBtn, "_printProcessFilterBtn");
            this._printProcessFilterBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._printProcessFilterBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._printProcessFilterBtn.MaxKeyboardCharacters = 24;
            this._printProcessFilterBtn.Name = "_printProcessFilterBtn";
            this._printProcessFilterBtn.PasswordChar = '\0';
            this._printProcessFilterBtn.PreventKeyboard = true;
            this._printProcessFilterBtn.RoundCorners = 10;
            // 
            // _lblWorkflow
            // 
            resources.ApplyResources(this._lblWorkflow, "_lblWorkflow");
            this._lblWorkflow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblWorkflow.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblWorkflow.CausesValidation = false;
            this._lblWorkflow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblWorkflow.Name = "_lblWorkflow";
            this._lblWorkflow.PaintBorder = false;
            this._lblWorkflow.XRiteFontSize = XRite.UI.EFontSize.Size5;
            this._lblWorkflow.XRiteFontStyle = XRite.UI.EFontStyle.Italic;
            this._lblWorkflow.XRiteFontType = XRite.UI.EFontType.Regular;
            // 
            // _workflowFilterBtn
            // 
            resources.ApplyResources(this._workflowFilterBtn, "_workflowFilterBtn");
            this._workflowFilterBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._workflowFilterBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._workflowFilterBtn.MaxKeyboardCharacters = 24;
            this._workflowFilterBtn.Name = "_workflowFilterBtn";
            this._workflowFilterBtn.PasswordChar = '\0';
            this._workflowFilterBtn.PreventKeyboard = true;
            this._workflowFilterBtn.RoundCorners = 10;
            // 
            // _btnSave
            // 
            resources.ApplyResources(this._btnSave, "_btnSave");
            this._btnSave.BackColor = System.Drawing.Color.White;
            this._btnSave.ForeColor = System.Drawing.Color.White;
            this._btnSave.Icon = null;
            this._btnSave.IconLocation = new Point(0, 0);
            this._btnSave.IconSize = new Size(0, 0);
            this._btnSave.InActive = false;
            this._btnSave.Name = "_btnSave";
            this._btnSave.Selected = false;
            this._btnSave.TextVerticalCentered = true;
            this._btnSave.TransparentColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this._btnSave.XRiteFontSize = EFontSize.Size5;
            this._btnSave.XRiteFontStyle = EFontStyle.Italic;
            this._btnSave.XRiteFontType = EFontType.Regular;
            // 
            // _brandOwnerFilteredBtn
            // 
            resources.ApplyResources(this._brandOwnerFilteredBtn, "_brandOwnerFilteredBtn");
            this._brandOwnerFilteredBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._brandOwnerFilteredBtn.BackGroundImageSelected = null;
            this._brandOwnerFilteredBtn.BackGroundImageUnSelected = null;
            this._brandOwnerFilteredBtn.IsChecked = false;
            this._brandOwnerFilteredBtn.IsEnabled = true;
            this._brandOwnerFilteredBtn.Name = "_brandOwnerFilteredBtn";
            this._brandOwnerFilteredBtn.Selected = false;
            // 
            // _substrateFilteredBtn
            // 
            resources.ApplyResources(this._substrateFilteredBtn, "_substrateFilteredBtn");
            this._substrateFilteredBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._substrateFilteredBtn.BackGroundImageSelected = null;
            this._substrateFilteredBtn.BackGroundImageUnSelected = null;
            this._substrateFilteredBtn.IsChecked = false;
            this._substrateFilteredBtn.IsEnabled = true;
            this._substrateFilteredBtn.Name = "_substrateFilteredBtn";
            this._substrateFilteredBtn.Selected = false;
            // 
            // _finishFilteredBtn
            // 
            resources.ApplyResources(this._finishFilteredBtn, "_finishFilteredBtn");
            this._finishFilteredBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._finishFilteredBtn.BackGroundImageSelected = null;
            this._finishFilteredBtn.BackGroundImageUnSelected = null;
            this._finishFilteredBtn.IsChecked = false;
            this._finishFilteredBtn.IsEnabled = true;
            this._finishFilteredBtn.Name = "_finishFilteredBtn";
            this._finishFilteredBtn.Selected = false;
            // 
            // _printProcessFilteredBtn
            // 
            resources.ApplyResources(this._printProcessFilteredBtn, "_printProcessFilteredBtn");
            this._printProcessFilteredBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._printProcessFilteredBtn.BackGroundImageSelected = null;
            this._printProcessFilteredBtn.BackGroundImageUnSelected = null;
            this._printProcessFilteredBtn.IsChecked = false;
            this._printProcessFilteredBtn.IsEnabled = true;
            this._printProcessFilteredBtn.Name = "_printProcessFilteredBtn";
            this._printProcessFilteredBtn.Selected = false;
            // 
            // _workflowFilteredBtn
            // 
            resources.ApplyResources(this._workflowFilteredBtn, "_workflowFilteredBtn");
            this._workflowFilteredBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._workflowFilteredBtn.BackGroundImageSelected = null;
            this._workflowFilteredBtn.BackGroundImageUnSelected = null;
            this._workflowFilteredBtn.IsChecked = false;
            this._workflowFilteredBtn.IsEnabled = true;
            this._workflowFilteredBtn.Name = "_workflowFilteredBtn";
            this._workflowFilteredBtn.Selected = false;
            // 
            // _lblFilterInstructions
            // 
            resources.ApplyResources(this._lblFilterInstructions, "_lblFilterInstructions");
            this._lblFilterInstructions.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(196)))), ((int)(((byte)(204)))), ((int)(((byte)(210)))));
            this._lblFilterInstructions.BorderColor = System.Drawing.Color.Red;
            this._lblFilterInstructions.CausesValidation = false;
            this._lblFilterInstructions.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this._lblFilterInstructions.Name = "_lblFilterInstructions";
            this._lblFilterInstructions.PaintBorder = false;
            this._lblFilterInstructions.XRiteFontSize = XRite.UI.EFontSize.Size8;
            this._lblFilterInstructions.XRiteFontType = XRite.UI.EFontType.Regular;
            // 
            // DlgPLPaletteChooser
            // 
            this.CenterPanelVisible = true;
            resources.ApplyResources(this, "$this");
            this.CloseVisible = true;
            this.Controls.Add(this._lblFilterInstructions);
            this.Controls.Add(this._workflowFilteredBtn);
            this.Controls.Add(this._printProcessFilteredBtn);
            this.Controls.Add(this._finishFilteredBtn);
            this.Controls.Add(this._substrateFilteredBtn);
            this.Controls.Add(this._brandOwnerFilteredBtn);
            this.Controls.Add(this._btnSave);
            this.Controls.Add(this._lblWorkflow);
            this.Controls.Add(this._workflowFilterBtn);
            this.Controls.Add(this._lblPrintProcess);
            this.Controls.Add(this._printProcessFilterBtn);
            this.Controls.Add(this._lblFinish);
            this.Controls.Add(this._finishFilterBtn);
            this.Controls.Add(this._lblSubstrate);
            this.Controls.Add(this._substrateFilterBtn);
            this.Controls.Add(this._lblBrandOwner);
            this.Controls.Add(this._brandOwnerFilterBtn);
            this.Controls.Add(this._lbxPLPalettes);
            this.Controls.Add(this._lblInstructions);
            this.Name = "DlgPLPaletteChooser";
            this.Controls.SetChildIndex(this._lblInstructions, 0);
            this.Controls.SetChildIndex(this._lbxPLPalettes, 0);
            this.Controls.SetChildIndex(this._brandOwnerFilterBtn, 0);
            this.Controls.SetChildIndex(this._lblBrandOwner, 0);
            this.Controls.SetChildIndex(this._substrateFilterBtn, 0);
            this.Controls.SetChildIndex(this._lblSubstrate, 0);
            this.Controls.SetChildIndex(this._finishFilterBtn, 0);
            this.Controls.SetChildIndex(this._lblFinish, 0);
            this.Controls.SetChildIndex(this._printProcessFilterBtn, 0);
            this.Controls.SetChildIndex(this._lblPrintProcess, 0);
            this.Controls.SetChildIndex(this._workflowFilterBtn, 0);
            this.Controls.SetChildIndex(this._lblWorkflow, 0);
            this.Controls.SetChildIndex(this._btnSave, 0);
            this.Controls.SetChildIndex(this._brandOwnerFilteredBtn, 0);
            this.Controls.SetChildIndex(this._substrateFilteredBtn, 0);
            this.Controls.SetChildIndex(this._finishFilteredBtn, 0);
            this.Controls.SetChildIndex(this._printProcessFilteredBtn, 0);
            this.Controls.SetChildIndex(this._workflowFilteredBtn, 0);
            this.Controls.SetChildIndex(this._lblFilterInstructions, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
      }

      #endregion Windows Form Designer generated code

      /// <summary>
      /// The text properties are write-only, so the view just receives strings and keeps no copy to
      /// read back.
      /// </summary>
      public string Label
      {
         set => _lbxPLPalettes.ListBoxTitle = value;
      }

      public string Instructions
      {
         set => _lblInstructions.Text = value;
      }

      public string Title
      {
         set => TitleText = value;
      }

      public string BrandOwnerLabel
      {
         set => _lblBrandOwner.Text = value;
      }

      public string SubstrateLabel
      {
         set => _lblSubstrate.Text = value;
      }

      public string FinishLabel
      {
         set => _lblFinish.Text = value;
      }

      public string PrintProcessLabel
      {
         set => _lblPrintProcess.Text = value;
      }

      public string WorkflowLabel
      {
         set => _lblWorkflow.Text = value;
      }

      /// <summary>
      /// Rebuilds the whole list from scratch on each call, passing the work to
      /// SynchronizedInvokeHelper.ExecuteOnCreateThread together with this form. An empty input
      /// list leaves the list box empty.
      /// </summary>
      public void SetPLPalettes(IList<IPLPalette> plPalettes) => SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
                                                                                                                     {
                                                                                                                        ClearPLPalettes();

                                                                                                                        foreach (IPLPalette plPalette in plPalettes)
                                                                                                                        {
                                                                                                                           // The display text is the name, plus the condition
                                                                                                                           // code in parentheses when ShouldUseFQName is true.
                                                                                                                           // For example, name "Coated" and code "X1" give
                                                                                                                           // "Coated (X1)"; with the flag false the text is
                                                                                                                           // just "Coated".
                                                                                                                           var listBoxItem = new ListBoxItem(plPalette.Name + (plPalette.ShouldUseFQName ? " (" + plPalette.DSConditionCode + ")" : string.Empty));
                                                                                                                           // Dictionary.Add throws on a repeated ID. That would
                                                                                                                           // stop the loop with the list and map holding only
                                                                                                                           // the palettes added so far.
                                                                                                                           _palettes.Add(plPalette.ID.ToString(), listBoxItem);
                                                                                                                           _lbxPLPalettes.AddItem(listBoxItem);
                                                                                                                        }
                                                                                                                     }));

      /// <summary>
      /// Shows the keyboard modally with this form as owner, then returns whatever value the
      /// keyboard holds once its dialog closes. It is virtual, so it can be overridden.
      /// </summary>
      public virtual string PopupVirtualKeyboard(string strTitle, string strDefaultValue)
      {
         var kb = new VirtualKeyboardFactory().CreateVirtualKeyboard();
         kb.SetTitle(strTitle);
         kb.SetValue(strDefaultValue);
         kb.ShowDialog(this);
         return kb.GetValue();
      }

      /// <summary>
      /// A null list is ignored and leaves the current selection as it is. An empty list deselects
      /// every palette, and IDs with no matching list item are skipped.
      /// </summary>
      public void SetSelectedPLPalettes(IList<string> subscriptions)
      {
         if (subscriptions != null)
         {
            SynchronizedInvokeHelper.ExecuteOnCreateThread(this, new MethodInvoker(delegate
                                                                 {
                                                                    foreach (KeyValuePair<string, ListBoxItem> item in _palettes)
                                                                    {
                                                                       // Every item is reset first, so palettes that were
                                                                       // selected before but are missing from the new list
                                                                       // end up deselected.
                                                                       item.Value.Selected = false;
                                                                       if (subscriptions.Contains(item.Key))
                                                                       {
                                                                          // This indexer returns the same object as
                                                                          // item.Value, so setting the flag here marks the
                                                                          // item being visited.
                                                                          _palettes[item.Key].Selected = true;
                                                                       }
                                                                    }

                                                                    // Refresh is called once, after all Selected flags
                                                                    // have changed, rather than once per item.
                                                                    _lbxPLPalettes.Refresh();
                                                                 }));
         }
      }

      /// <summary>
      /// Enables and checks the filter checkbox, then shows the value's ToString text on the
      /// button. A null argument throws at the ToString call, after the checkbox has already
      /// changed. The other four Set methods follow the same steps.
      /// </summary>
      public void SetBrandOwnerFilter(IBrandOwner brandOwner)
      {
         _brandOwnerFilteredBtn.Enabled = true;
         _brandOwnerFilteredBtn.IsChecked = true;
         _brandOwnerFilterBtn.Text = brandOwner.ToString();
         _brandOwnerFilterBtn.Refresh();
      }

      /// <summary>
      /// The reverse of SetBrandOwnerFilter: it unchecks, then disables the checkbox and blanks the
      /// button text. The other four Clear methods follow the same steps.
      /// </summary>
      public void ClearBrandOwnerFilter()
      {
         _brandOwnerFilteredBtn.IsChecked = false;
         _brandOwnerFilteredBtn.Enabled = false;
         _brandOwnerFilterBtn.Text = string.Empty;
         _brandOwnerFilterBtn.Refresh();
      }

      public void SetSubstrateFilter(ISubstrate substrate)
      {
         _substrateFilteredBtn.Enabled = true;
         _substrateFilteredBtn.IsChecked = true;
         _substrateFilterBtn.Text = substrate.ToString();
         _substrateFilterBtn.Refresh();
      }

      public void ClearSubstrateFilter()
      {
         _substrateFilteredBtn.IsChecked = false;
         _substrateFilteredBtn.Enabled = false;
         _substrateFilterBtn.Text = string.Empty;
         _substrateFilterBtn.Refresh();
      }

      public void SetFinishFilter(IFinish finish)
      {
         _finishFilteredBtn.Enabled = true;
         _finishFilteredBtn.IsChecked = true;
         _finishFilterBtn.Text = finish.ToString();
         _finishFilterBtn.Refresh();
      }

      public void ClearFinishFilter()
      {
         _finishFilteredBtn.IsChecked = false;
         _finishFilteredBtn.Enabled = false;
         _finishFilterBtn.Text = string.Empty;
         _finishFilterBtn.Refresh();
      }

      public void SetPrintProcessFilter(IPrintingCondition printProcess)
      {
         _printProcessFilteredBtn.Enabled = true;
         _printProcessFilteredBtn.IsChecked = true;
         _printProcessFilterBtn.Text = printProcess.ToString();
         _printProcessFilterBtn.Refresh();
      }

      public void ClearPrintProcessFilter()
      {
         _printProcessFilteredBtn.IsChecked = false;
         _printProcessFilteredBtn.Enabled = false;
         _printProcessFilterBtn.Text = string.Empty;
         _printProcessFilterBtn.Refresh();
      }

      public void SetWorkflowFilter(IWorkflow workflow)
      {
         _workflowFilteredBtn.Enabled = true;
         _workflowFilteredBtn.IsChecked = true;
         _workflowFilterBtn.Text = workflow.ToString();
         _workflowFilterBtn.Refresh();
      }

      public void ClearWorkflowFilter()
      {
         _workflowFilteredBtn.IsChecked = false;
         _workflowFilteredBtn.Enabled = false;
         _workflowFilterBtn.Text = string.Empty;
         _workflowFilterBtn.Refresh();
      }

      /// <summary>
      /// The Selected flag is cleared only after every SaveButtonClicked handler has returned.
      /// </summary>
      private void OnSaveButtonClicked(object sender, EventArgs e)
      {
         SaveButtonClicked?.Invoke();
         _btnSave.Selected = false;
      }

      /// <summary>
      /// The list box and the map are always cleared together, keeping the ID-to-item lookup in
      /// step with what is displayed. It is called only from SetPLPalettes.
      /// </summary>
      private void ClearPLPalettes()
      {
         _lbxPLPalettes.ClearItems();
         _palettes.Clear();
      }

      /// <summary>
      /// These handlers only forward to the public events. The null-conditional invoke makes a
      /// missing subscriber a no-op.
      /// </summary>
      private void OnBrandOwnerFilterClicked(object sender, EventArgs e) => BrandOwnerFilterClicked?.Invoke();

      private void OnBrandOwnerFilteredCheckedChanged(bool checkedValue) => BrandOwnerFilteredCheckedChanged?.Invoke(checkedValue);

      private void OnSubstrateFilterClicked(object sender, EventArgs e) => SubstrateFilterClicked?.Invoke();

      private void OnSubstrateFilteredCheckedChanged(bool checkedValue) => SubstrateFilteredCheckedChanged?.Invoke(checkedValue);

      private void OnFinishFilterClicked(object sender, EventArgs e) => FinishFilterClicked?.Invoke();

      private void OnFinishFilteredCheckedChanged(bool checkedValue) => FinishFilteredCheckedChanged?.Invoke(checkedValue);

      private void OnPrintProcessFilterClicked(object sender, EventArgs e) => PrintProcessFilterClicked?.Invoke();

      private void OnPrintProcessFilteredCheckedChanged(bool checkedValue) => PrintProcessFilteredCheckedChanged?.Invoke(checkedValue);

      private void OnWorkflowFilterClicked(object sender, EventArgs e) => WorkflowFilterClicked?.Invoke();

      private void OnWorkflowFilteredCheckedChanged(bool checkedValue) => WorkflowFilteredCheckedChanged?.Invoke(checkedValue);

      private void OnLoadView(object sender, EventArgs e) => EOnLoadView?.Invoke();

      private void OnPaletteClicked(ListBoxItem obj)
      {
         // The clicked item is matched back to its palette ID by reference, so entries that share
         // a display name stay apart.
         List<string> keys = _palettes.Where(x => x.Value == obj).Select(x => x.Key).ToList();
         // An item that is not in the map, for instance after the list was rebuilt, raises neither
         // event.
         if (keys.Any())
         {
            // Selected is read as it stands when the click reaches this handler. True raises
            // PaletteSelected and false raises PaletteDeselected, each with the first matching
            // key.
            if (obj.Selected)
            {
               PaletteSelected?.Invoke(keys.First());
            }
            else
            {
               PaletteDeselected?.Invoke(keys.First());
            }
         }
      }

      /// <summary>
      /// The explicit interface members forward straight to the inherited Form members, so the
      /// interface and the form share the same dialog state.
      /// </summary>
      DialogResult IPLPaletteChooserView.ShowDialog() => ShowDialog();

      DialogResult IPLPaletteChooserView.DialogResult { set => DialogResult = value; get => DialogResult; }

      void IPLPaletteChooserView.Close() => Close();

      #endregion Methods
   }
}
