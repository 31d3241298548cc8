/*
 * Shows and edits the Extract Method refactoring settings as a CodeRush options page. On
 * PreparePage it loads ExtractMethodOptions from the supplied storage and copies them into the
 * controls. On CommitChanges it builds a new ExtractMethodOptions from the controls and saves it.
 * RestoreDefaults copies ExtractMethodOptions.Default into the controls without saving. Enable
 * helpers grey out dependent controls while their parent checkbox is off. The static LoadOptions
 * lets other code read the saved settings without creating the page.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.CodeRush.Common;
using DevExpress.CodeRush.Core;
using DevExpress.DXCore.Controls.XtraEditors;
using DevExpress.DXCore.Controls.XtraEditors.Controls;
using DevExpress.DXCore.Controls.XtraEditors.Repository;
using DevExpress.DXCore.Controls.Utils;

namespace Refactor_Extractions
{
    /// <summary>
    /// The page's category and page name come from the same static methods that Storage uses, so
    /// the page and the static LoadOptions read one storage location.
    /// </summary>
    public class OptExtractMethod : DevExpress.CodeRush.Core.OptionsPage
    {
        private System.ComponentModel.Container components;
        private CheckEdit chkOneOutParam;
        private CheckEdit chkMoreThanOneOutParam;
        /// <summary>
        /// The four return-parameter radios share RadioGroupIndex 2, so at most one is checked;
        /// GetReturnParamOptions maps the checked one to a ReturnParam value.
        /// </summary>
        private CheckEdit rbFirstAssignOutParam;
        private CheckEdit rbLastAssignOutParam;
        private CheckEdit rbFirstOutParam;
        private CheckEdit rbLastOutParam;
        private CheckEdit chkAllowReturns;
        private ButtonEdit edReturnFlag;
        private LabelControl lblReturnFlag;
        private LabelControl lblInsertCode;
        /// <summary>
        /// rbBefore, rbAfter and rbUsePicker share RadioGroupIndex 0 and map to the three
        /// InsertCode values.
        /// </summary>
        private CheckEdit rbBefore;
        private CheckEdit rbAfter;
        private CheckEdit rbUsePicker;
        private LabelControl lblMaxNameLength;
        private SpinEdit nudMaxNameLength;
        private LabelControl label1;
        private LabelControl lblNewLine;
        /// <summary>
        /// The items are the strings None, Before, After and BeforeAndAfter, which must match
        /// InsertNewLine member names for both transfer directions to work.
        /// </summary>
        private ComboBoxEdit cmbNewLine;
        private LabelControl lblA;
        private LabelControl lblB;
        private LabelControl lblC;
        private LabelControl lblGenFunc;
        private LabelControl lblOut;
        private LabelControl label2;
        private LabelControl lblSelectTheOutParamToReturn;
        private CheckEdit chkIsStatic;
        private CheckEdit chkSmartPaste;

        public OptExtractMethod()
            : base()
        {
            InitializeComponent();
        }

        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// Category and PageName return these same values, so the page and the static Storage
        /// property stay in step.
        /// </summary>
        public static string GetCategory()
        {
            return @"Editor\Refactoring";
        }
        public static string GetPageName()
        {
            return "Extract Method";
        }

        /// <summary>
        /// LoadOptions disposes the storage it receives through a using block.
        /// </summary>
        public static DecoupledStorage Storage
        {
            get { return CodeRush.Options.GetStorage(GetCategory(), GetPageName()); }
        }

        public override string Category
        {
            get
            {
                return GetCategory();
            }
        }

        public override string PageName
        {
            get
            {
                return GetPageName();
            }
        }

        /// <summary>
        /// Also sets the values shown before PreparePage runs: picker insertion, last-assigned out
        /// parameter, "shouldReturn", and a name length of 2 within 1 to 255.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptExtractMethod));
            this.chkOneOutParam = new CheckEdit();
            this.chkMoreThanOneOutParam = new CheckEdit();
            this.rbFirstAssignOutParam = new CheckEdit();
            this.rbLastAssignOutParam = new CheckEdit();
            this.rbFirstOutParam = new CheckEdit();
            this.rbLastOutParam = new CheckEdit();
            this.chkAllowReturns = new CheckEdit();
            this.edReturnFlag = new ButtonEdit();
            this.lblReturnFlag = new LabelControl();
            this.chkSmartPaste = new CheckEdit();
            this.lblInsertCode = new LabelControl();
            this.rbBefore = new CheckEdit();
            this.rbAfter = new CheckEdit();
            this.rbUsePicker = new CheckEdit();
            this.lblMaxNameLength = new LabelControl();
            this.nudMaxNameLength = new SpinEdit();
            this.label1 = new LabelControl();
            this.lblNewLine = new LabelControl();
            this.cmbNewLine = new ComboBoxEdit();
            this.lblA = new LabelControl();
            this.lblB = new LabelControl();
            this.lblC = new LabelControl();
            this.lblGenFunc = new LabelControl();
            this.lblOut = new LabelControl();
            this.label2 = new LabelControl();
            this.lblSelectTheOutParamToReturn = new LabelControl();
            this.chkIsStatic = new CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.chkOneOutParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMoreThanOneOutParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFirstAssignOutParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbLastAssignOutParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFirstOutParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbLastOutParam.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowReturns.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edReturnFlag.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSmartPaste.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbBefore.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbAfter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbUsePicker.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxNameLength.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNewLine.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsStatic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // chkOneOutParam
            // 
            this.chkOneOutParam.Location = new System.Drawing.Point(18, 228);
            this.chkOneOutParam.Name = "chkOneOutParam";
            this.chkOneOutParam.Properties.Caption = "When the extraction requires only one \"out\" parameter.";
            this.chkOneOutParam.Size = new System.Drawing.Size(452, 18);
            this.chkOneOutParam.TabIndex = 10;
            this.chkOneOutParam.TabStop = false;
            // 
            // chkMoreThanOneOutParam
            // 
            this.chkMoreThanOneOutParam.EditValue = true;
            this.chkMoreThanOneOutParam.Location = new System.Drawing.Point(18, 248);
            this.chkMoreThanOneOutParam.Name = "chkMoreThanOneOutParam";
            this.chkMoreThanOneOutParam.Properties.Caption = "When the extraction requires more than one \"out\" parameter.";
            this.chkMoreThanOneOutParam.Size = new System.Drawing.Size(452, 18);
            this.chkMoreThanOneOutParam.TabIndex = 11;
            this.chkMoreThanOneOutParam.CheckedChanged += new System.EventHandler(this.chkMoreThanOneOutParam_CheckedChanged);
            // 
            // rbFirstAssignOutParam
            // 
            this.rbFirstAssignOutParam.Location = new System.Drawing.Point(27, 284);
            this.rbFirstAssignOutParam.Name = "rbFirstAssignOutParam";
            this.rbFirstAssignOutParam.Properties.Caption = "The first out parameter receiving an assignment.";
            this.rbFirstAssignOutParam.Properties.CheckStyle = DevExpress.DXCore.Controls.XtraEditors.Controls.CheckStyles.Radio;
            this.rbFirstAssignOutParam.Properties.RadioGroupIndex = 2;
            this.rbFirstAssignOutParam.Size = new System.Drawing.Size(326, 18);
            this.rbFirstAssignOutParam.TabIndex = 13;
            this.rbFirstAssignOutParam.TabStop = false;
            // 
            // rbLastAssignOutParam
            // 
            this.rbLastAssignOutParam.EditValue = true;
            this.rbLastAssignOutParam.Location = new System.Drawing.Point(27, 304);
            this.rbLastAssignOutParam.Name = "rbLastAssignOutParam";
            this.rbLastAssignOutParam.Properties.Caption = "The last out parameter receiving an assignment.";
            this.rbLastAssignOutParam.Properties.CheckStyle = DevExpress.DXCore.Controls.XtraEditors.Controls.CheckStyles.Radio;
            this.rbLastAssignOutParam.Properties.RadioGroupIndex = 2;
            this.rbLastAssignOutParam.Size = new System.Drawing.Size(328, 18);
            this.rbLastAssignOutParam.TabIndex = 14;
            // 
            // rbFirstOutParam
            // 
            this.rbFirstOutParam.Location = new System.Drawing.Point(27, 324);
            this.rbFirstOutParam.Name = "rbFirstOutParam";
            this.rbFirstOutParam.Properties.Caption = "The first out parameter declared.";
            this.rbFirstOutParam.Properties.CheckStyle = DevExpress.DXCore.Controls.XtraEditors.Controls.CheckStyles.Radio;
            this.rbFirstOutParam.Properties.RadioGroupIndex = 2;
            this.rbFirstOutParam.Size = new System.Drawing.Size(326, 18);
            this.rbFirstOutParam.TabIndex = 15;
            this.rbFirstOutParam.TabStop = false;
            // 
            // rbLastOutParam
            // 
            this.rbLastOutParam.Location = new System.Drawing.Point(27, 344);
            this.rbLastOutParam.Name = "rbLastOutParam";
            this.rbLastOutParam.Properties.Caption = "The last out parameter declared.";
            this.rbLastOutParam.Properties.CheckStyle = DevExpress.DXCore.Controls.XtraEditors.Controls.CheckStyles.Radio;
            this.rbLastOutParam.Properties.RadioGroupIndex = 2;
            this.rbLastOutParam.Size = new System.Drawing.Size(320, 18);
            this.rbLastOutParam.TabIndex = 16;
            this.rbLastOutParam.TabStop = false;
            // 
            // chkAllowReturns
            // 
            this.chkAllowReturns.Location = new System.Drawing.Point(8, 412);
            this.chkAllowReturns.Name = "chkAllowReturns";
            this.chkAllowReturns.Properties.Caption = "Extract method should be available even when the selection contains return stateme" +
    "nts.";
            this.chkAllowReturns.Size = new System.Drawing.Size(633, 18);
            this.chkAllowReturns.TabIndex = 22;
            this.chkAllowReturns.CheckedChanged += new System.EventHandler(this.chkAllowReturns_CheckedChanged);
            // 
            // edReturnFlag
            // 
            this.edReturnFlag.EditValue = "shouldReturn";
            this.edReturnFlag.Location = new System.Drawing.Point(286, 432);
            this.edReturnFlag.Name = "edReturnFlag";
            this.edReturnFlag.Size = new System.Drawing.Size(140, 20);
            this.edReturnFlag.TabIndex = 24;
            // 
            // lblReturnFlag
            // 
            this.lblReturnFlag.Location = new System.Drawing.Point(28, 432);
            this.lblReturnFlag.Name = "lblReturnFlag";
            this.lblReturnFlag.Size = new System.Drawing.Size(207, 13);
            this.lblReturnFlag.TabIndex = 23;
            this.lblReturnFlag.Text = "Name of variable to hold Return flag value:";
            // 
            // chkSmartPaste
            // 
            this.chkSmartPaste.Location = new System.Drawing.Point(8, 456);
            this.chkSmartPaste.Name = "chkSmartPaste";
            this.chkSmartPaste.Properties.Caption = "Enable Extract Method Smart Paste.";
            this.chkSmartPaste.Size = new System.Drawing.Size(242, 18);
            this.chkSmartPaste.TabIndex = 25;
            this.chkSmartPaste.CheckedChanged += new System.EventHandler(this.chkSmartPaste_CheckedChanged);
            // 
            // lblInsertCode
            // 
            this.lblInsertCode.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblInsertCode.Appearance.Options.UseFont = true;
            this.lblInsertCode.Location = new System.Drawing.Point(8, 4);
            this.lblInsertCode.Name = "lblInsertCode";
            this.lblInsertCode.Size = new System.Drawing.Size(114, 13);
            this.lblInsertCode.TabIndex = 0;
            this.lblInsertCode.Text = "Insert new methods:";
            // 
            // rbBefore
            // 
            this.rbBefore.Location = new System.Drawing.Point(24, 24);
            this.rbBefore.Name = "rbBefore";
            this.rbBefore.Properties.Caption = "Above the source method or property.";
            this.rbBefore.Properties.CheckStyle = DevExpress.DXCore.Controls.XtraEditors.Controls.CheckStyles.Radio;
            this.rbBefore.Properties.RadioGroupIndex = 0;
            this.rbBefore.Size = new System.Drawing.Size(340, 18);
            this.rbBefore.TabIndex = 1;
            this.rbBefore.TabStop = false;
            // 
            // rbAfter
            // 
            this.rbAfter.Location = new System.Drawing.Point(24, 43);
            this.rbAfter.Name = "rbAfter";
            this.rbAfter.Properties.Caption = "Below the source method or property.";
            this.rbAfter.Properties.CheckStyle = DevExpress.DXCore.Controls.XtraEditors.Controls.CheckStyles.Radio;
            this.rbAfter.Properties.RadioGroupIndex = 0;
            this.rbAfter.Size = new System.Drawing.Size(344, 18);
            this.rbAfter.TabIndex = 2;
            this.rbAfter.TabStop = false;
            // 
            // rbUsePicker
            // 
            this.rbUsePicker.EditValue = true;
            this.rbUsePicker.Location = new System.Drawing.Point(24, 62);
            this.rbUsePicker.Name = "rbUsePicker";
            this.rbUsePicker.Properties.Caption = "At the location I choose with the target picker.";
            this.rbUsePicker.Properties.CheckStyle = DevExpress.DXCore.Controls.XtraEditors.Controls.CheckStyles.Radio;
            this.rbUsePicker.Properties.RadioGroupIndex = 0;
            this.rbUsePicker.Size = new System.Drawing.Size(384, 18);
            this.rbUsePicker.TabIndex = 3;
            // 
            // lblMaxNameLength
            // 
            this.lblMaxNameLength.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblMaxNameLength.Appearance.Options.UseFont = true;
            this.lblMaxNameLength.Location = new System.Drawing.Point(8, 384);
            this.lblMaxNameLength.Name = "lblMaxNameLength";
            this.lblMaxNameLength.Size = new System.Drawing.Size(195, 13);
            this.lblMaxNameLength.TabIndex = 17;
            this.lblMaxNameLength.Text = "Limit comment suggested name to:";
            // 
            // nudMaxNameLength
            // 
            this.nudMaxNameLength.EditValue = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudMaxNameLength.Location = new System.Drawing.Point(216, 380);
            this.nudMaxNameLength.Name = "nudMaxNameLength";
            this.nudMaxNameLength.Properties.Buttons.AddRange(new DevExpress.DXCore.Controls.XtraEditors.Controls.EditorButton[] {
            new EditorButton()});
            this.nudMaxNameLength.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.nudMaxNameLength.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudMaxNameLength.Size = new System.Drawing.Size(54, 20);
            this.nudMaxNameLength.TabIndex = 18;
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(276, 384);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(15, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "ch.";
            // 
            // lblNewLine
            // 
            this.lblNewLine.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblNewLine.Appearance.Options.UseFont = true;
            this.lblNewLine.Location = new System.Drawing.Point(308, 384);
            this.lblNewLine.Name = "lblNewLine";
            this.lblNewLine.Size = new System.Drawing.Size(92, 13);
            this.lblNewLine.TabIndex = 20;
            this.lblNewLine.Text = "Add line breaks:";
            // 
            // cmbNewLine
            // 
            this.cmbNewLine.Location = new System.Drawing.Point(424, 380);
            this.cmbNewLine.Name = "cmbNewLine";
            this.cmbNewLine.Properties.Buttons.AddRange(new DevExpress.DXCore.Controls.XtraEditors.Controls.EditorButton[] {
            new EditorButton(ButtonPredefines.Combo)});
            this.cmbNewLine.Properties.Items.AddRange(new object[] {
            "None",
            "Before",
            "After",
            "BeforeAndAfter"});
            this.cmbNewLine.Size = new System.Drawing.Size(103, 20);
            this.cmbNewLine.TabIndex = 21;
            // 
            // lblA
            // 
            this.lblA.Location = new System.Drawing.Point(23, 112);
            this.lblA.Name = "lblA";
            this.lblA.Size = new System.Drawing.Size(192, 13);
            this.lblA.TabIndex = 5;
            this.lblA.Text = "A. Uninitialized *before* the extraction,";
            // 
            // lblB
            // 
            this.lblB.Location = new System.Drawing.Point(23, 128);
            this.lblB.Name = "lblB";
            this.lblB.Size = new System.Drawing.Size(191, 13);
            this.lblB.TabIndex = 6;
            this.lblB.Text = "B. Modified *inside* the extraction, and";
            // 
            // lblC
            // 
            this.lblC.Location = new System.Drawing.Point(23, 148);
            this.lblC.Name = "lblC";
            this.lblC.Size = new System.Drawing.Size(184, 13);
            this.lblC.TabIndex = 7;
            this.lblC.Text = "C. Referenced *after* the extraction.";
            // 
            // lblGenFunc
            // 
            this.lblGenFunc.Appearance.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblGenFunc.Appearance.Options.UseFont = true;
            this.lblGenFunc.Location = new System.Drawing.Point(8, 212);
            this.lblGenFunc.Name = "lblGenFunc";
            this.lblGenFunc.Size = new System.Drawing.Size(303, 13);
            this.lblGenFunc.TabIndex = 9;
            this.lblGenFunc.Text = "Generate functions instead of void procs (Sub in VB):";
            // 
            // lblOut
            // 
            this.lblOut.Appearance.Options.UseTextOptions = true;
            this.lblOut.Appearance.TextOptions.WordWrap = DevExpress.DXCore.Controls.Utils.WordWrap.Wrap;
            this.lblOut.AutoSizeMode = DevExpress.DXCore.Controls.XtraEditors.LabelAutoSizeMode.Vertical;
            this.lblOut.Location = new System.Drawing.Point(11, 84);
            this.lblOut.Name = "lblOut";
            this.lblOut.Size = new System.Drawing.Size(509, 26);
            this.lblOut.TabIndex = 4;
            this.lblOut.Text = "When extracting new methods, local variables will become \"out\" parameters (pass By" +
    " Ref in VB) when they are:";
            // 
            // label2
            // 
            this.label2.Appearance.Options.UseTextOptions = true;
            this.label2.Appearance.TextOptions.WordWrap = DevExpress.DXCore.Controls.Utils.WordWrap.Wrap;
            this.label2.AutoSizeMode = DevExpress.DXCore.Controls.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label2.Location = new System.Drawing.Point(13, 164);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(505, 39);
            this.label2.TabIndex = 8;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // lblSelectTheOutParamToReturn
            // 
            this.lblSelectTheOutParamToReturn.Location = new System.Drawing.Point(17, 268);
            this.lblSelectTheOutParamToReturn.Name = "lblSelectTheOutParamToReturn";
            this.lblSelectTheOutParamToReturn.Size = new System.Drawing.Size(286, 13);
            this.lblSelectTheOutParamToReturn.TabIndex = 26;
            this.lblSelectTheOutParamToReturn.Text = "Select the out param to return (when more than one exist):";
            // 
            // chkIsStatic
            // 
            this.chkIsStatic.Location = new System.Drawing.Point(267, 457);
            this.chkIsStatic.Name = "chkIsStatic";
            this.chkIsStatic.Properties.Caption = "Create shared/static method if possible.";
            this.chkIsStatic.Size = new System.Drawing.Size(251, 18);
            this.chkIsStatic.TabIndex = 27;
            this.chkIsStatic.CheckedChanged += new System.EventHandler(this.chkIsStatic_CheckedChanged);
            // 
            // OptExtractMethod
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.chkIsStatic);
            this.Controls.Add(this.lblSelectTheOutParamToReturn);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblGenFunc);
            this.Controls.Add(this.lblC);
            this.Controls.Add(this.lblB);
            this.Controls.Add(this.lblA);
            this.Controls.Add(this.cmbNewLine);
            this.Controls.Add(this.lblNewLine);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.nudMaxNameLength);
            this.Controls.Add(this.lblMaxNameLength);
            this.Controls.Add(this.chkSmartPaste);
            this.Controls.Add(this.edReturnFlag);
            this.Controls.Add(this.chkAllowReturns);
            this.Controls.Add(this.lblInsertCode);
            this.Controls.Add(this.rbBefore);
            this.Controls.Add(this.rbAfter);
            this.Controls.Add(this.rbUsePicker);
            this.Controls.Add(this.chkMoreThanOneOutParam);
            this.Controls.Add(this.chkOneOutParam);
            this.Controls.Add(this.rbFirstOutParam);
            this.Controls.Add(this.rbLastAssignOutParam);
            this.Controls.Add(this.rbFirstAssignOutParam);
            this.Controls.Add(this.rbLastOutParam);
            this.Controls.Add(this.lblReturnFlag);
            this.Controls.Add(this.lblOut);
            this.Name = "OptExtractMethod";
            this.Size = new System.Drawing.Size(536, 480);
            this.CommitChanges += new DevExpress.CodeRush.Core.OptionsPage.CommitChangesEventHandler(this.OptExtractMethod_CommitChanges);
            this.PreparePage += new DevExpress.CodeRush.Core.OptionsPage.PreparePageEventHandler(this.OptExtractMethod_PreparePage);
            this.RestoreDefaults += new DevExpress.CodeRush.Core.OptionsPage.RestoreDefaultsEventHandler(this.OptExtractMethod_RestoreDefaults);
            ((System.ComponentModel.ISupportInitialize)(this.chkOneOutParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkMoreThanOneOutParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFirstAssignOutParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbLastAssignOutParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbFirstOutParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbLastOutParam.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkAllowReturns.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edReturnFlag.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkSmartPaste.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbBefore.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbAfter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.rbUsePicker.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudMaxNameLength.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbNewLine.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkIsStatic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Enables or disables the label and all four return-parameter radios together.
        /// </summary>
        public void EnableReturnParamOptions(bool enable)
        {
            lblSelectTheOutParamToReturn.Enabled = enable;
            rbFirstAssignOutParam.Enabled = enable;
            rbLastAssignOutParam.Enabled = enable;
            rbFirstOutParam.Enabled = enable;
            rbLastOutParam.Enabled = enable;
        }

        /// <summary>
        /// The return-parameter radios stay disabled unless both enable is true and the
        /// more-than-one checkbox is checked; for example, enable true with that box unchecked
        /// disables them.
        /// </summary>
        public void EnableAllowFunctions(bool enable)
        {
            chkOneOutParam.Enabled = enable;
            chkMoreThanOneOutParam.Enabled = enable;
            EnableReturnParamOptions(enable && chkMoreThanOneOutParam.Checked);
        }

        public void EnableAllowReturns(bool enable)
        {
            edReturnFlag.Enabled = enable;
        }

        private void TransferInsertNewLineOption(ExtractMethodOptions options)
        {
            // Matches by the enum's name. If no item matches, index stays 0 and None is selected;
            // BeforeAndAfter selects index 3.
            string newLineOption = options.NewLine.ToString();
            int index = 0;
            for (int i = 0; i < cmbNewLine.Properties.Items.Count; i++)
            {
                object item = cmbNewLine.Properties.Items[i];
                if (item.ToString() == newLineOption)
                {
                    index = i;
                    break;
                }
            }
            cmbNewLine.SelectedIndex = index;
        }

        private void TransferInsertCodeOptions(ExtractMethodOptions options)
        {
            // There is no default case, so a value outside the three leaves the radios as they
            // were.
            switch (options.InsertCode)
            {
                case InsertCode.Before:
                    rbBefore.Checked = true;
                    break;
                case InsertCode.After:
                    rbAfter.Checked = true;
                    break;
                case InsertCode.UseInsertPicker:
                    rbUsePicker.Checked = true;
                    break;
            }
        }

        private void TransferReturnParamOptions(ExtractMethodOptions options)
        {
            // There is no default case, so an unmatched ReturnParam leaves the current radio
            // selection unchanged.
            switch (options.ReturnParam)
            {
                case ReturnParam.FirstAssignOut:
                    rbFirstAssignOutParam.Checked = true;
                    break;
                case ReturnParam.LastAssignOut:
                    rbLastAssignOutParam.Checked = true;
                    break;
                case ReturnParam.FirstOut:
                    rbFirstOutParam.Checked = true;
                    break;
                case ReturnParam.LastOut:
                    rbLastOutParam.Checked = true;
                    break;
            }
        }

        private void TransferToControls(ExtractMethodOptions options)
        {
            // A null options object leaves every control untouched.
            if (options == null)
                return;

            TransferInsertCodeOptions(options);
            chkOneOutParam.Checked = options.ReturnIfOneOutParam;
            chkMoreThanOneOutParam.Checked = options.ReturnIfMoreThanOneOutParam;
            chkAllowReturns.Checked = options.AllowReturns;
            // Syncs the return-flag editor here instead of relying only on the CheckedChanged
            // handler.
            EnableAllowReturns(chkAllowReturns.Checked);
            edReturnFlag.EditValue = options.ReturnFlagName;
            chkSmartPaste.Checked = options.SmartPasteIsEnabled;
            // MaxNameLength is an int and is widened to the control's decimal Value.
            nudMaxNameLength.Value = options.MaxNameLength;
            TransferReturnParamOptions(options);
            TransferInsertNewLineOption(options);
            chkIsStatic.Checked = options.IsStaticMethod;
        }

        private InsertNewLine GetInsertNewLineOption()
        {
            // With no selection the cast gives null. Enum.Parse then throws, the empty catch
            // swallows it, and None is returned. Parsing ignores case.
            string option = (string)cmbNewLine.SelectedItem;
            InsertNewLine insertNewLine = InsertNewLine.None;

            try
            {
                insertNewLine = (InsertNewLine)Enum.Parse(typeof(InsertNewLine), option, true);
            }
            catch
            {
            }
            return insertNewLine;
        }

        private InsertCode GetInsertCodeOptions()
        {
            // If no radio is checked, After is returned.
            if (rbBefore.Checked)
                return InsertCode.Before;
            else if (rbAfter.Checked)
                return InsertCode.After;
            else if (rbUsePicker.Checked)
                return InsertCode.UseInsertPicker;
            else
                return InsertCode.After;
        }

        private ReturnParam GetReturnParamOptions()
        {
            // If no radio is checked, LastAssignOut is returned, the same radio that starts
            // checked.
            if (rbFirstAssignOutParam.Checked)
                return ReturnParam.FirstAssignOut;
            else if (rbLastAssignOutParam.Checked)
                return ReturnParam.LastAssignOut;
            else if (rbFirstOutParam.Checked)
                return ReturnParam.FirstOut;
            else if (rbLastOutParam.Checked)
                return ReturnParam.LastOut;
            else
                return ReturnParam.LastAssignOut;
        }

        private ExtractMethodOptions GetFromControls()
        {
            ExtractMethodOptions options = new ExtractMethodOptions();
            options.InsertCode = GetInsertCodeOptions();
            // Derived rather than read from a control: true if either out-parameter checkbox is
            // checked, for example one unchecked and more-than-one checked gives true.
            options.AllowFunctions = chkOneOutParam.Checked || chkMoreThanOneOutParam.Checked;
            options.ReturnIfOneOutParam = chkOneOutParam.Checked;
            options.ReturnIfMoreThanOneOutParam = chkMoreThanOneOutParam.Checked;
            options.ReturnParam = GetReturnParamOptions();
            options.AllowReturns = chkAllowReturns.Checked;
            options.ReturnFlagName = (string)edReturnFlag.EditValue;
            options.SmartPasteIsEnabled = chkSmartPaste.Checked;
            // The explicit cast from decimal truncates any fractional part toward zero.
            options.MaxNameLength = (int)nudMaxNameLength.Value;
            options.NewLine = GetInsertNewLineOption();
            options.IsStaticMethod = chkIsStatic.Checked;
            return options;
        }

        /// <summary>
        /// The using block disposes the passed storage after loading, so callers must not use it
        /// afterward; this includes ea.Storage from PreparePage.
        /// </summary>
        private static ExtractMethodOptions LoadOptions(DecoupledStorage storage)
        {
            using (DecoupledStorage store = storage)
            {
                return ExtractMethodOptions.LoadFrom(store);
            }
        }

        /// <summary>
        /// Public and static so settings can be read from a fresh storage without a page instance.
        /// </summary>
        public static ExtractMethodOptions LoadOptions()
        {
            return LoadOptions(OptExtractMethod.Storage);
        }

        private void OptExtractMethod_PreparePage(object sender, DevExpress.CodeRush.Core.OptionsPageStorageEventArgs ea)
        {
            ExtractMethodOptions options = LoadOptions(ea.Storage);
            TransferToControls(options);
        }

        /// <summary>
        /// Reads the controls first, then saves into ea.Storage and disposes it.
        /// </summary>
        private void OptExtractMethod_CommitChanges(object sender, DevExpress.CodeRush.Core.OptionsPageStorageEventArgs ea)
        {
            ExtractMethodOptions optionsFromControls = GetFromControls();
            using (DecoupledStorage store = ea.Storage)
            {
                optionsFromControls.Save(store);
            }
        }

        private void OptExtractMethod_RestoreDefaults(object sender, DevExpress.CodeRush.Core.OptionsPageEventArgs ea)
        {
            // Only the controls change here; the defaults reach storage only if the page is later
            // committed.
            TransferToControls(ExtractMethodOptions.Default);
        }

        /// <summary>
        /// Enables the return-parameter choices only while more than one out parameter may produce
        /// a function.
        /// </summary>
        private void chkMoreThanOneOutParam_CheckedChanged(object sender, EventArgs e)
        {
            EnableReturnParamOptions(chkMoreThanOneOutParam.Checked);
        }

        private void chkAllowReturns_CheckedChanged(object sender, EventArgs e)
        {
            EnableAllowReturns(chkAllowReturns.Checked);
        }

        /// <summary>
        /// The smart-paste state is read only at commit by GetFromControls; nothing on the page
        /// depends on it while open.
        /// </summary>
        private void chkSmartPaste_CheckedChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The static-method state is read only at commit by GetFromControls.
        /// </summary>
        private void chkIsStatic_CheckedChanged(object sender, EventArgs e)
        {

        }
    }
}
