/*
 * Options page for editor outlining and syntax settings. LoadToControls opens the "Language"
 * option group for editing and copies four booleans into the check boxes. ApplyChanges writes them
 * back and finishes the group with commit, while DiscardChanges finishes it without. Both rely on
 * the group opened by LoadToControls, so loading must come first.
 */
namespace Devart.SytaTor
{
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Timers;
	using System.Windows.Forms;
	using Devart.Shell;
	using Devart.Shell.Common;
	using Devart.Shell.Controls;
	using Devart.SytaTor.CommonServices;
	using DevExpress.XtraEditors;
	public class TextEditorAdvancedOptions : BaseOptionsControl
	{
		#region Constructors
		
		public TextEditorAdvancedOptions()
		{
			InitializeComponent();
			
			InitializeStrings();
			
			// Under Visual Studio the two outlining boxes are disabled, and LoadToControls does
			// not fill them.
			if (ServiceManager.Shell.IdeType == IdeType.VisualStudio)
			{
				cbOuliningOnOpen.Enabled = cbCollapseRegionsOnOpen.Enabled = false;
			}
		}
		
		#endregion

		#region Overrides

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		public override string HelpKeyword
		{
			get
			{
				return CommonHelpKeywords.OptionsTextEditorAdvanced;
			}
		}

		public override void LoadToControls()
		{
			optionGroup = ServiceManager.Options.StartEditGroup("Language");
			if (ServiceManager.Shell.IdeType != IdeType.VisualStudio)
			{
				// These are unboxing casts, so each stored value must be a boolean.
				cbOuliningOnOpen.Checked = (bool)optionGroup.GetValue("OutliningOnFileOpen");
				cbCollapseRegionsOnOpen.Checked = (bool)optionGroup.GetValue("CollapseRegions");
			}
			cbHighlightSelects.Checked = (bool)optionGroup.GetValue("HighlightSelects");
			cbUnderlineSyntaxErrors.Checked = (bool)optionGroup.GetValue("UnderlineSyntaxErrors");
		}

		public override void ApplyChanges()
		{
			// All four values are written, so under Visual Studio the outlining settings take the
			// boxes' designer state, which is unchecked.
			optionGroup.SetValue("OutliningOnFileOpen", cbOuliningOnOpen.Checked);
			optionGroup.SetValue("CollapseRegions", cbCollapseRegionsOnOpen.Checked);
			optionGroup.SetValue("HighlightSelects", cbHighlightSelects.Checked);
			optionGroup.SetValue("UnderlineSyntaxErrors", cbUnderlineSyntaxErrors.Checked);

			// Passing true commits the edit that LoadToControls started.
			ServiceManager.Options.FinishEditGroup("Language", true);
		}

		public override void DiscardChanges()
		{
			base.DiscardChanges();

			// Passing false closes the edit without keeping the control values.
			ServiceManager.Options.FinishEditGroup("Language", false);
		}
		#endregion
		
		private IContainer components;
		private LabelControl lbOutlining;
		private CheckEdit cbOuliningOnOpen;
		private CheckEdit cbCollapseRegionsOnOpen;
		private LabelControl lbSyntax;
		private CheckEdit cbHighlightSelects;
		private CheckEdit cbUnderlineSyntaxErrors;
		/// <summary>
		/// This stays null until LoadToControls sets it, and ApplyChanges needs it.
		/// </summary>
		private IOptionGroup optionGroup;

