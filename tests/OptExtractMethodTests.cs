/*
 * xUnit tests that drive the options page through the host's Raise calls and read its controls
 * back by name. Each test instance points OPTIONS_STORAGE_DIR at its own random temp folder and
 * deletes that folder in Dispose, so each test starts with nothing stored. Store writes an
 * ExtractMethodOptions straight into the page's storage. AssertShows compares the controls with an
 * options object, so most checks measure the page against either Default or Changed.
 */
using System;
using System.IO;
using System.Windows.Forms;
using DevExpress.CodeRush.Common;
using DevExpress.DXCore.Controls.XtraEditors;
using Refactor_Extractions;
using Xunit;

public class OptExtractMethodTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets a new random folder that
    /// no earlier run has written to.
    /// </summary>
    private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    /// <summary>
    /// Differs from the defaults in every setting except AllowFunctions, so any control left at its
    /// default fails AssertShows against this object.
    /// </summary>
    private static readonly ExtractMethodOptions Changed = new ExtractMethodOptions
    {
        InsertCode = InsertCode.Before,
        ReturnIfOneOutParam = true,
        ReturnIfMoreThanOneOutParam = false,
        ReturnParam = ReturnParam.FirstOut,
        AllowReturns = true,
        ReturnFlagName = "mustReturn",
        SmartPasteIsEnabled = true,
        MaxNameLength = 40,
        NewLine = InsertNewLine.BeforeAndAfter,
        IsStaticMethod = true,
    };

    public OptExtractMethodTests()
    {
        // The variable is process-wide and is read when a storage is created. It is set here,
        // before any page opens storage, and tests in one class run one at a time, so it stays on
        // this test's folder.
        Environment.SetEnvironmentVariable("OPTIONS_STORAGE_DIR", folder);
    }

    public void Dispose()
    {
        if (Directory.Exists(folder))
            Directory.Delete(folder, true);
    }

    /// <summary>
    /// Looks only among the page's direct child controls by Name. An unknown name gives null, so a
    /// renamed control fails at the caller's first member access.
    /// </summary>
    private static T Get<T>(OptExtractMethod page, string name) where T : Control
    {
        return (T)page.Controls[name];
    }

    private static bool IsChecked(OptExtractMethod page, string name)
    {
        return Get<CheckEdit>(page, name).Checked;
    }

    /// <summary>
    /// Raising PreparePage does what the host does when it shows a page, and it is what loads the
    /// stored options into the controls.
    /// </summary>
    private static OptExtractMethod OpenPage()
    {
        OptExtractMethod page = new OptExtractMethod();
        page.RaisePreparePage();
        return page;
    }

    private static void Store(ExtractMethodOptions options)
    {
        // The using block disposes the storage; the storage used here writes its file only at that
        // point.
        using (DecoupledStorage storage = OptExtractMethod.Storage)
            options.Save(storage);
    }

    private static void AssertShows(ExtractMethodOptions expected, OptExtractMethod page)
    {
        // Three comparisons per radio group check that the matching radio is on and every other
        // radio in the group is off.
        Assert.Equal(expected.InsertCode == InsertCode.Before, IsChecked(page, "rbBefore"));
        Assert.Equal(expected.InsertCode == InsertCode.After, IsChecked(page, "rbAfter"));
        Assert.Equal(expected.InsertCode == InsertCode.UseInsertPicker, IsChecked(page, "rbUsePicker"));
        Assert.Equal(expected.ReturnIfOneOutParam, IsChecked(page, "chkOneOutParam"));
        Assert.Equal(expected.ReturnIfMoreThanOneOutParam, IsChecked(page, "chkMoreThanOneOutParam"));
        Assert.Equal(expected.ReturnParam == ReturnParam.FirstAssignOut, IsChecked(page, "rbFirstAssignOutParam"));
        Assert.Equal(expected.ReturnParam == ReturnParam.LastAssignOut, IsChecked(page, "rbLastAssignOutParam"));
        Assert.Equal(expected.ReturnParam == ReturnParam.FirstOut, IsChecked(page, "rbFirstOutParam"));
        Assert.Equal(expected.ReturnParam == ReturnParam.LastOut, IsChecked(page, "rbLastOutParam"));
        Assert.Equal(expected.AllowReturns, IsChecked(page, "chkAllowReturns"));
        Assert.Equal(expected.ReturnFlagName, Get<ButtonEdit>(page, "edReturnFlag").EditValue);
        Assert.Equal(expected.SmartPasteIsEnabled, IsChecked(page, "chkSmartPaste"));
        Assert.Equal(expected.MaxNameLength, Get<SpinEdit>(page, "nudMaxNameLength").Value);
        // The combo's items are the enum member names, so the expected value is compared as a
        // string.
        Assert.Equal(expected.NewLine.ToString(), Get<ComboBoxEdit>(page, "cmbNewLine").SelectedItem);
        Assert.Equal(expected.IsStaticMethod, IsChecked(page, "chkIsStatic"));
    }

    [Fact]
    public void OpeningThePageShowsTheDefaultsThenTheStoredOptions()
    {
        // The folder is still empty, so the page must show Default; the second, freshly opened
        // page must show what Store wrote.
        AssertShows(ExtractMethodOptions.Default, OpenPage());
        Store(Changed);
        AssertShows(Changed, OpenPage());
    }

    [Fact]
    public void SavingThePageStoresWhatTheControlsShow()
    {
        OptExtractMethod page = OpenPage();
        // Sets each control to the value Changed holds, so the reopened page can be compared with
        // Changed.
        Get<CheckEdit>(page, "rbBefore").Checked = true;
        Get<CheckEdit>(page, "chkOneOutParam").Checked = true;
        Get<CheckEdit>(page, "chkMoreThanOneOutParam").Checked = false;
        Get<CheckEdit>(page, "rbFirstOutParam").Checked = true;
        Get<CheckEdit>(page, "chkAllowReturns").Checked = true;
        Get<ButtonEdit>(page, "edReturnFlag").EditValue = "mustReturn";
        Get<CheckEdit>(page, "chkSmartPaste").Checked = true;
        Get<SpinEdit>(page, "nudMaxNameLength").Value = 40;
        Get<ComboBoxEdit>(page, "cmbNewLine").SelectedItem = "BeforeAndAfter";
        Get<CheckEdit>(page, "chkIsStatic").Checked = true;
        page.RaiseCommitChanges();
        AssertShows(Changed, OpenPage());
    }

    [Fact]
    public void RestoringDefaultsChangesOnlyTheControls()
    {
        Store(Changed);
        OptExtractMethod page = OpenPage();
        // Restoring resets only this page's controls. The new page opened afterwards still reads
        // Changed from storage, which shows that nothing was written.
        page.RaiseRestoreDefaults();
        AssertShows(ExtractMethodOptions.Default, page);
        AssertShows(Changed, OpenPage());
    }

    [Fact]
    public void LoadOptionsReturnsTheDefaultsThenTheStoredOptions()
    {
        // 2 is the default MaxNameLength, returned while nothing is stored.
        Assert.Equal(2, OptExtractMethod.LoadOptions().MaxNameLength);
        Store(Changed);
        ExtractMethodOptions loaded = OptExtractMethod.LoadOptions();
        Assert.Equal(InsertCode.Before, loaded.InsertCode);
        Assert.Equal("mustReturn", loaded.ReturnFlagName);
        Assert.Equal(40, loaded.MaxNameLength);
        Assert.Equal(InsertNewLine.BeforeAndAfter, loaded.NewLine);
    }

    [Fact]
    public void DependentControlsFollowTheirBoxes()
    {
        OptExtractMethod page = OpenPage();
        CheckEdit moreThanOne = Get<CheckEdit>(page, "chkMoreThanOneOutParam");
        Control returnParamLabel = Get<Control>(page, "lblSelectTheOutParamToReturn");
        Control lastOut = Get<Control>(page, "rbLastOutParam");
        // Unchecking the more-than-one box disables both the return-parameter label and its
        // radios; checking the box again enables them.
        moreThanOne.Checked = false;
        Assert.False(returnParamLabel.Enabled);
        Assert.False(lastOut.Enabled);
        moreThanOne.Checked = true;
        Assert.True(returnParamLabel.Enabled);
        Assert.True(lastOut.Enabled);

        Get<CheckEdit>(page, "chkAllowReturns").Checked = true;
        Assert.True(Get<Control>(page, "edReturnFlag").Enabled);
        Get<CheckEdit>(page, "chkAllowReturns").Checked = false;
        Assert.False(Get<Control>(page, "edReturnFlag").Enabled);

        // Turning functions off disables all the out-parameter controls. Turning them back on
        // re-enables the radios only while the more-than-one box is checked, as the second call
        // shows.
        page.EnableAllowFunctions(false);
        Assert.False(Get<Control>(page, "chkOneOutParam").Enabled);
        Assert.False(moreThanOne.Enabled);
        Assert.False(lastOut.Enabled);
        page.EnableAllowFunctions(true);
        Assert.True(moreThanOne.Enabled);
        Assert.True(lastOut.Enabled);
        moreThanOne.Checked = false;
        page.EnableAllowFunctions(true);
        Assert.False(lastOut.Enabled);

        // rbAfter shares a group with rbUsePicker but not with the return-parameter radios, so
        // only rbUsePicker is cleared.
        Get<CheckEdit>(page, "rbAfter").Checked = true;
        Assert.False(IsChecked(page, "rbUsePicker"));
        Assert.True(IsChecked(page, "rbLastAssignOutParam"));
    }

    [Fact]
    public void UnmatchedOrMissingLineBreakIsNone()
    {
        // 9 matches no InsertNewLine member; the page must still show None, even though index 2
        // was selected before PreparePage.
        Store(new ExtractMethodOptions { NewLine = (InsertNewLine)9 });
        OptExtractMethod page = new OptExtractMethod();
        ComboBoxEdit newLine = Get<ComboBoxEdit>(page, "cmbNewLine");
        newLine.SelectedIndex = 2;
        page.RaisePreparePage();
        Assert.Equal("None", newLine.SelectedItem);

        newLine.SelectedIndex = -1;
        // After is stored first, so reading None back proves that the commit wrote None for an
        // empty selection.
        Store(new ExtractMethodOptions { NewLine = InsertNewLine.After });
        page.RaiseCommitChanges();
        Assert.Equal(InsertNewLine.None, OptExtractMethod.LoadOptions().NewLine);
    }

    [Fact]
    public void AllowFunctionsIsOnWhileEitherOutParameterBoxIsChecked()
    {
        OptExtractMethod page = OpenPage();
        // Only the default-off one-out box is left checked... neither box is checked now, so
        // AllowFunctions is saved false; checking the one-out box alone brings it back to true.
        Get<CheckEdit>(page, "chkMoreThanOneOutParam").Checked = false;
        page.RaiseCommitChanges();
        Assert.False(OptExtractMethod.LoadOptions().AllowFunctions);
        Get<CheckEdit>(page, "chkOneOutParam").Checked = true;
        page.RaiseCommitChanges();
        Assert.True(OptExtractMethod.LoadOptions().AllowFunctions);
    }
}