		private void InitializeComponent()
		{
			this.lbOutlining = new DevExpress.XtraEditors.LabelControl();
			this.cbOuliningOnOpen = new DevExpress.XtraEditors.CheckEdit();
			this.cbCollapseRegionsOnOpen = new DevExpress.XtraEditors.CheckEdit();
			this.lbSyntax = new DevExpress.XtraEditors.LabelControl();
			this.cbHighlightSelects = new DevExpress.XtraEditors.CheckEdit();
			this.cbUnderlineSyntaxErrors = new DevExpress.XtraEditors.CheckEdit();
			this.tableLayoutPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbOutlining
			// 
			this.lbOutlining.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lbOutlining.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lbOutlining.LineVisible = true;
			this.lbOutlining.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
			this.lbOutlining.Margin = new System.Windows.Forms.Padding(0, 0, 0, 8);
			this.lbOutlining.Name = "lbOutlining";
			this.lbOutlining.Text = "Outlinin&g";
			// 
			// cbOuliningOnOpen
			// 
			this.cbOuliningOnOpen.Name = "cbOuliningOnOpen";
			this.cbOuliningOnOpen.Margin = new System.Windows.Forms.Padding(8, 0, 0, 2);
			this.cbOuliningOnOpen.Properties.AutoWidth = true;
			this.cbOuliningOnOpen.TabIndex = 1;
			this.cbOuliningOnOpen.Text = "&Enter outlining mode when files open";
			// 
			// cbCollapseRegionsOnOpen
			// 
			this.cbCollapseRegionsOnOpen.Name = "cbCollapseRegionsOnOpen";
			this.cbCollapseRegionsOnOpen.Margin = new System.Windows.Forms.Padding(8, 2, 0, 2);
			this.cbCollapseRegionsOnOpen.Properties.AutoWidth = true;
			this.cbCollapseRegionsOnOpen.TabIndex = 2;
			this.cbCollapseRegionsOnOpen.Text = "Collapse --region &blocks when files open";
			// 
			// lbSyntax
			// 
			this.lbSyntax.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lbSyntax.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this.lbSyntax.LineVisible = true;
			this.lbSyntax.LineLocation = DevExpress.XtraEditors.LineLocation.Bottom;
			this.lbSyntax.Margin = new System.Windows.Forms.Padding(0, 8, 0, 8);
			this.lbSyntax.Name = "lbSyntax";
			this.lbSyntax.Text = "Syntax highlighting";
			// 
			// cbHighlightSelects
			// 
			this.cbHighlightSelects.Checked = true;
			this.cbHighlightSelects.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbHighlightSelects.Name = "cbHighlightSelects";
			this.cbHighlightSelects.Margin = new System.Windows.Forms.Padding(8, 0, 0, 2);
			this.cbHighlightSelects.Properties.AutoWidth = true;
			this.cbHighlightSelects.TabIndex = 3;
			this.cbHighlightSelects.Text = "&Highlight SELECT statements";
			// 
			// cbUnderlineSyntaxErrors
			// 
			this.cbUnderlineSyntaxErrors.Checked = true;
			this.cbUnderlineSyntaxErrors.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbUnderlineSyntaxErrors.Name = "cbUnderlineSyntaxErrors";
			this.cbUnderlineSyntaxErrors.Margin = new System.Windows.Forms.Padding(8, 2, 0, 2);
			this.cbUnderlineSyntaxErrors.Properties.AutoWidth = true;
			this.cbUnderlineSyntaxErrors.TabIndex = 4;
			this.cbUnderlineSyntaxErrors.Text = "&Underline errors in the editor";

			//
			// tableLayoutPanel
			//
			this.tableLayoutPanel.ColumnCount = 1;
			this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
			this.tableLayoutPanel.Controls.Add(this.lbOutlining, 0, 0);
			this.tableLayoutPanel.Controls.Add(this.cbOuliningOnOpen, 0, 1);
			this.tableLayoutPanel.Controls.Add(this.cbCollapseRegionsOnOpen, 0, 2);
			this.tableLayoutPanel.Controls.Add(this.lbSyntax, 0, 3);
			this.tableLayoutPanel.Controls.Add(this.cbHighlightSelects, 0, 4);
			this.tableLayoutPanel.Controls.Add(this.cbUnderlineSyntaxErrors, 0, 5);
			this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
			this.tableLayoutPanel.Padding = new System.Windows.Forms.Padding(8, 0, 0, 8);
			this.tableLayoutPanel.RowCount = 9;
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 28F));
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());
			this.tableLayoutPanel.RowStyles.Add(new RowStyle());

			// 
			// TextEditorAdvancedOptions
			// 
			this.Controls.Add(this.tableLayoutPanel);

			this.Name = "TextEditorAdvancedOptions";
			this.Size = new System.Drawing.Size(296, 279);
			this.tableLayoutPanel.ResumeLayout(false);
			this.tableLayoutPanel.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		/// <summary>
		/// Resource strings replace the designer texts, so the labels set in InitializeComponent
		/// are overwritten here.
		/// </summary>
		private void InitializeStrings()
		{
			lbOutlining.Text = CommonServicesRes.TextEditorAdvancedOptions_lbOutlining_Text;
			cbUnderlineSyntaxErrors.Text = CommonServicesRes.TextEditorAdvancedOptions_cbUnderlineSyntaxErrors_Text;
			lbSyntax.Text = CommonServicesRes.TextEditorAdvancedOptions_lbSyntax_Text;
			cbHighlightSelects.Text = CommonServicesRes.TextEditorAdvancedOptions_cbHighlightSelects_Text;
			cbOuliningOnOpen.Text = CommonServicesRes.TextEditorAdvancedOptions_cbOuliningOnOpen_Text;
			cbCollapseRegionsOnOpen.Text = CommonServicesRes.TextEditorAdvancedOptions_cbCollapseRegionsOnOpen_Text;
		}

		/// <summary>
		/// The labels pair by index with the byte counts below. For example, index 1 "1 MB" is 1024
		/// * 1024 = 1048576, and "Unlimited" pairs with -1.
		/// </summary>
		private string[] textFileSize = new string[] {"512 kB", "1 MB", "5 MB", "10 MB", "50 MB", "Unlimited"};
		private int[] numberFileSize = new int[] {512 * 1024, 1024 * 1024, 5 * 1024 * 1024, 10 * 1024 * 1024, 50 * 1024 * 1024, -1};
	}
}
